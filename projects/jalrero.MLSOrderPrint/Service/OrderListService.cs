// OrderListService: the order list service that IxvonexApiService (part 057) takes and the main view lists through; no part of this tool holds
// it, written after the Chuchujie tool's OrderListService (part 022) with the members its callers use.
using System.Collections.Generic;
using jalrero.MLSOrderPrint.DbEntity;
using jalrero.MLSOrderPrint.IDao;
using jalrero.MLSOrderPrint.IService;

namespace jalrero.MLSOrderPrint.Service
{
    /// <summary>
    /// 订单列表服务类
    /// </summary>
    public class OrderListService : IOrderListService
    {
        private IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 根据订单编号获取订单商品
        /// </summary>
        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 网店的订单（0为全部网店）
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId)
        {
            return _dao.GetOrderList(shopId);
        }
    }
}
