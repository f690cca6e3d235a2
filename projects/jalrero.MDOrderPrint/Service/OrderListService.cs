// OrderListService: the order list service that WMApiService takes (the goods of an order); no part of this tool holds it, written from its
// caller over the tool's OrderListDao.
using System.Collections.Generic;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.MDOrderPrint.Service
{
    public class OrderListService : CommonBaseService, IOrderListService, IServiceBase
    {
        private readonly IOrderListDao _orderListDao;

        public OrderListService(IOrderListDao orderListDao)
        {
            _orderListDao = orderListDao;
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _orderListDao.GetOrderProductListByOrderCode(orderCode);
        }
    }
}
