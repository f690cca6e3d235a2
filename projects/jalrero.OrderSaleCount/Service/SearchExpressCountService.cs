/*
 * Counts orders and shipments per logistics company over a date range. The range is queried from
 * the DAO in windows of at most one day, so each query stays small. Each returned order with a
 * company name adds to that company's order count. It also adds to the company's shipment count
 * unless a prior order had the same company and tracking number. The dedupe dictionary and the
 * result list persist across all windows, so the totals cover the whole range. The out parameter
 * receives the number of orders returned, including orders without a company.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.Service
{
    public class SearchExpressCountService:ISearchExpressCountService,IServiceBase
    {
        private ISearchExpressCountDao _searchExpressCountDao;

        public SearchExpressCountService(ISearchExpressCountDao searchExpressCountDao)
        {
            _searchExpressCountDao = searchExpressCountDao;
        }

        /// <summary>
        /// 获取发货统计订单量的数据  按时间分批查询 
        /// </summary>
        /// <param name="orderCount">订单量</param>
        /// <param name="startTime">查询起始时间</param>
        /// <param name="endTime">查询截至时间</param>
        /// <param name="isExpressStatics">是否要查询与统计快递公司不需要的快递公司</param>
        /// <returns></returns>
        public IList<ExpressCountData> GetExpressCount(out int orderCount, string startTime, string endTime, bool isExpressStatics)
        {
            IList<ExpressCountData> list = new List<ExpressCountData>();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Counts every order the DAO returns, even orders skipped below for lacking a company
            // name.
            orderCount = 0;
            //分页查询  每次一天 50W 的情况 会有 1G多的数据量,so按天查询 同时控制每页的大小 
            DateTime startDate = DataConvert.ToDateTime(startTime);
            DateTime endDate = DataConvert.ToDateTime(endTime);
            DateTime tmpDate;
            // For start day D and end day D+3, the windows are D to D+1, D+1 to D+2, and then D+2
            // to D+3, because a span of exactly one day takes endDate.
            while (startDate < endDate)
            {
                TimeSpan ts = endDate - startDate;
                if (ts.Days > 1)
                {
                    tmpDate = startDate.AddDays(1);
                }
                else
                {
                    tmpDate = endDate;
                }


                // Both bounds are sent as a date at midnight, so any time of day in the inputs is
                // dropped.
                IList<Bill_order> billOrder = _searchExpressCountDao.GetExpressCount(startDate.ToString("yyyy-MM-dd") + " 00:00:00", tmpDate.ToString("yyyy-MM-dd") + " 00:00:00", isExpressStatics);
                if (billOrder != null && billOrder.Count > 0)
                {
                    foreach (Bill_order item in billOrder)
                    {
                        // Orders without a company name are left out of the per-company rows but
                        // still count toward orderCount.
                        if (!string.IsNullOrEmpty(item.Logisticscompany))
                        {
                            // A linear search through the list, keyed by the exact company name.
                            ExpressCountData expressData = (list as List<ExpressCountData>).Find(p => p.ExpressCompany == item.Logisticscompany);
                            // Orders of one carrier sharing a tracking number count as one shipment;
                            // an order without a tracking number counts as its own shipment.
                            string shipmentKey = string.IsNullOrEmpty(item.Logisticsno) ? null : item.Logisticscompany + "|" + item.Logisticsno;
                            if (expressData == null)
                            {
                                expressData = new ExpressCountData();
                                // For example, carrier X with orders tracked T1, T1 and one
                                // untracked order gives ExpressCount 2 and OrderCount 3.
                                if (shipmentKey == null || !dic.ContainsKey(shipmentKey))
                                {
                                    if (shipmentKey != null) dic[shipmentKey] = item.Logisticsno;
                                    expressData.ExpressCompany = item.Logisticscompany;
                                    expressData.ExpressCount = expressData.ExpressCount + 1;
                                    expressData.OrderCount = expressData.OrderCount + 1;
                                    list.Add(expressData);
                                }
                            }
                            else
                            {
                                if (shipmentKey == null || !dic.ContainsKey(shipmentKey))
                                {
                                    if (shipmentKey != null) dic[shipmentKey] = item.Logisticsno;
                                    expressData.ExpressCount = expressData.ExpressCount + 1;
                                }
                                // Every order of a known company adds to OrderCount, even when its
                                // shipment was already counted.
                                expressData.OrderCount = expressData.OrderCount + 1;
                            }
                        }
                    }
                    orderCount = orderCount + billOrder.Count;
                }
                // The next window starts where this one ended, so no day is queried twice.
                startDate = tmpDate;
            }
            return list;
        }
    }
}
