// OrderListService: the order list's service (no part of this tool holds it), after the Kuaishou tool's (part 109) with the members its callers
// use. The seller note and flag are kept in the tool's orders only: the own-platform client (ZZPTSDK) has no note call.
using System;
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.IDao;
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.ZZPTOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 按条件获取订单列表
        /// </summary>
        public IList<Bill_order> GetOrderList(OrderListSearchConditionEntity searchEntity)
        {
            return _dao.GetOrderList(searchEntity);
        }

        /// <summary>
        /// 按订单ID获取订单（未找到的略过）
        /// </summary>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (int id in ids)
            {
                Bill_order order = _dao.GetOrder(id);
                if (order != null)
                {
                    orders.Add(order);
                }
            }
            return orders;
        }

        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return _dao.GetOrderProductList(orderId);
        }

        /// <summary>
        /// 保存商品简称
        /// </summary>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 卖家备注：所选订单的备注与旗帜
        /// </summary>
        public void SaveSellerNote(IList<int> orderIdList, string orderRemark, int orderRemarkFlag)
        {
            foreach (Bill_order order in GetOrderListByIds(orderIdList))
            {
                order.Orderremark = orderRemark;
                order.Orderremarkflag = orderRemarkFlag;
                order.Modifytime = DateTime.Now;
                _dao.SaveOrder(order);
            }
        }
    }
}
