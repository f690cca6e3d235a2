/*
 * Manages logistics-number count records (Bill_LogisticsNoCounts) through a per-system session
 * from DzmdInfoDb, and reads or updates orders (Bill_orders) through a separate per-system session
 * from SessionHelper. Listing and purging work in pages of 2000 rows: GetTotalPageCount gives the
 * number of pages that GetLogisticsNoCountList is paged over, and the date-based Delete reuses the
 * same page arithmetic. Filtered queries build where text with numbered {n} placeholders whose
 * index is the argument list's current length, so the text and the argument array stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.Dao
{
    public class LogisticsNoCountDao : CommonBaseDao, ILogisticsNoCountDao
    {
        public System.Collections.Generic.IList<Bill_LogisticsNoCounts> GetLogisticsNoCountList(int sysId, int pageNum)
        {
            // Must match the 2000 used in GetTotalPageCount, or callers paging up to that count
            // would miss rows or request empty pages.
            int pageSize = 2000;
            return DzmdInfoDb.GetSessionBySysId(sysId).GetEntityListByWhere<Bill_LogisticsNoCounts>("logisticsno <> null or logisticsno <> '' order by modifytime desc", new object[0], pageNum, pageSize, true);
        }

        public int GetTotalPageCount(int sysId, out int orderCount)
        {
            string where = "logisticsno <> null or logisticsno <> ''";
            var session = DzmdInfoDb.GetSessionBySysId(sysId);
            // The count comes from loading every matching entity and taking the list's Count, not
            // from a count query.
            orderCount = session.GetEntityListByWhere<Bill_LogisticsNoCounts>(where).Count;
            int pageSize = 2000;
            int pageCount = 0;
            if (orderCount>0)
	        {
                // Rounds up. For example, 4500 rows give 4500 / 2000 = 2 with remainder 500, so 3
                // pages, while 4000 rows give exactly 2 pages.
                pageCount = orderCount / pageSize;
                if (orderCount%pageSize>0)
                {
                    pageCount++;
                }
	        }
            return pageCount;
        }

        public void Delete(int sysId, string orderCodes)
        {
            var session = DzmdInfoDb.GetSessionBySysId(sysId);
            // Each comma-separated code gets its own numbered placeholder, so "A,B" becomes
            // ordercode in ({0},{1}) with arguments A and B.
            string[] codes = orderCodes.Split(new char[] { ',' });
            string checkCodes = "ordercode in (";
            var args = new List<object>();
            foreach (string s in codes)
            {
                checkCodes += "{" + args.Count + "},";
                args.Add(s);
            }
            // The text starts with "ordercode", so Trim removes only the comma after the last
            // placeholder.
            checkCodes = checkCodes.Trim(new char[] { ',' });
            checkCodes += ")";
            session.DeleteByWhere<Bill_LogisticsNoCounts>(checkCodes, args.ToArray());
        }

        public void Delete(int sysId)
        {
            var session = DzmdInfoDb.GetSessionBySysId(sysId);
            DateTime d = DateTime.Now;
            // Rows whose modifytime is more than two months before now are purged, and the cutoff
            // is written into the where text as a formatted date literal.
            d = d.AddMonths(-2);
            string date = d.ToString("yyyy-MM-dd HH:mm:ss");
            string where = "modifytime < '" + date + "'";
            int orderCount = session.GetEntityListByWhere<Bill_LogisticsNoCounts>(where).Count;
            int pageSize = 2000;
            int pageCount = 0;
            if (orderCount > 0)
            {
                pageCount = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                {
                    pageCount++;
                }
            }

            if (pageCount > 0)
            {
                // The number of passes is fixed by the count taken before deleting. Each pass
                // reads page 1 again because the previous pass removed its rows and the next batch
                // moves to the front. For example, 4500 old rows take 3 passes of up to 2000.
                for (int pageNum = 1; pageNum <= pageCount; pageNum++)
                {
                    var ents = session.GetEntityListByWhere<Bill_LogisticsNoCounts>(where, new object[0], 1, pageSize, true);
                    foreach (Bill_LogisticsNoCounts ent in ents)
                    {
                        session.DeleteByKey<Bill_LogisticsNoCounts>(ent);
                    }
                }
            }
        }

        public Bill_LogisticsNoCounts GetLogisticsNoCountByOrderCode(int sysId, string orderCode)
        {
            return DzmdInfoDb.GetSessionBySysId(sysId).GetFristEntityByWhere<Bill_LogisticsNoCounts>("ordercode={0}", orderCode);
        }

        public System.Collections.Generic.IList<Bill_orders> GetOrderByLogisticNo(int sysId, string logisticNo)
        {
            // Orders live behind SessionHelper's session, not the DzmdInfoDb session used for the
            // count records.
            return SessionHelper.GetSessionBySysId(sysId).GetEntityListByWhere<Bill_orders>("logisticsNo={0}", logisticNo);
        }

        public Bill_orders GetOrderByOrderCode(int sysId, string orderCode)
        {
            return SessionHelper.GetSessionBySysId(sysId).GetFristEntityByWhere<Bill_orders>("ordercode={0}", orderCode);
        }

        public void InsertOrUpdateLogisticNoCount(int sysId, Bill_LogisticsNoCounts bill_LogisticsNoCount)
        {
            Renrafen.DataUtil.Session session = DzmdInfoDb.GetSessionBySysId(sysId);

            // A positive Id marks a row that already exists and is updated by key. Zero or
            // negative inserts a new row.
            if (bill_LogisticsNoCount.Id > 0)
            {
                session.UpdateByKey(bill_LogisticsNoCount);
            }
            else
            {
                session.Insert(bill_LogisticsNoCount);
            }
        }

        public void UpdateOrderLogisticNoByCancel(System.Collections.Generic.IList<Bill_orders> listOrder, int sysId)
        {
            Renrafen.DataUtil.Session session = SessionHelper.GetSessionBySysId(sysId);

            foreach (var item in listOrder)
            {
                // Each order is updated by key on its own, with no transaction, so a failure
                // partway leaves the earlier orders updated.
                session.UpdateByKey(item);
            }
        }

        public System.Collections.Generic.IList<Bill_LogisticsNoCounts> GetLogisticsNoCountByOrderCodeList(string keyWord, int sysId,string logisticsno)
        {
            // Starting from "1=1" lets every optional filter be appended with " and ...".
            string where = "1=1";
            var args = new List<object>();
            Renrafen.DataUtil.Session session = DzmdInfoDb.GetSessionBySysId(sysId);
            // A keyword without a comma is a substring match on the order code. A keyword whose
            // first comma is past position 0 becomes an exact in-list. A keyword that begins with
            // a comma fits neither branch and adds no order-code filter.
            if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") < 0)
            {
                where += " and orderCode like {" + args.Count + "}";
                args.Add("%" + keyWord + "%");
            }
            else if (!string.IsNullOrEmpty(keyWord) && keyWord.IndexOf(",") > 0)
            {
                string key = "";
                string[] keys = keyWord.Split(new char[] { ',' });
                foreach (var k in keys)
                {
                    // Empty pieces are skipped, so "A,,B" yields in ({0},{1}) with arguments A and
                    // B.
                    if (!string.IsNullOrEmpty(k))
                    {
                        key += "{" + args.Count + "},";
                        args.Add(k);
                    }
                }
                key = key.Trim(new char[] { ',' });
                where += " and orderCode in (" + key + ")";
            }

            if (!string.IsNullOrEmpty(logisticsno))
            {
                where += " and logisticsNo like {" + args.Count + "}";
                args.Add("%" + logisticsno + "%");
            }

            // The argument array is in placeholder order because each index was taken from
            // args.Count just before that value was added.
            return session.GetEntityListByWhere<Bill_LogisticsNoCounts>(where, args.ToArray());
        }
    }
}
