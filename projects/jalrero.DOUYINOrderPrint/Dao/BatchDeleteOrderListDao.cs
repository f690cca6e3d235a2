/*
 * Finds orders traded before a given time, optionally for one shop, and deletes them one at a time
 * together with their product rows and picture folder. GetOrderList and GetOrderListCount apply
 * the same filter, so a caller can count the orders and then fetch them. DeleteOrder is called
 * once per order and logs failures instead of throwing them.
 */
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.Common;
using System;
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.IO;
namespace jalrero.DOUYINOrderPrint.Dao
{
    public class BatchDeleteOrderListDao : CommonBaseDao, IBatchDeleteOrderListDao, IDaoBase
    {
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            string strWhere = string.Empty;
            // A shopid of zero or less means all shops; otherwise the numeric id is placed before
            // the time condition.
            if (shopid > 0)
            {
                strWhere += "shopId=" + shopid.ToString() + " and ";
            }
            strWhere += "TradeTime<{0}";
            // Only the Ordercode, id and shopId columns are requested, which is everything
            // DeleteOrder uses. The paging arguments are page 1 with a page size of 5000.
            return Session.GetEntityListByWhere<Bill_order>(strWhere, new object[] { time }, new string[] { "Ordercode", "id", "shopId" }, 1, 5000, true);
        }

        public int GetOrderListCount(string time, int shopid)
        {
            string strSql = "select Count(id) from bill_order where ";

            if (shopid > 0)
            {
                strSql += "shopId=" + shopid.ToString() + " and ";
            }
            // This query is raw text rather than a placeholder, so the time is wrapped in single
            // quotes after EscapeSql has doubled any quotes inside it.
            strSql += "TradeTime<'" + EscapeSql(time) + "'";
            return Session.ExecuteScalarToInt(strSql);
        }


        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="order"></param>
        public void DeleteOrder(Bill_order order)
        {
            try
            {
                // 删除图片
                if (order !=null && Directory.Exists(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode))
                {
                    Directory.Delete(AppConfig.CurrentDomainDirectory + "pic\\IxvonexOrderPrint\\" + order.Ordercode, true);
                }

                // Product rows are removed by bill_order_id before the order row itself is removed
                // by its key.
                Session.DeleteByWhere<Bill_orderProduct>(" bill_order_id={0}", order.Id);
                Session.DeleteByKey<Bill_order>(order);
            }
            catch (Exception e)
            {
                // Any failure, including one while deleting the picture folder, is logged with the
                // order code and swallowed, so a batch loop can move on to the next order.
                Log.WriteLog("删除订单:" + order.Ordercode + " 失败!" + e.Message);
            }
        }
    }
}
