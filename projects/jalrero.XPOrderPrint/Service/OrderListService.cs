// OrderListService: the service of the tool's order list (IOrderListService, which its ship service PDDApiService takes), written after the
// Pinduoduo tool's service of the same name (part 146) with the members its callers use: the list of a shop and state in the order that
// 排序设置 keeps (BillOrderSortSettingService: only codes of the tool's columns), the chosen orders, an order's goods, and an order marked sent
// after its ship or saved after its waybill print; no part of this tool holds it.
using System;
using System.Collections.Generic;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.XPOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private readonly IOrderListDao _dao;
        private readonly IBillOrderSortSettingService _sortService;

        public OrderListService(IOrderListDao dao, IBillOrderSortSettingService sortService)
        {
            _dao = dao;
            _sortService = sortService;
        }

        /// <summary>
        /// 按排序设置查询订单（未设置时按下单时间倒序）
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId, int state)
        {
            string sortType = _sortService.GetSortType() == "DESC" ? " DESC" : " ASC";
            string orderBy = string.Empty;
            foreach (string columnCode in _sortService.GetSortColumn().Keys)
            {
                orderBy += columnCode + sortType + ",";
            }
            return _dao.GetOrderList(shopId, state, orderBy.Length > 0 ? orderBy.TrimEnd(',') : "tradetime DESC");
        }

        public IList<Bill_order> GetOrders(IList<int> ids)
        {
            return _dao.GetOrders(ids);
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        /// <summary>
        /// 发货成功：订单为已发货，记下发货时间
        /// </summary>
        public void SetSent(Bill_order order)
        {
            order.State = 2;
            order.Deliverytime = DateTime.Now;
            _dao.UpdateOrder(order);
        }

        /// <summary>
        /// 保存订单（打印面单的打印机、打印批次与打印状态）
        /// </summary>
        public void SaveOrder(Bill_order order)
        {
            _dao.UpdateOrder(order);
        }
    }
}
