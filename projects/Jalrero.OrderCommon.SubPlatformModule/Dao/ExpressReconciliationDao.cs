/*
 * Reads and writes per-area express billing settings and prices shipped orders against them.
 * Settings are stored as one row per area, keyed by valuationMethod and reconciliationId. The
 * first read merges these rows into one entry per reconciliation and fills an area map, and the
 * insert replaces a whole set inside a transaction. CalculateExpressReconciliationFare either
 * returns one page from PagingQuery or uses the count query to walk every page and merge the
 * results. PagingQuery picks the area price by the receiver's province, sums pieces or weight for
 * each waybill, and writes fare and remark columns. Most methods log failures and return an empty
 * or zero result rather than throwing.
 */
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.Dao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SubPlatformModule.Common.Enum;
using Jalrero.OrderCommon.SubPlatformModule.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalrero.OrderCommon.SubPlatformModule.Dao
{
    /// <summary>
    /// 快递对账数据层
    /// </summary>
    public class ExpressReconciliationDao : CommonBaseDao, IExpressReconciliationDao
    {
        /// <summary>
        /// Returns one entry per reconciliationId, in id order, with the AreaId and AreaName of all
        /// its rows joined by commas. dicArea is filled alongside, mapping each reconciliationId to
        /// an AreaId-to-AreaName map. Example: rows (R1, A1), (R1, A2), (R2, A3) give two entries,
        /// R1 with AreaId "A1,A2", and dicArea R1 → {A1, A2}, R2 → {A3}. dicArea is added to, not
        /// cleared, so keys already present gain more areas.
        /// </summary>
        public IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod, ref Dictionary<string, Dictionary<string, string>> dicArea)
        {
            IList<Bill_expressReconciliation> lst = new List<Bill_expressReconciliation>();
            try
            {
                var session = SubPlatformModuleDb.GetSessionBySysId(sysId);
                var list = session.GetEntityListByWhere<Bill_expressReconciliation>(" valuationMethod={0} order by id ", new object[] { valuationMethod });
                if (list != null && list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Linear search over the entries kept so far. The first row seen for a
                        // reconciliation becomes the entry that later rows are appended to.
                        var model = lst.ToList().Find(p => p.ReconciliationId == list[i].ReconciliationId);
                        if (model == null)
                        {
                            lst.Add(list[i]);
                        }
                        else
                        {
                            // Appends to the kept entity itself, so the row object from the query
                            // result is changed.
                            model.AreaId = model.AreaId + "," +list[i].AreaId;
                            model.AreaName = model.AreaName + "," + list[i].AreaName;
                        }
                        var reconciliationId = list[i].ReconciliationId;
                        if (dicArea.ContainsKey(reconciliationId))
                        {
                            // Dictionary.Add throws on an AreaId that is already present for this
                            // reconciliation, including one left from an earlier call. The catch
                            // then logs it, and the list built so far is returned.
                            dicArea[reconciliationId].Add(list[i].AreaId, list[i].AreaName);
                        }
                        else
                        {
                            var dicAreaNew = new Dictionary<string, string>();
                            dicAreaNew.Add(list[i].AreaId, list[i].AreaName);
                            dicArea.Add(reconciliationId, dicAreaNew);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller gets whatever was gathered before the
                // failure, possibly an empty list.
                Log.WriteLog("获取快递对账设置数据报错，原因是：" + ex.ToString());
            }
            return lst;
        }

        /// <summary>
        /// Same query without merging: one entity per stored area row, in id order, or an empty
        /// list after a logged error.
        /// </summary>
        public IList<Bill_expressReconciliation> GetExpressReconciliationList(int sysId, string valuationMethod)
        {
            IList<Bill_expressReconciliation> lst = new List<Bill_expressReconciliation>();
            try
            {
                var session = SubPlatformModuleDb.GetSessionBySysId(sysId);
                lst = session.GetEntityListByWhere<Bill_expressReconciliation>(" valuationMethod={0} order by id ", new object[] { valuationMethod });
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取快递对账设置数据报错，原因是：" + ex.ToString());
            }
            return lst;
        }

        /// <summary>
        /// Replaces one settings set: all rows matching the first item's valuationMethod and
        /// reconciliationId are deleted and every item is inserted, all within one transaction.
        /// </summary>
        public void InsertExpressReconciliation(int sysId, IList<Bill_expressReconciliation> expressReconciliationList)
        {
            var session = SubPlatformModuleDb.GetSessionBySysId(sysId);
            session.BeginTransaction();
            try
            {
                if (expressReconciliationList != null && expressReconciliationList.Count > 0)
                {
                    // Only the first item decides what is deleted, so every item is expected to
                    // share its valuationMethod and reconciliationId.
                    var valuationMethod = expressReconciliationList[0].ValuationMethod;
                    var reconciliationId = expressReconciliationList[0].ReconciliationId;
                    session.DeleteByWhere<Bill_expressReconciliation>(" valuationMethod={0} and reconciliationId={1}", new object[] { valuationMethod, reconciliationId });
                    foreach (var item in expressReconciliationList)
                    {
                        session.Insert<Bill_expressReconciliation>(item);
                    }
                }
                // A null or empty list still commits, with nothing deleted or inserted.
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新快递对账设置报错，原因是：" + ex.ToString());
                session.Rollback();
                // Unlike the reads, a failure rolls back the delete and the inserts together and
                // rethrows to the caller.
                throw;
            }
        }

        /// <summary>
        /// Removes every area row of the reconciliation across all valuation methods. Errors are
        /// logged and not raised.
        /// </summary>
        public void Delete(int sysId, string reconciliationId)
        {
            try
            {
                var session = SubPlatformModuleDb.GetSessionBySysId(sysId);
                session.DeleteByWhere<Bill_expressReconciliation>(" ReconciliationId={0}", new object[] { reconciliationId });
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除快递对账设置数据报错，原因是：" + ex.ToString());
            }
        }

        /// <summary>
        /// Counts what PagingQuery returns over all pages, so the caller can work out a page count.
        /// With amortization each order counts once; otherwise each distinct group of shop,
        /// waybill, state, carrier, receiver name and district counts once. Returns 0 after a
        /// logged error.
        /// </summary>
        public int CalculateExpressReconciliationFareCount(int sysId, DateTime startTime, DateTime endTime,bool isAmortizedFare)
        {
            var count=0;
            try
            {
                var session = SessionHelper.GetSessionBySysId(sysId);
                var sql = string.Empty;
                // Only received or successful orders that carry a waybill number are billed.
                // The range covers the whole day of endTime.
                var sqlWhere=@" WHERE (state = '"+(int)OrderState.Received+@"' or state = '"+(int)OrderState.Success+@"')
                                            AND logisticsNo IS NOT NULL
                                            AND logisticsNo <> '' 
                                            AND tradetime >= '"+startTime.ToString("yyyy-MM-dd")+@"'
                                            AND tradetime < '"+endTime.AddDays(1).ToString("yyyy-MM-dd")+"'";
                if (isAmortizedFare)
                {
                    sql = "SELECT COUNT(0) FROM bill_order " + sqlWhere;
                }
                else
                {
                    sql = @"SELECT COUNT(0) from
                        (
                        select shopid,logisticsNo,state,logisticsCompany,receiverName,receiverDistrict 
                        FROM bill_order " + sqlWhere + @"
                        GROUP BY shopid,logisticsNo,state,logisticsCompany,receiverName,receiverDistrict 
                        )AS main";
                }
                count = session.ExecuteScalarToInt(sql);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取快递对账运费数量报错，原因：" + ex);
            }
            return count;
        }

        /// <summary>
        /// Returns fare rows either for one page or, when isCalcAllOrder is set, for every page
        /// merged into one table; pageNum is ignored in the second case. Errors are logged and the
        /// table built so far is returned.
        /// </summary>
        public DataTable CalculateExpressReconciliationFare(int sysId, DateTime startTime, DateTime endTime, int pageNum, int pageSize, IList<Bill_expressReconciliation> expressReconciliationList, string settingMethodByArea, bool isAmortizedFare, bool isCalcAllOrder)
        {
            DataTable dt = new DataTable();
            try
            {
                if (isCalcAllOrder)
                {
                    int count = CalculateExpressReconciliationFareCount(sysId, startTime, endTime,isAmortizedFare);
                    // The page count rounds up: 45 rows with pageSize 20 gives ceiling(2.25) = 3
                    // pages. A count of 0 runs no page and returns a table with no columns. A
                    // pageSize of 0 throws on the decimal division, which is logged.
                    var maxPage = DataConvert.ToInt(Math.Ceiling((decimal)count / Convert.ToInt32(pageSize)));
                    for (int p = 1; p < maxPage+1; p++)
                    {
                        DataTable dtTemp = PagingQuery(sysId, startTime, endTime, p, pageSize, expressReconciliationList, settingMethodByArea, isAmortizedFare);
                        if (p == 1)
                        {
                            // Cloning the first page gives the target table the columns, including
                            // fare and remark, and the primary key. Merge then adds the rows of
                            // each page under that key.
                            dt = dtTemp.Clone();
                        }
                        dt.Merge(dtTemp);
                    }
                }
                else
                {
                    dt = PagingQuery(sysId, startTime, endTime, pageNum, pageSize, expressReconciliationList, settingMethodByArea, isAmortizedFare);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取快递对账运费报错，原因是：" + ex.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Loads one page of billable orders, either one row per order when isAmortizedFare is set
        /// or one row per shipment group otherwise, then adds fare and remark columns. For each
        /// row, all orders in the date range with that waybill are reloaded, not only those on the
        /// page. Their pieces or weight are summed and priced with the area setting matching the
        /// receiver's province. The remark explains any row that could not be priced, and such a
        /// row gets a fare of 0.
        /// </summary>
        public DataTable PagingQuery(int sysId, DateTime startTime, DateTime endTime, int pageNum, int pageSize, IList<Bill_expressReconciliation> expressReconciliationList, string settingMethodByArea, bool isAmortizedFare)
        {
            DataTable dt = new DataTable();
            IList<Bill_orders> lstOrder = new List<Bill_orders>();
            try
            {
                var session = SessionHelper.GetSessionBySysId(sysId);
                // Same conditions as the count query, so paging and page count agree. There is no
                // WHERE keyword here because the string is also reused as the entity filter below.
                var sqlWhere= " ( state = '" + (int)OrderState.Received + @"' OR state ='" + (int)OrderState.Success + @"')
                                                AND logisticsNo IS NOT NULL AND logisticsNo <> '' AND tradetime >= '" + startTime.ToString("yyyy-MM-dd") + @"' AND tradetime < '" + endTime.AddDays(1).ToString("yyyy-MM-dd")+"'";
                if (isAmortizedFare)
                {
                    // Ordering by logisticsNo keeps the orders of one waybill together on a page.
                    dt = session.GetDataTable("select id,shopid,ordercode,logisticsNo,state,logisticsCompany,receiverName,receiverDistrict,nums,weight from bill_order where " + sqlWhere+" order by logisticsNo",
                                                                          null, pageNum, pageSize);
                    // The id key lets the amortized branch find each order's row with Rows.Find.
                    dt.PrimaryKey = new DataColumn[] { dt.Columns["id"] };
                }
                else
                {
                    dt = session.GetDataTable("select NEWID() AS id,shopid,logisticsNo,state,logisticsCompany,receiverName,receiverDistrict from bill_order where " + sqlWhere+ " GROUP BY shopid,logisticsNo,state,logisticsCompany,receiverName,receiverDistrict ",
                                                                           null, pageNum, pageSize);
                    // Keyed on the generated id, so two groups with the same waybill but
                    // different shop, state or receiver stay separate rows.
                    dt.PrimaryKey = new DataColumn[] { dt.Columns["id"] };
                    // Grouped rows carry no quantities, so these columns start empty and are
                    // filled with the summed amount below.
                    dt.Columns.Add("nums");
                    dt.Columns.Add("weight");
                }
                // Entities built from the page itself, used later to find which page rows share a
                // waybill.
                lstOrder = Bill_orders.TransDataTableToEntityList(dt);
                if (dt != null && dt.Rows.Count > 0)
                {
                    dt.Columns.Add("fare");
                    dt.Columns.Add("remark");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        Dictionary<string, string> dicTemp = new Dictionary<string, string>();
                        if (!dicTemp.ContainsKey(DataConvert.ToString(dt.Rows[i]["Logisticsno"])))
                        {
                            dicTemp.Add(DataConvert.ToString(dt.Rows[i]["Logisticsno"]), DataConvert.ToString(dt.Rows[i]["Logisticsno"]));
                            // Reloads every order with this waybill under the same state and date
                            // filter. The number of these orders is what the amortized fare is
                            // divided by.
                            var list = session.GetEntityListByWhere<Bill_orders>(sqlWhere + " and logisticsNo={0}", new object[] { DataConvert.ToString(dt.Rows[i]["Logisticsno"]) });
                            if (list != null && list.Count > 0)
                            {
                                decimal baseNum = 0.00M;
                                decimal basePrice = 0.00M;
                                decimal insertNum = 0.00M;
                                decimal insertPrice = 0.00M;

                                decimal temp = 0.00M;
                                var falg = string.Empty;
                                // The receiver province of the first order picks the price setting
                                // for the whole waybill.
                                var receiverprovinceid = DataConvert.ToString(list[0].Receiverprovinceid);
                                if (string.IsNullOrEmpty(receiverprovinceid))
                                {
                                    falg = "无法查询该运单号的所在地区，请尝试重新下载";
                                }
                                else
                                {
                                    // Settings rows are per area, so the first one whose AreaId
                                    // equals the province id supplies the rates. The merged,
                                    // comma-joined entries from the first read would not match
                                    // here.
                                    var model = expressReconciliationList.ToList().Find(p => p.AreaId == receiverprovinceid );
                                    if (model != null)
                                    {

                                        baseNum = DataConvert.ToDecimal(model.BaseNum);
                                        basePrice = DataConvert.ToDecimal(model.BasePrice);
                                        insertNum = DataConvert.ToDecimal(model.InsertNum);
                                        insertPrice = DataConvert.ToDecimal(model.InsertPrice);

                                        for (int m = 0; m < list.Count; m++)
                                        {
                                            decimal temppp = 0.00M;
                                            // Any method name other than ByWeight sums Nums;
                                            // ByWeight sums Weight.
                                            if (settingMethodByArea !=ValuationMethodEnum.ByWeight.ToString())
                                            {
                                                if (string.IsNullOrEmpty(DataConvert.ToString(list[m].Nums)) || list[m].Nums <= 0)
                                                {
                                                    falg = "件数不得小于0或等于0";
                                                }
                                                // The value is added to temp even when it was just
                                                // flagged. The loop stops after this, and the
                                                // message keeps the fare at 0.
                                                temppp = list[m].Nums;
                                            }
                                            else
                                            {
                                                if (string.IsNullOrEmpty(DataConvert.ToString(list[m].Weight)) || list[m].Weight <= 0.00M)
                                                {
                                                    falg = "重量不得小于0或等于0";
                                                }
                                                temppp = list[m].Weight;
                                            }
                                            temp = temp + temppp;
                                            if (!string.IsNullOrEmpty(falg))
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The province id is looked up only to name the area in
                                        // the message saying no fare is configured for it.
                                        var district = ToolServer.BaseData.GetDistrictById(DataConvert.ToInt(receiverprovinceid));
                                        if (district != null)
                                        {
                                            falg = district.District + "未配置运费";
                                        }
                                        else
                                        {
                                            falg = "无法查询该运单号的所在地区，请尝试重新下载";
                                        }
                                    }
                                }
                                // The fare stays 0 whenever falg holds a message.
                                decimal fare = 0.00M;
                                if (string.IsNullOrEmpty(falg))
                                {
                                    // At or below the base quantity the base price applies; otherwise
                                    // the excess is charged pro rata, not in whole steps. Example:
                                    // base 1 at 10, step 1 at 5, weight 2.5 gives 10 + (1.5/1)*5 =
                                    // 17.5. insertNum of 0 means no increments, so the base price applies.
                                    if (temp <= baseNum || insertNum == 0)
                                    {
                                        fare = basePrice;
                                    }
                                    else
                                    {
                                        // Only a quantity above baseNum takes this branch.
                                        fare = basePrice + ((temp - baseNum) / insertNum) * insertPrice;
                                    }
                                }
                                // The page's orders with this waybill. In grouped mode each
                                // matching order repeats the write to the current row.
                                var lstBillOrdersListTemp = lstOrder.ToList().FindAll(p => p.Logisticsno == DataConvert.ToString(dt.Rows[i]["Logisticsno"]));
                                if (lstBillOrdersListTemp != null && lstBillOrdersListTemp.Count > 0)
                                {
                                    for (int p = 0; p < lstBillOrdersListTemp.Count; p++)
                                    {
                                        if (isAmortizedFare)
                                        {
                                            System.Data.DataRow drow = dt.Rows.Find(lstBillOrdersListTemp[p].Id);
                                            // The waybill fare is split evenly over all its orders
                                            // in range and rounded per order: 17.5 over 3 orders
                                            // gives 5.83 each.
                                            drow["fare"] = Math.Round(fare / list.Count, 2);
                                            drow["remark"] =falg;
                                        }
                                        else
                                        {
                                            System.Data.DataRow drow = dt.Rows[i];
                                            // Both quantity columns receive temp, the total of
                                            // whichever quantity the valuation method selected.
                                            drow["nums"] = temp;
                                            drow["weight"] = temp;
                                            drow["fare"] = Math.Round(fare, 2);
                                            drow["remark"] =falg;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("分页查询报错，原因：" + ex.ToString());
            }
            // After a logged error, the partly filled page is returned.
            return dt;
        }

        /// <summary>
        /// Returns every order with the waybill that is not marked deleted, whatever its state or
        /// date. Returns an empty list after a logged error.
        /// </summary>
        public IList<Bill_orders> GetOrderByLogisticNo(int sysId, string logisticNo)
        {
            IList<Bill_orders> lstOrder = new List<Bill_orders>();
            try
            {
                var session = SessionHelper.GetSessionBySysId(sysId);
                lstOrder=session.GetEntityListByWhere<Bill_orders>("logisticsno= {0}  and isdelete=0", new object[] { logisticNo });
            }
            catch (Exception ex)
            {
                Log.WriteLog("根据运单号查询订单报错，原因是：" + ex.ToString());
            }
            return lstOrder;
        }
    }
}
