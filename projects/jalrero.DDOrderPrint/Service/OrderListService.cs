// OrderListService: the products of an order for the ship call (DDApiService); no part of this tool holds it (the main order list and its
// service are in no part), written from that call over the tool's bill_orderProduct.
using System.Collections.Generic;
using jalrero.DDOrderPrint.Dao;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DDOrderPrint.Service
{
    public class OrderListService : CommonBaseDao, IOrderListService, IServiceBase
    {
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("ordercode={0}", new object[] { orderCode });
        }
    }
}
