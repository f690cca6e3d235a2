/*
 * Counts orders per receiving province over a time range and reports each province's count and
 * share, sorted by count. GetDistrictStatisticsData walks the range in day-sized slices and
 * fetches each slice's orders through the data-access object. Getprovince resolves each order's
 * province, preferring the district table and falling back to the free-text district. Counts
 * gather in a dictionary keyed by province name, where names that contain one another share one
 * entry. The totals then become DistrictStatisticsData rows, which SortProductScalesList orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.OrderSaleCount.DbEntity;
using System.Collections;
using jalrero.OrderSaleCount.Common;

namespace jalrero.OrderSaleCount.Service
{
    public class SearchDistrictDataService: ISearchDistrictDataService
    {

        ISearchDistrictDataDao _dao;

        public SearchDistrictDataService(ISearchDistrictDataDao searchDistrictDataService)
        {
            _dao = searchDistrictDataService;
        }

        /// <summary>
        /// 获取省份统计数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public IList<DistrictStatisticsData> GetDistrictStatisticsData(string startTime, string endTime)
        {
            IList<DistrictStatisticsData> providentFundConfigEntityList = new List<DistrictStatisticsData>();

            // Maps province name to order count; buyerCount is the total of all counted orders and
            // the divisor for each share.
            Dictionary<string, long> dic = new Dictionary<string, long>();

            long buyerCount = 0;
            DateTime dtStartTime = DataConvert.ToDateTime(startTime);
            DateTime dtEndTime = DataConvert.ToDateTime(endTime);
            DateTime dtCurEndTime;
            // Each slice is one day until fewer than two whole days remain, and the rest becomes
            // the last slice: a range of 3.5 days is sliced as 1, 1 and 1.5 days.
            for (DateTime dtCurStartTime = dtStartTime; dtCurStartTime < dtEndTime; dtCurStartTime = dtCurEndTime)
            {
                TimeSpan ss = dtEndTime - dtCurStartTime;
                if (ss.Days > 1)
                {
                    dtCurEndTime = dtCurStartTime.AddDays(1);
                }
                else
                {
                    dtCurEndTime = dtEndTime;
                }
                // Both bounds are sent as the slice's date at 00:00:00, so the time of day is
                // dropped.
                IList<Bill_order> billOrderList = _dao.GetDistrictBillOrderData(dtCurStartTime.ToString("yyyy-MM-dd") + " 00:00:00", dtCurEndTime.ToString("yyyy-MM-dd") + " 00:00:00");
                if (billOrderList != null && billOrderList.Count > 0)
                {
                    for (int i = 0; i < billOrderList.Count; i++)
                    {
                        string provinceStr = Getprovince(billOrderList[i].Receiverdistrictid, billOrderList[i].Receiverdistrict);
                        // Orders whose province resolves to empty are skipped and are not counted
                        // in buyerCount either.
                        if (!string.IsNullOrEmpty(provinceStr))
                        {
                            if (dic.ContainsKey(provinceStr))
                                dic[provinceStr] = dic[provinceStr] + 1;
                            else
                            {
                                // With no exact key, the first key that contains the new name, or
                                // is contained in it, takes the count. With a key "Hebei
                                // Province", an order resolving to "Hebei" adds to that key; a new
                                // key is added only when nothing matches.
                                bool isContained = false;
                                foreach (KeyValuePair<string, long> de in dic)
                                {
                                    if (de.Key.Contains(provinceStr))
                                    {
                                        isContained = true;
                                        dic[de.Key] = dic[de.Key] + 1;
                                        break;
                                    }
                                    else if (provinceStr.Contains(de.Key))
                                    {
                                        isContained = true;
                                        dic[de.Key] = dic[de.Key] + 1;
                                        break;
                                    }
                                }
                                if (!isContained)
                                    dic.Add(provinceStr, 1);
                            }
                            buyerCount++;
                        }
                    }
                }
            }

            foreach (KeyValuePair<string, long> de in dic)
            {
                DistrictStatisticsData districtStatisticsData = new DistrictStatisticsData();
                districtStatisticsData.DistrictName = de.Key;
                districtStatisticsData.BuyerCount = de.Value;
                // Share is count times 100 over the total, to two decimals: 3 of 8 counted orders
                // gives "37.50%". Each value is rounded on its own, so the shares need not sum to
                // exactly 100%.
                districtStatisticsData.DistrictProportion = ((de.Value * 100) / (double)buyerCount).ToString("0.00") + "%";
                providentFundConfigEntityList.Add(districtStatisticsData);
            } 
            //排序
            if (providentFundConfigEntityList != null && providentFundConfigEntityList.Count > 0)
            {
                // The list is sorted in place and the same object is returned.
                providentFundConfigEntityList = SortProductScalesList(providentFundConfigEntityList as List<DistrictStatisticsData>, ReverserInfo.Direction.Descending);
            } 

            return providentFundConfigEntityList;
        }

        /// <summary>
        /// Sorts in place with the Reverser comparer on the BuyerCount property in the given
        /// direction; the caller passes Descending, so the largest counts come first.
        /// </summary>
        private List<DistrictStatisticsData> SortProductScalesList(List<DistrictStatisticsData> scalesList, ReverserInfo.Direction sortdirection)
        {
            DistrictStatisticsData tempScales = new DistrictStatisticsData();
            Reverser<DistrictStatisticsData> reverser = new Reverser<DistrictStatisticsData>(tempScales.GetType(), "BuyerCount", sortdirection);
            scalesList.Sort(reverser);
            return scalesList;
        }

        /// <summary>
        /// For a known district id with a known parent, returns the district's own Parent value
        /// when the parent's Parentid is 0, otherwise the parent's Parent value. A known district
        /// whose parent is not found gives an empty string. An unknown id falls back to the
        /// space-separated Receiverdistrict text, taking its first part only when there are two or
        /// three parts.
        /// </summary>
        private string Getprovince(int Receiverdistrictid, string Receiverdistrict)
        {
            string provinceStr = string.Empty;
            var sys_districts = ToolServer.BaseData.GetDistrictById(Receiverdistrictid);
            if (sys_districts != null)
            {
                var sys_districts_parent = ToolServer.BaseData.GetDistrictById(sys_districts.Parentid);
                if (sys_districts_parent != null)
                {
                    if (sys_districts_parent.Parentid == 0)
                    {
                        provinceStr = sys_districts.Parent;
                    }
                    else
                    {
                        provinceStr = sys_districts_parent.Parent;
                    }
                }
            }
            else
            {
                var districtParts = Receiverdistrict.Split(' ');
                if (districtParts.Length == 3)
                {
                    provinceStr = districtParts[0];
                }
                else if (districtParts.Length == 2)
                {
                    provinceStr = districtParts[0];
                }
            }
            return provinceStr;
        }
    }
}
