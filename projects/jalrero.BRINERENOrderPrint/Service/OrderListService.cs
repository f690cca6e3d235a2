// OrderListService: the order list's service (no part of this tool holds it), after the Kuaishou and Mengtui tools' OrderListService in its
// plainest form: the Haoshiqi shops, a page of orders by the list's conditions with the page and order counts, an order and its products,
// the order saved (note, flag, printed marks) and orders deleted, all through OrderListDao.
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using jalrero.BRINERENOrderPrint.IDao;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        /// <summary>
        /// 每页订单数
        /// </summary>
        public const int PageSize = 50;

        private readonly IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 好食期网店（第一项为全部网店）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> beanList = ToolServer.ShopData.GetShopBeanImgsBySys(SysHelper.CurrSysId);
            beanList.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return beanList;
        }

        public IList<Bill_order> GetOrderList(OrderListSearchConditionEntity condition, out int pageCount, out int orderCount)
        {
            if (condition.pageSize <= 0)
            {
                condition.pageSize = PageSize;
            }
            orderCount = _dao.GetOrderCount(condition);
            pageCount = (orderCount + condition.pageSize - 1) / condition.pageSize;
            return _dao.GetOrderList(condition);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> orderIds)
        {
            return _dao.GetOrderListByIds(orderIds);
        }

        public IList<Bill_orderProduct> GetOrderProducts(int orderId)
        {
            return _dao.GetOrderProducts(orderId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        public void SaveOrder(Bill_order order)
        {
            _dao.SaveOrder(order);
        }

        public void DeleteOrder(IList<int> orderIds)
        {
            _dao.DeleteOrder(orderIds);
        }
    }
}
