/*
 * Loads orders by id in batches of ten, writes logistics company and tracking number back to
 * orders, finds orders by tracking number and reads delivery addresses for sending. GetBillOrder
 * splits the ids into groups, and BillOder runs each group's query and appends the results to one
 * shared list. A group whose query throws is logged and skipped, while the other groups still
 * return their orders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.DbEntity;
using Open.Paipai.Util;

namespace jalrero.SnOrderPrint.Dao
{
    public class BatchSendItemDao : CommonBaseDao, IBatchSendItemDao
    {
        /// <summary>
        /// 根据订单ID获取订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrder(IList<int> listOrderId)
        {
            // i counts the ids in the current batch, and sb holds their "id," pieces.
            int i = 0;
            StringBuilder sb = new StringBuilder();
            string jobOrderIds = string.Empty;
            IList<Bill_order> orders = new List<Bill_order>();
            foreach (int id in listOrderId)
            {
                sb.AppendFormat("{0},", id);
                i++;
                // Each full batch of ten is queried and then the builder and counter are reset.
                // With 23 ids, queries run after the 10th and 20th ids, and the remaining 3 are
                // handled after the loop.
                if (i == 10)
                {
                    jobOrderIds = "id  in(" + sb.ToString().TrimEnd(',') + ")";
                    BillOder(jobOrderIds, orders);
                    jobOrderIds = string.Empty;
                    sb = new StringBuilder();
                    i = 0;
                }
            }
            // This runs the leftover partial batch. When the id count is an exact multiple of ten,
            // i is 0 here and no extra query runs.
            if (i > 0 && sb.Length > 0)
            {
                jobOrderIds = "id in(" + sb.ToString().TrimEnd(',') + ")";
                BillOder(jobOrderIds, orders);
            }
            return orders;
        }

        /// <summary>
        /// 抽出的订单查询方法
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="orders"></param>
        private void BillOder(string strWhere, IList<Bill_order> orders)
        {
            // Exceptions are logged and not rethrown, so the returned list can silently miss the
            // orders of a failed batch.
            try
            {
                IList<Bill_order> records = Session.GetEntityListByWhere<Bill_order>(strWhere);

                if (records != null && records.Count > 0)
                {
                    foreach (Bill_order m in records)
                    {
                        orders.Add(m);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// 更改订单物流信息
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            string sql = string.Empty;
            foreach (Bill_order model in billOrders)
            {
                // The tracking number column is written only when the model has one; otherwise the
                // stored logisticsNo is left as it was.
                if (!string.IsNullOrEmpty(model.Logisticsno))
                {
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1},logisticsNo='{2}' where id={3}", EscapeSql(model.Logisticscompany), model.Logisticscompanyid, EscapeSql(model.Logisticsno), model.Id);
                }
                else
                {
                    sql = string.Format("update bill_order set logisticsCompany='{0}', logisticsCompanyId={1} where id={2}", EscapeSql(model.Logisticscompany), model.Logisticscompanyid, model.Id);
                }

                Session.ExecuteNonQuery(sql);
            }
        }

        /// <summary>
        /// Doubles single quotes so the text can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil. A null value passes through and string.Format renders it as an
        /// empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public void UpdateOrder(Bill_order order)
        {
            Session.UpdateByKey(order);
        }

        /// <summary>
        /// 根据物流信息查询订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
          // Rows flagged with isdelete = 1 are excluded.
          return Session.GetEntityListByWhere<Bill_order>("logisticsno= {0} and isdelete<>1",logisticNo);
        }

        /// <summary>
        /// 获取发货地址信息
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById()
        {
            Dictionary<int, Bill_deliveryAddress> dicDeliveryAddress = new Dictionary<int, Bill_deliveryAddress>();
            // "1=1" matches every address row.
            IList<Bill_deliveryAddress> listAddress = Session.GetEntityListByWhere<Bill_deliveryAddress>("1=1");
            foreach (Bill_deliveryAddress address in listAddress)
            {
                // The dictionary is keyed by address id; Add throws if two rows share an id.
                dicDeliveryAddress.Add(address.Id, address);
            }
            return dicDeliveryAddress;
        }

        /// <summary>
        /// 根据商家店铺查询默认地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // The shop's default address is preferred. If there is none, the first address found
            // for the shop is used, and null is returned when the shop has no address.
            Bill_deliveryAddress model = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0} and isDefault=1", shopId);
            if (model == null)
            {
                model = Session.GetFristEntityByWhere<Bill_deliveryAddress>("shopId={0}", shopId);
            }
            return model;
        }
    }
}
