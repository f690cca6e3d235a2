// BatchSendItemDao: the ship dao that BRINERENApiService and the ship, split-ship and rating services read and update orders through (no part of
// this tool holds it), after the Kuaishou and Mengtui tools' copy of the same name: an order's products (its sub-orders), the waybill numbers it
// has had (bill_LogisticsNoCount, else its own), orders by id, code or waybill number, and the orders and products saved after a ship.
using System;
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao, IDaoBase
    {
        /// <summary>
        /// 订单的商品（子订单）
        /// </summary>
        public IList<Bill_orderProduct> GetChlidOrderCode(string orderCode)
        {
            Bill_order order = Session.GetFristEntityByWhere<Bill_order>("ordercode={0}", orderCode);
            if (order == null)
            {
                return new List<Bill_orderProduct>();
            }
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id={0} order by id", order.Id);
        }

        /// <summary>
        /// 订单用过的运单号（逗号分隔），没有记录时为订单当前的运单号
        /// </summary>
        public string GetLogisticNo(string orderCode, string logisticsNo)
        {
            Bill_LogisticsNoCount count = GetLogisticsNoCount(orderCode);
            if (count == null || string.IsNullOrEmpty(count.LogisticsNo))
            {
                return logisticsNo ?? string.Empty;
            }
            return count.LogisticsNo;
        }

        /// <summary>
        /// 运单号记入订单用过的运单号（已有则不重复）
        /// </summary>
        public void AddLogisticNo(string orderCode, string logisticsNo)
        {
            Bill_LogisticsNoCount count = GetLogisticsNoCount(orderCode) ?? new Bill_LogisticsNoCount { OrderCode = orderCode };
            if (!("," + count.LogisticsNo + ",").Contains("," + logisticsNo + ","))
            {
                count.LogisticsNo = string.IsNullOrEmpty(count.LogisticsNo) ? logisticsNo : count.LogisticsNo + "," + logisticsNo;
            }
            count.Modifytime = DateTime.Now;
            SaveLogisticsNoCount(count);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCount(string orderCode)
        {
            return Session.GetFristEntityByWhere<Bill_LogisticsNoCount>("orderCode={0}", orderCode);
        }

        public void SaveLogisticsNoCount(Bill_LogisticsNoCount logisticsNoCount)
        {
            if (logisticsNoCount.Id > 0)
            {
                Session.UpdateByKey(logisticsNoCount);
            }
            else
            {
                Session.Insert(logisticsNoCount);
            }
        }

        public IList<Bill_order> GetBillOrder(IList<int> orderIds)
        {
            List<Bill_order> orders = new List<Bill_order>();
            foreach (int id in orderIds)
            {
                Bill_order order = Session.GetEntityByKey<Bill_order>(id);
                if (order != null)
                {
                    orders.Add(order);
                }
            }
            return orders;
        }

        public IList<Bill_order> GetOrderList(string orderCode)
        {
            return Session.GetEntityListByWhere<Bill_order>("ordercode={0}", orderCode);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsno={0}", logisticNo);
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            foreach (Bill_order order in billOrders)
            {
                Session.UpdateByKey(order);
            }
        }

        public void UpdateOrderProduct(Bill_orderProduct product)
        {
            Session.UpdateByKey(product);
        }
    }
}
