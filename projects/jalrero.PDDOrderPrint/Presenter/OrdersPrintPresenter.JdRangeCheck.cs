/*
 * For a batch of orders, CheckJD turns each order's delivery address into province and city ids,
 * using area lists fetched through ToolServer.JD.Wuliu. It then sends one range-check request per
 * order. Depending on the result code, it either records a message for the order in a
 * caller-supplied dictionary or copies routing fields from the result onto the order.
 * GetProvinceData and GetCityData supply the lists that CheckJD matches names against. SaveLog is
 * independent of this: it groups orders by shop and writes one log entry per shop.
 */
namespace jalrero.PDDOrderPrint.Presenter
{
    using jalrero.PDDOrderPrint.DbEntity;
    using jalrero.PDDOrderPrint.IPresenter;
    using jalrero.PDDOrderPrint.IService;
    using jalrero.PDDOrderPrint.IView;
    using BeltaRel.request.delivery;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;

    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// Arguments are positional: [0] the request, [1] the orders, [2] the order-to-message
        /// dictionary this method fills, [3] the shop id as text, [4] the promise type as text. It
        /// returns true whatever happens, so results reach the caller only through the dictionary
        /// and the mutated orders.
        /// </summary>
        private object CheckJD(params object[] parms)
        {
            // This setting is read only when a message contains the out-of-range phrase, and only
            // the exact value "true" suppresses that message.
            string userConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "JDSuperZoneOrder", "JDSuperZoneOrderSetValue", "");
            IList<Bill_order> list = parms[1] as IList<Bill_order>;
            // The same request instance serves every order; its province and city ids are cleared
            // for each order.
            EtmsRangeCheckRequest request = parms[0] as EtmsRangeCheckRequest;
            Dictionary<Bill_order, string> dictionary = parms[2] as Dictionary<Bill_order, string>;
            string selectedJdShopId = parms[3] as string;
            string promiseTimeType = parms[4] as string;
            foreach (Bill_order order in list)
            {
                string province = string.Empty;
                string city = string.Empty;
                string district = string.Empty;
                // Resetting here means an order whose names match nothing is sent with null ids,
                // not the previous order's ids.
                request.SenderProvinceId = null;
                request.SenderCityId = null;
                Bill_deliveryAddress billDeliveryAddress = this._manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);
                if (billDeliveryAddress != null)
                {
                    // Trimming matters because the city and district are later compared by exact
                    // equality.
                    province = string.IsNullOrEmpty(billDeliveryAddress.Province) ? string.Empty : billDeliveryAddress.Province.Trim();
                    city = string.IsNullOrEmpty(billDeliveryAddress.City) ? string.Empty : billDeliveryAddress.City.Trim();
                    // This one full prefecture name is replaced with its short form, so the exact
                    // comparison below is made against the short form.
                    if (city == "湘西土家族苗族自治州")
                    {
                        city = "湘西州";
                    }
                    district = string.IsNullOrEmpty(billDeliveryAddress.District) ? string.Empty : billDeliveryAddress.District.Trim();
                }
                // The province list is fetched again for every order in the batch.
                var provinceData = GetProvinceData();
                if ((provinceData != null) && (provinceData.Length != 0))
                {
                    foreach (var vo in provinceData)
                    {
                        // This is a substring test, not an equality test. For example, an address
                        // province of "Guangdong Province" matches a list entry named "Guangdong".
                        // The first matching entry in list order wins.
                        if (province.Contains(vo.Name))
                        {
                            request.SenderProvinceId = vo.Id.ToString();
                            break;
                        }
                    }
                }
                // The variable is reused to hold the city-level list under the matched province.
                provinceData = GetCityData(DataConvert.ToLong(request.SenderProvinceId));
                if ((provinceData != null) && (provinceData.Length != 0))
                {
                    foreach (var vo2 in provinceData)
                    {
                        if (vo2.Name == city)
                        {
                            request.SenderCityId = vo2.Id.ToString();
                            break;
                        }
                    }
                }
                // When no city name matches, the district is tried against the same city-level
                // list. If it matches, its id is sent as the city id.
                if (string.IsNullOrEmpty(request.SenderCityId) && (provinceData != null))
                {
                    foreach (var vo3 in provinceData)
                    {
                        if (vo3.Name == district)
                        {
                            request.SenderCityId = vo3.Id.ToString();
                            break;
                        }
                    }
                }
                request.OrderId = order.Ordercode;
                request.PromiseTimeType = promiseTimeType;
                // Spaces are removed only from the district before the street address is appended.
                // For example, "Hai Dian" plus "No.1 Road" gives "HaiDianNo.1 Road".
                request.ReceiveAddress = (order.Receiverdistrict.Replace(" ", "") + order.Receiverstreetaddress);
                var responseData = ToolServer.JD.Wuliu.EtmsRangeCheck(request, DataConvert.ToInt(selectedJdShopId));
                if (responseData != null)
                {
                    if (responseData.ResultInfo != null)
                    {
                        // Codes 200 and 150 both produce a dictionary entry and leave the order's
                        // routing fields untouched. For 150, the service's message is replaced
                        // with fixed wait-and-retry text.
                        if ((responseData.ResultInfo.Rcode == "200") || (responseData.ResultInfo.Rcode == "150"))
                        {
                            string reminderInformation = responseData.ResultInfo.Rmessage;
                            if (responseData.ResultInfo.Rcode == "150")
                            {
                                reminderInformation = "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）";
                            }
                            // Dictionary.Add throws if the order already has an entry, for example
                            // when the same order appears twice in the list.
                            if (reminderInformation.Contains("订单超区"))
                            {
                                if (userConfig != "true")
                                {
                                    dictionary.Add(order, reminderInformation);
                                }
                            }
                            else
                            {
                                dictionary.Add(order, reminderInformation);
                            }
                        }
                        else
                        {
                            // Any result code other than 200 or 150 takes this branch. Cross and
                            // trolley codes are joined with a hyphen, so "12" and "3" become
                            // "12-3".
                            order.StartStation = responseData.ResultInfo.SourcetSortCenterName;
                            order.EndStation = responseData.ResultInfo.TargetSortCenterName;
                            order.ShortAddress = responseData.ResultInfo.SiteName;
                            order.Road = responseData.ResultInfo.Road;
                            order.originalCrossCodeAndTabletrolleyCode = responseData.ResultInfo.OriginalCrossCode + "-" + responseData.ResultInfo.OriginalTabletrolleyCode;
                            order.destinationCrossCodeAndTabletrolleyCode = responseData.ResultInfo.DestinationCrossCode + "-" + responseData.ResultInfo.DestinationTabletrolleyCode;
                            order.JDPromiseType = DataConvert.ToInt(promiseTimeType);
                            order.SiteName = responseData.ResultInfo.SiteName;
                            order.JDTransType = responseData.ResultInfo.TransType;
                        }
                    }
                    else
                    {
                        // Whether the response or its result info is null, the outcome is the
                        // same: the failure is logged, and the order is neither changed nor added
                        // to the dictionary.
                        Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                    }
                }
                else
                {
                    Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                }
            }
            return true;
        }

        /// <summary>
        /// Returns null when the response is null; otherwise it returns ProvinceAreas exactly as
        /// received.
        /// </summary>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetProvinceData()
        {
            BeltaRel.Response.Address.AreaListBeanVO[] areaListBeanVOArray = null;
            BeltaRel.Request.Address.AreaProvinceGetRequest requestData = new BeltaRel.Request.Address.AreaProvinceGetRequest();
            BeltaRel.Response.Address.AreaProvinceGetResponse response = ToolServer.JD.Wuliu.AreaProvinceGet(requestData);
            if (response != null)
            {
                areaListBeanVOArray = response.ProvinceAreas;
            }
            return areaListBeanVOArray;
        }

        /// <summary>
        /// Fetches the city-level areas whose parent is the given province id, or returns null when
        /// the response is null.
        /// </summary>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetCityData(long parentID)
        {
            BeltaRel.Response.Address.AreaListBeanVO[] areaListBeanVOArray = null;
            BeltaRel.Request.Address.AreaCityGetRequest requestData = new BeltaRel.Request.Address.AreaCityGetRequest();
            requestData.ParentId = parentID;
            BeltaRel.Response.Address.AreaCityGetResponse response = ToolServer.JD.Wuliu.AreaCityGet(requestData);
            if (response != null)
            {
                areaListBeanVOArray = response.CityAreas;
            }
            return areaListBeanVOArray;
        }

        /// <summary>
        /// County-level counterpart of GetCityData, keyed by a city id.
        /// </summary>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetAreaData(long parentID)
        {
            BeltaRel.Response.Address.AreaListBeanVO[] areaListBeanVOArray = null;
            BeltaRel.Request.Address.AreaCountyGetRequest requestData = new BeltaRel.Request.Address.AreaCountyGetRequest();
            requestData.ParentId = parentID;
            BeltaRel.Response.Address.AreaCountyGetResponse response = ToolServer.JD.Wuliu.AreaCountyGet(requestData);
            if (response != null)
            {
                areaListBeanVOArray = response.CountyAreas;
            }
            return areaListBeanVOArray;
        }

        /// <summary>
        /// The input is keyed by platform. Orders are regrouped by Shopid across all platforms, so
        /// one shop's orders from several platforms share a single log entry.
        /// </summary>
        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            Dictionary<int, IList<Bill_order>> trade = new Dictionary<int, IList<Bill_order>>();
            foreach (string platform in trades.Keys)
            {
                if ((trades[platform] != null) && (trades[platform].Count > 0))
                {
                    foreach (Bill_order order in trades[platform])
                    {
                        if (trade.ContainsKey(order.Shopid))
                        {
                            trade[order.Shopid].Add(order);
                        }
                        else
                        {
                            trade.Add(order.Shopid, new List<Bill_order> { order });
                        }
                    }
                }
            }
            foreach (int shopid in trade.Keys)
            {
                if ((trade[shopid] != null) && (trade[shopid].Count > 0))
                {
                    Sys_sysLog sysLog = new Sys_sysLog();
                    // Every order in the group has this Shopid, so the first order identifies the
                    // shop.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(trade[shopid][0].Shopid);
                    sysLog.Userid = shop.Username;
                    sysLog.Url = url;
                    sysLog.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string tradeIds = string.Empty;
                    foreach (Bill_order order2 in trade[shopid])
                    {
                        tradeIds = tradeIds + order2.Ordercode + ",";
                    }
                    // Trimming removes the trailing separator, so codes "A1" and "B2" give
                    // "A1,B2," and then "A1,B2".
                    sysLog.Tradeids = tradeIds.Trim(new char[] { ',' });
                    sysLog.Method = "order";
                    sysLog.TouchFiles = "";
                    sysLog.ShopId = shop.Id;
                    sysLog.Ati = "jd";
                    ToolServer.ShopData.AddNewLog(sysLog);
                }
            }
        }
    }
}
