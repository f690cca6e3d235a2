/*
 * Counts paid and unpaid orders placed within a date range and returns their shares. The range is
 * queried in steps of about a day, and each step's orders are added to running totals. The result
 * holds one paid row and one unpaid row with percentages, or is empty when no orders are found.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.DbEntity;
using System.Collections;

namespace jalrero.OrderSaleCount.Service
{
    using CommonUtil = Renrafen.CommonUtil;

    public class SearchOrderPayCountService : ISearchOrderPayCountService, IServiceBase
    {
        private ISearchOrderPayCountDao _searchOrderPayCountDao;
        public SearchOrderPayCountService(ISearchOrderPayCountDao searchorderpaycountdao)
        {
            _searchOrderPayCountDao = searchorderpaycountdao;
        }

        public IList<orderPayData> GetOrderPayData(string startTime,string endTime)
        {
            IList<orderPayData> result = new List<orderPayData>();
            DateTime st = CommonUtil.DataConvert.ToDateTime(startTime);
            DateTime et = CommonUtil.DataConvert.ToDateTime(endTime);
            long successCount = 0;
            long failCount = 0;
            long totalCount = 0;
            // For a range of 3 days 6 hours, the steps end at one day, two days and then the range
            // end, because 1 day 6 hours has Days equal to 1, which is not greater than 1.
            while (st < et)
            {
                DateTime _et ;
                TimeSpan ts = et-st;
                if(ts.Days>1){
                    _et = st.AddDays(1);
                }else{
                    _et=et;
                }
                // Both bounds are cut to midnight of their day, so times of day are dropped; the
                // last step runs to midnight of the end date.
                IList<Bill_order> lists = _searchOrderPayCountDao.GetOrderPayCount(st.ToString("yyyy-MM-dd") + " 00:00:00", _et.ToString("yyyy-MM-dd") + " 00:00:00");
                if (lists != null && lists.Count > 0)
                {
                    foreach (var order in lists)
                    {
                        // State 0 counts as unpaid, and any other state counts as paid.
                        if (order.State == 0)
                        {
                            failCount++;
                        }
                        else
                        {
                            successCount++;
                        }
                        
                    }
                    totalCount += lists.Count;
                }
                st = _et;
            }
            orderPayData success;
            orderPayData fail;
            // With no orders the result is empty; this avoids dividing by a zero total.
            if (totalCount > 0)
            {
                success = new orderPayData();
                fail = new orderPayData();
                success.PayStatus = 1;
                success.orderCount = successCount;
                // With 3 paid orders out of 4, this gives "75.00%" and the unpaid row gives
                // "25.00%".
                success.OrderProportion = (successCount * 100d / totalCount).ToString("0.00")+"%";
                result.Add(success);
                fail.PayStatus = 0;
                fail.orderCount = failCount;
                fail.OrderProportion = (failCount * 100d / totalCount).ToString("0.00") + "%";
                result.Add(fail);  
            }
            return result;
        }
    }
}
