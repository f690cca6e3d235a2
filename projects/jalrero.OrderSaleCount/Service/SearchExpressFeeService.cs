/*
 * Builds one express-fee statistics row for each calendar day in a date range.
 * GetExpressStatiSticsData loads all shipping templates once, then asks the DAO for each day's
 * orders. It sums the orders' Postfee as the charged amount, sums the prices of matching templates
 * as the cost, and reports the difference as profit.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Service
{
    public class SearchExpressFeeService : IsearchExpressFeeService, IServiceBase
    {
        private ISearchExpressFeeDao _searchExpressFeeDao;
        public SearchExpressFeeService(ISearchExpressFeeDao searchExpressFeeDao)
        {
            this._searchExpressFeeDao = searchExpressFeeDao;
        }

        /// <summary>
        /// Both strings are parsed with DataConvert.ToDateTime and the range includes both ends.
        /// With both times at midnight, a start and end on consecutive days give two rows, and an
        /// end earlier than the start gives an empty list.
        /// </summary>
        public IList<ExpressStatisticsData> GetExpressStatiSticsData(string startTime, string endTime)
        {
            IList<ExpressStatisticsData> resultList = new List<ExpressStatisticsData>();

            IList<Sys_shipTempLate> sys_ShipTempLatesList = _searchExpressFeeDao.GetShipTemplateData();//获取所有的物流模版数据

            bool isContinue = true;
            DateTime start =DataConvert.ToDateTime(startTime);
            DateTime end =DataConvert.ToDateTime(endTime);

            while (isContinue)
            {
                if (start <= end)
                {
                    ExpressStatisticsData expressStatisticsData = new ExpressStatisticsData();

                    // Each query covers the half-open day from that date's midnight to the next
                    // midnight, whatever time of day start carries.
                    var bill_orderList = _searchExpressFeeDao.GetExpressStatisticsData(start.ToString("yyyy-MM-dd 00:00:00"), start.AddDays(1).ToString("yyyy-MM-dd 00:00:00"));//获取每天的订单数
                    long orderCount = bill_orderList.Count;//单日订单数
                    decimal expressAmount = new decimal(0);//运费金额
                    decimal expressFeetotalCost = new decimal(0);//实际运费
                    if (bill_orderList != null && bill_orderList.Count > 0)
                    {
                        for (int i = 0; i < bill_orderList.Count; i++)
                        {
                            expressAmount += bill_orderList[i].Postfee;//表订单数模型中获取运费
                            // Every template whose Shipcompanyid equals the order's
                            // Logisticscompanyid adds its price. An order matching two templates
                            // priced 5 and 8 adds 13 to the cost, and an order matching none adds
                            // nothing.
                            for (int j=0;j<sys_ShipTempLatesList.Count;j++)
                            {
                                if (bill_orderList[i].Logisticscompanyid==sys_ShipTempLatesList[j].Shipcompanyid)
                                {
                                    expressFeetotalCost += sys_ShipTempLatesList[j].ShipTempLatePrice;//跟表订单数模型中的物流编码match
                                }
                            }
                        }
                    }
                    expressStatisticsData.SearchTime = start.ToString("yyyy-MM-dd");
                    expressStatisticsData.OrderCount = orderCount;
                    expressStatisticsData.ExpressAmount = expressAmount;
                    expressStatisticsData.ExpressFee = expressFeetotalCost;
                    expressStatisticsData.ExpressProfit = expressAmount - expressFeetotalCost;
                    resultList.Add(expressStatisticsData);
                }
                else
                {
                    isContinue = false;
                }
                start = start.AddDays(1);
            }
            return resultList;
        }
    }

}
