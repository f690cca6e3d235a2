/*
 * Loads orders by id in batches, writes the logistics company and tracking number back to orders,
 * finds orders by tracking number, and reads sender addresses. GetGetBillOrder splits the id list
 * into IN clauses of at most ten ids and has BillOder append each batch's rows to one shared
 * result list. UpdateBillOrder builds one UPDATE per order and passes string values through
 * EscapeSql before they go between quotes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using YhdSdk;
using System.Collections;
using Renrafen.CommonUtil;

namespace jalrero.YHDOrderPrint.Dao
{
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        /// <summary>
        /// Example: 23 ids give batches of 10, 10 and 3. The loop sends a query at every tenth id,
        /// and the check after the loop sends the remaining 3. An empty list returns an empty list
        /// and runs no query.
        /// </summary>
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            int i = 0;
            StringBuilder orders = new StringBuilder();
            string where = string.Empty;
            IList<Bill_order> billOrderList = new List<Bill_order>();
            foreach (int item in listOrderId)
            {
                orders.AppendFormat("{0},",item);
                i++;
                if (i == 10)
                {
                    where ="id  in(" + orders.ToString().TrimEnd(',') + ")";
                    BillOder(where, billOrderList);
                    where = string.Empty;
                    orders = new StringBuilder();
                    i = 0;
                }   
            }
            // This runs only when the last batch is partial. For exactly 20 ids, i is 0 here, so
            // no extra query is sent.
            if (i > 0 && orders.Length > 0)
            {
                where ="id in("+ orders.ToString().TrimEnd(',')+")";
                BillOder(where, billOrderList);
            }
            return billOrderList;
        }

        /// <summary>
        /// A batch whose query throws is logged and skipped. The result can then hold fewer orders
        /// than ids requested, with no error returned.
        /// </summary>
        private void  BillOder(string strWhere ,IList<Bill_order> orders)
        {
            try
            {
                IList<Bill_order> list = Session.GetEntityListByWhere<Bill_order>(strWhere, null);
                if (null != list && list.Count > 0)
                {
                    foreach (Bill_order order in list)
                    {
                        orders.Add(order);
                    }
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Orders with an empty tracking number keep their stored logisticsNo, and only the company
        /// name and id change. Each order is written by its own statement.
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            string sql = string.Empty;
            foreach (Bill_order order in billOrders)
            {
                if (!string.IsNullOrEmpty(order.Logisticsno))
                {//同时修改快递单号
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1},logisticsNo='{2}' where id={3}",
                        EscapeSql(order.Logisticscompany), order.Logisticscompanyid, EscapeSql(order.Logisticsno), order.Id);
                }
                else
                {
                   sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1} where id={2}",
                        EscapeSql(order.Logisticscompany), order.Logisticscompanyid,  order.Id); 
                }
                Session.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. Null passes
        /// through, and String.Format writes it as empty text, giving ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return null == value ? null : value.Replace("'", "''");
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey<Bill_order>(order);
        }


        //根据运单号查找 订单 2014/12/13 修改不查找已经删除的运单 2016/6/28
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return Session.GetEntityListByWhere<Bill_order>("logisticsno= {0} and isdelete<>1", new string[] { logisticNo });
        }


        /// <summary>
        /// Maps every address row by its id. Dictionary.Add throws if two rows share an id.
        /// </summary>
        public Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById()
        {
            Dictionary<int, Bill_deliveryAddress> list = new Dictionary<int, Bill_deliveryAddress>();
            IList<Bill_deliveryAddress> billdeliveryadds = Session.GetEntityListByWhere<Bill_deliveryAddress>("1=1", new object[] { });
            foreach (Bill_deliveryAddress address in billdeliveryadds)
            {
                list.Add(address.Id, address);
            }
            return list;
        }

        /// <summary>
        /// Prefers the shop's address marked isDefault=1. If there is none, it falls back to the
        /// first address the query returns for the shop, and returns null when the shop has no
        /// address.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            Bill_deliveryAddress deliveryInfo = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", new object[] { shopId });
            if (deliveryInfo == null)
            {
                deliveryInfo = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", new object[] { shopId });
            }
            return deliveryInfo;
        }
    }
}
