// BatchEditPrintInfoDao: the dao of this tool's BatchEditPrintInfoService (part 189); no part of this tool holds it; this tool's copy of the Kuaishou tool's
// (projects/jalrero.KSOrderPrint/Dao/BatchEditPrintInfoDao.cs) with the members that service calls, on this tool's order states.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.YZOrderPrint.Dao
{
    /// <summary>
    /// Reads and saves orders for the batch print info editor.
    /// </summary>
    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {
        /// <summary>
        /// 获取订单列表（待付款、待发货的订单）
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // Returns null, not an empty list, when no ids are given; callers must check for null.
            if (orderCode == null || orderCode.Count < 1)
            {
                return null;
            }
            // The ids are ints, so they are joined straight into the IN list without escaping.
            string where = " id in (";
            foreach (int code in orderCode)
            {
                where += code + ",";
            }
            where = where.TrimEnd(',') + ") and (state=" + (int)OrderStateEnum.等待付款 + " or state=" + (int)OrderStateEnum.等待发货 + ") ";
            return Session.GetEntityListByWhere<Bill_order>(where);
        }

        /// <summary>
        /// 获取订单商品名称
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProduct(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", new object[] { orderId }, new string[] { "productName" });
        }

        /// <summary>
        /// 获取订单商品详情
        /// </summary>
        public IList<Bill_orderProduct> GetOrderProductList(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>(" bill_order_id={0}", orderId);
        }

        /// <summary>
        /// 获取物流公司模板
        /// </summary>
        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetSysShipTemplatesList(" del=0");
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void UpdateBill(IList<Bill_order> billOrders)
        {
            if (billOrders == null || billOrders.Count < 1)
            {
                return;
            }
            foreach (Bill_order order in billOrders)
            {
                Session.UpdateByKey<Bill_order>(order);
            }
        }
    }
}
