/*
 * Checks JD delivery reachability for orders, obtains and sends JD waybill numbers, builds
 * per-order address and phone parameters, logs printed orders per shop, and drives the 知米达 thermal
 * label print path. CheckJD fills a shared range-check request for each order, resolving sender
 * province and city ids from the JD area lists fetched through ToolServer.JD.Wuliu. It then either
 * copies routing data onto the order or records it in a caller-supplied failure map.
 * GetLogisticsJD and WaybillSend rely on GetOrderParas and GetDeliveryAddress, which read
 * addresses through _manageDeleveryService and orders through _orderListService. PrintedDYDzmd
 * runs in a fixed order: choose the selling shop, optionally filter unreachable orders, save the
 * logistics company under a progress bar, convert the orders, then print.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Printing;

using Renrafen.ToolBox.DbEntity.Enum;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.DbEntity.Enum;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using FQJYoungClient.Lib;
using FQJYoungClient.Lib.Domain;
using System.Collections;
using jalrero.DYDDOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using BeltaRel.Response.Address;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using BeltaRel.Request.Address;
namespace jalrero.DYDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 京东
        /// <summary>
        /// The same request object is reused for every order; its sender province and city ids
        /// are cleared for each order. parms is positional: [0]
        /// request, [1] orders, [2] failure map filled here, [3] delivery type, [4] promise time
        /// type.
        /// </summary>
        private Object CheckJD(params Object[] parms)
        {
            // The `as` casts give null for an element of the wrong type, and trades, request and
            // failTrades are all dereferenced below, so callers must pass exactly the documented
            // types.
            IList<Bill_order> trades = parms[1] as IList<Bill_order>;
            BeltaRel.request.delivery.EtmsRangeCheckRequest request = parms[0] as BeltaRel.request.delivery.EtmsRangeCheckRequest;
            Dictionary<Bill_order, string> failTrades = parms[2] as Dictionary<Bill_order, string>;
            string DeliveryType = parms[3] as string;
            string PromiseTimeTypeTemp = parms[4] as string;
            // Each pass overwrites fields of the shared request, so one order's values are only
            // valid until the next iteration; successful orders are modified in place.
            foreach (Bill_order trade in trades)
            {
                #region 收货地址
                // With no delivery address all three names stay empty; an empty province cannot
                // contain a non-empty list name, so no province id is set.
                string province = string.Empty, city = string.Empty, district = string.Empty;
                // Without this reset, an order whose province or city finds no match would reuse
                // the ids resolved for the previous order.
                request.SenderProvinceId = null;
                request.SenderCityId = null;

                // The ids filled from this address go into SenderProvinceId and SenderCityId, so
                // the sender side comes from the order's delivery address, not from the receiver
                // fields.
                Bill_deliveryAddress bo = _manageDeleveryService.GetBillDeliveryAddress(trade.Deliveryaddressid);
                if (bo != null)
                {
                    province = string.IsNullOrEmpty(bo.Province) ? string.Empty : bo.Province.Trim();
                    city = string.IsNullOrEmpty(bo.City) ? string.Empty : bo.City.Trim();
                    // The long prefecture name is turned into its short form before the exact-name
                    // comparison against the city list below.
                    if (city == "湘西土家族苗族自治州")
                    {
                        city = "湘西州";
                    }
                    district = string.IsNullOrEmpty(bo.District) ? string.Empty : bo.District.Trim();
                }

                // Each order triggers a fresh province request and a city request; nothing is
                // cached across the loop.
                AreaListBeanVO[] provinceDatas = GetProvinceData();
                if (provinceDatas != null && provinceDatas.Length > 0)
                {
                    foreach (AreaListBeanVO vo in provinceDatas)
                    {
                        // Matching uses Contains and stops at the first hit, so a stored "广东省"
                        // matches a list entry named "广东".
                        if (province.Contains(vo.Name))
                        {
                            request.SenderProvinceId = vo.Id.ToString();
                            break;
                        }
                    }
                }
                // The province array variable is reused to hold the city list for the province id
                // found above.
                provinceDatas = GetCityData(DataConvert.ToLong(request.SenderProvinceId));
                if (provinceDatas != null && provinceDatas.Length > 0)
                {
                    foreach (AreaListBeanVO vo in provinceDatas)
                    {
                        // City matching is exact equality, unlike the Contains test used for
                        // provinces, so trimming and the rename above matter here.
                        if (vo.Name == city)
                        {
                            request.SenderCityId = vo.Id.ToString();
                            break;
                        }
                    }
                }
                // When no city name matched, the district name is tried against the same
                // second-level list, so an address whose district appears at that level still gets
                // a SenderCityId.
                if (string.IsNullOrEmpty(request.SenderCityId) && provinceDatas != null)
                {
                    foreach (AreaListBeanVO vo in provinceDatas)
                    {
                        if (vo.Name == district)
                        {
                            request.SenderCityId = vo.Id.ToString();
                            break;
                        }
                    }
                }


                request.OrderId = trade.Ordercode;
                request.PromiseTimeType = PromiseTimeTypeTemp;
                // Spaces are removed from the district text before the street is appended, e.g.
                // "广东省 深圳市 南山区" + "科技路1号" gives "广东省深圳市南山区科技路1号".
                request.ReceiveAddress = trade.Receiverdistrict.Replace(" ", "") + trade.Receiverstreetaddress;
                #endregion
                // DeliveryType arrives as a string and is converted to int only for this call.
                BeltaRel.response.delivery.EtmsRangeCheckResponse check = ToolServer.JD.Wuliu.EtmsRangeCheck(request, DataConvert.ToInt(DeliveryType));
                if (check != null)
                {
                    if (check.ResultInfo != null)
                    {
                        // Here codes 200 and 150 both put the order into failTrades; any other
                        // code with ResultInfo present is handled as reachable, and its routing
                        // data is copied onto the order.
                        if (check.ResultInfo.Rcode == "200" || check.ResultInfo.Rcode == "150")//离线预分拣
                        {
                            string failMsg = check.ResultInfo.Rmessage;
                            if (check.ResultInfo.Rcode == "150")
                            {
                                failMsg = "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）";
                            }
                            // Dictionary.Add throws if the same order object is already a key, so
                            // an order must not appear twice in trades or already be in
                            // failTrades.
                            failTrades.Add(trade, failMsg);
                        }
                        else
                        {
                            trade.StartStation = check.ResultInfo.SourcetSortCenterName;
                            trade.EndStation = check.ResultInfo.TargetSortCenterName;
                            trade.ShortAddress = check.ResultInfo.SiteName; //站点名
                            trade.Road = check.ResultInfo.Road;
                            // Both values are joined with a hyphen; when the service returns
                            // neither part, the result is just "-".
                            trade.originalCrossCodeAndTabletrolleyCode = check.ResultInfo.OriginalCrossCode + "-" + check.ResultInfo.OriginalTabletrolleyCode;
                            trade.destinationCrossCodeAndTabletrolleyCode = check.ResultInfo.DestinationCrossCode + "-" + check.ResultInfo.DestinationTabletrolleyCode;
                            //保存订单中的京东配送类型
                            trade.JDPromiseType = DataConvert.ToInt(PromiseTimeTypeTemp);
                            trade.SiteName =  check.ResultInfo.SiteName;
                            trade.JDTransType = check.ResultInfo.TransType;
                            trade.ExpressOperationMode = check.ResultInfo.ExpressOperationMode;
                        }
                    }
                    else
                    {
                        // A missing ResultInfo, like a null response below, is only logged; the
                        // order is neither added to failTrades nor given routing data.
                        Renrafen.CommonUtil.Log.WriteLog("订单：" + trade.Ordercode + "京配请求失败!");
                    }
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("订单：" + trade.Ordercode + "京配请求失败!");
                }

            }
            // The return value is always true; callers read the outcome from failTrades and from
            // the fields set on each order.
            return true;
        }

        /// <summary>
        /// 获取京东省份数据
        /// </summary>
        /// <returns></returns>
        private AreaListBeanVO[] GetProvinceData()
        {
            // Null is returned when the service gives no response; CheckJD tests for null and
            // empty before iterating.
            AreaListBeanVO[] vos = null;
            AreaProvinceGetRequest pReq = new AreaProvinceGetRequest();
            BeltaRel.Response.Address.AreaProvinceGetResponse pResp = ToolServer.JD.Wuliu.AreaProvinceGet(pReq);
            if (pResp != null)
            {
                vos = pResp.ProvinceAreas;
            }
            return vos;
        }

        /// <summary>
        /// 获取京东市数据
        /// </summary>
        /// <returns></returns>
        private AreaListBeanVO[] GetCityData(long parentID)
        {
            AreaListBeanVO[] vos = null;
            AreaCityGetRequest pReq = new AreaCityGetRequest();
            // ParentId selects the province whose cities are returned, so the province id resolved
            // in CheckJD decides which list comes back.
            pReq.ParentId = parentID;
            BeltaRel.Response.Address.AreaCityGetResponse pResp = ToolServer.JD.Wuliu.AreaCityGet(pReq);
            if (pResp != null)
            {
                vos = pResp.CityAreas;
            }
            return vos;
        }
        //记录
        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            // Orders from all platform keys are merged and grouped by Shopid, so one log row is
            // written per shop rather than per platform.
            Dictionary<int, IList<Bill_order>> differentShopTrade = new Dictionary<int, IList<Bill_order>>();
            foreach (string platform in trades.Keys)
            {
                if (trades[platform] != null && trades[platform].Count > 0)
                {
                    foreach (Bill_order trade in trades[platform])
                    {
                        if (differentShopTrade.ContainsKey(trade.Shopid))
                        {
                            differentShopTrade[trade.Shopid].Add(trade);
                        }
                        else
                        {
                            differentShopTrade.Add(trade.Shopid, new List<Bill_order>() { trade });
                        }
                    }
                }
            }

            foreach (int shopid in differentShopTrade.Keys)
            {
                if (differentShopTrade[shopid] != null && differentShopTrade[shopid].Count > 0)
                {

                    Sys_sysLog log = new Sys_sysLog();
                    // The shop is looked up from the first order of the group; every order in the
                    // group shares that Shopid.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(differentShopTrade[shopid][0].Shopid);
                    log.Userid = shop.Username;
                    log.Url = url;
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string tradeIds = string.Empty;
                    foreach (Bill_order trade in differentShopTrade[shopid])
                    {
                        // Order codes are concatenated with a trailing comma, which is trimmed
                        // below, e.g. "A1,B2," becomes "A1,B2".
                        tradeIds += trade.Ordercode + ",";
                    }

                    log.Tradeids = tradeIds.Trim(',');
                    log.Method = "order";
                    log.TouchFiles = "";
                    log.ShopId = shop.Id;
                    // Method and Ati are fixed values, so every row written here is tagged as a JD
                    // order log.
                    log.Ati = "jd";
                    ToolServer.ShopData.AddNewLog(log);
                }
            }
        }

        /// <summary>
        /// 取得京东单号
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="shopID"></param>
        /// <param name="merchantCode"></param>
        /// <param name="errorMessage"></param>
        /// <param name="isPrint"></param>
        /// <param name="isGetNewCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode)
        {
            // Starts empty and is only filled when a waybill number is obtained or reused; on
            // failure the caller gets an empty list plus errorMessage.
            IList<Bill_order> newOrderList = new List<Bill_order>();
            bool getLogSuccess = false;
            errorMessage = string.Empty;
            foreach (Bill_order bill_Order in orderList)
            {
                // GetOrderParas is called once per order with its own order code and isFenxiao
                // false, so its Codes value holds a single-element array.
                OrderParasViewEntity orderParas = GetOrderParas(bill_Order, shopID, bill_Order.Ordercode, false);
                Bill_deliveryAddress deliveryAddress = orderParas.DeliveryAddress;
                string province = string.Empty, city = string.Empty, district = string.Empty;
                string streetAddress = string.Empty, receiver = string.Empty;
                if (deliveryAddress != null)
                {
                    province = !string.IsNullOrEmpty(deliveryAddress.Province) ? deliveryAddress.Province.Trim() : string.Empty;


                    city = !string.IsNullOrEmpty(deliveryAddress.City) ? deliveryAddress.City.Trim() : string.Empty;


                    district = !string.IsNullOrEmpty(deliveryAddress.District) ? deliveryAddress.District.Trim() : string.Empty;


                    streetAddress = !string.IsNullOrEmpty(deliveryAddress.Streetaddress) ? deliveryAddress.Streetaddress.Trim().Replace("\\", "") : string.Empty;


                    receiver = !string.IsNullOrEmpty(deliveryAddress.Contact) ? deliveryAddress.Contact.Replace("\\", "") : string.Empty;


                }
                bill_Order.SellShopName = orderParas.SellShopName;
                //供前端打印订单菊花码数据使用，加在这里方便。
                bill_Order.HTKYDestAddress = orderParas.Province + orderParas.City;
                bill_Order.STODesteAddress = orderParas.Province + orderParas.City;

            }
            // When isGetNewCode is true, a new number is always requested, even if some orders
            // already carry one.
            if (isGetNewCode)
            {
                #region 获取京东单号
                BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest request = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                // Only one number is requested, and ids[0] is assigned to every order in
                // orderList, so the whole list shares a single waybill.
                request.PreNum = "1";
                //商户编码
                request.CustomerCode = merchantCode;
                errorMessage = string.Empty;
                BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse response = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request, shopID);
                if (response != null && response.ResultInfo != null)
                {
                    List<String> ids = response.ResultInfo.DeliveryIdList;
                    if (ids != null && ids.Count > 0)
                    {
                        foreach (Bill_order bill_Order in orderList)
                        {
                            bill_Order.IsPackage = 0;
                            bill_Order.CN_ShopID = shopID;
                            bill_Order.Logisticsno = ids[0];
                            if (isPrint)
                            {
                                bill_Order.Islogisticsprinted = 1;
                            }
                            // Orders are added only after they get the number, so newOrderList
                            // holds every order of orderList or none of them.
                            newOrderList.Add(bill_Order);
                        }
                    }
                    else
                    {

                        // ResultInfo is non-null in this branch, so its Message can be read; it
                        // explains why the id list was empty.
                        errorMessage = "获取电子面单号失败，原因：" + response.ResultInfo.Message;
                        Renrafen.CommonUtil.Log.WriteLog("获取电子面单号错误:" + response.ResultInfo.Message);
                    }
                }
                else
                {
                    // This branch is reached only when response or ResultInfo is null, so the
                    // reason is empty and the message ends with the prefix alone.
                    string failReason = response != null && response.ResultInfo != null ? response.ResultInfo.Message : string.Empty;
                    errorMessage = "获取电子面单号失败，原因：" + failReason;
                    Renrafen.CommonUtil.Log.WriteLog("获取电子面单号错误:" + failReason);
                }
                #endregion
            }
            else
            {

                #region 查看当前订单关联订单是否已获取单号

                // 当前订单关联订单已获取单号，不需要重新获取单号

                Bill_order LinkOrder = (orderList as List<Bill_order>).Find(p => p.Logisticsno != null && p.Logisticsno != "");
                // LinkOrder is the first order in the list with a non-empty Logisticsno; the Find
                // call requires orderList to actually be a List<Bill_order>.
                if (LinkOrder != null)
                {
                    string PromiseTimeType = string.Empty;
                    if (LinkOrder.Logisticsno.Contains("-"))
                    {
                        int index = LinkOrder.Logisticsno.IndexOf('-');
                        PromiseTimeType = LinkOrder.Logisticsno.Substring(0, index);
                    }

                    foreach (Bill_order order in orderList)
                    {

                        // Only orders without a number take the linked one; orders already holding
                        // a different number keep it.
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.Logisticsno = LinkOrder.Logisticsno;
                        }

                        if (isPrint)
                        {
                            order.Islogisticsprinted = 1;
                        }
                    }
                    getLogSuccess = true;
                    // The returned list is the same instance the caller passed in, not a copy.
                    newOrderList = orderList;
                }

                #endregion 查看当前订单关联订单是否已获取单号

                // Reached only when no order in the list had a number; the request and error
                // handling repeat the isGetNewCode branch.
                if (!getLogSuccess)//无关联订单或关联订单不成功则获取新单号
                {
                    #region 获取京东单号
                    BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest request = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                    request.PreNum = "1";
                    //商户编码
                    request.CustomerCode = merchantCode;
                    errorMessage = string.Empty;
                    BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse response = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request, shopID);
                    if (response != null && response.ResultInfo != null)
                    {
                        List<String> ids = response.ResultInfo.DeliveryIdList;
                        if (ids != null && ids.Count > 0)
                        {
                            foreach (Bill_order bill_Order in orderList)
                            {
                                bill_Order.IsPackage = 0;
                                bill_Order.CN_ShopID = shopID;
                                bill_Order.Logisticsno = ids[0];
                                if (isPrint)
                                {
                                    bill_Order.Islogisticsprinted = 1;
                                }
                                newOrderList.Add(bill_Order);
                            }
                        }
                        else
                        {

                            errorMessage = "获取电子面单号失败，原因：" + response.ResultInfo.Message;
                            Renrafen.CommonUtil.Log.WriteLog("获取电子面单号错误:" + response.ResultInfo.Message);
                        }
                    }
                    else
                    {
                        string failReason = response != null && response.ResultInfo != null ? response.ResultInfo.Message : string.Empty;
                        errorMessage = "获取电子面单号失败，原因：" + failReason;
                        Renrafen.CommonUtil.Log.WriteLog("获取电子面单号错误:" + failReason);
                    }
                    #endregion
                }

            }

            return newOrderList;
        }

        #endregion 京东

        /// <summary>
        /// Builds an OrderParasViewEntity from the order, its shop, its receiver district and its
        /// delivery address; every field defaults to an empty string when its source is missing.
        /// </summary>
        public OrderParasViewEntity GetOrderParas(Bill_order order, int shopID, string ordercodes, bool isFenxiao)
        {
            #region 收货地址
            string province = string.Empty, city = string.Empty, district = string.Empty;
            string sendPhone = string.Empty, receiverPhone = string.Empty;
            string sourceFrom = string.Empty, codes = string.Empty, itemName = string.Empty;
            string cpCode = string.Empty, sellShopName = string.Empty;
            string user_id = string.Empty;

            Sys_shop shopOrigin = null;
            Sys_sysDistrict oDistrict = null;
            Bill_deliveryAddress oDeliveryAddress = null;
            Sys_sysDistrict dDistrict = null;

            if (order != null)
            {
                shopOrigin = ToolServer.ShopData.GetShopById(order.Shopid);
                oDistrict = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);

                oDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);
                //手机号码优先,其次电话号码
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        // The mobile number wins when present; otherwise the trimmed phone is cut
                        // to 19 characters, so a 25-character phone keeps its first 19.
                        if (order.Receiverphone.Trim().Length > 19)
                        {
                            receiverPhone = order.Receiverphone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            receiverPhone = order.Receiverphone.Trim();
                        }
                    }
                }
                else
                {
                    receiverPhone = order.Receivermobile.Trim();
                }



                // Only the product name before the first comma is kept, capped at 30 characters,
                // e.g. "T恤,裤子" gives "T恤".
                if (order.Productname.Trim().Contains(","))
                {
                    itemName = order.Productname.Trim().Substring(0, order.Productname.Trim().IndexOf(','));
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }
                else
                {
                    itemName = order.Productname.Trim();
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }
            }

            if (shopOrigin != null)
            {
                sellShopName = shopOrigin.Name;
            }

            if (oDistrict != null)
            {
                // The hierarchy depth is read from the parent: if the parent's Parentid is 0, the
                // parent is a province and the order's district is a city; otherwise there are
                // three levels and the province comes from the parent's Parent name.
                dDistrict = ToolServer.BaseData.GetDistrictById(oDistrict.Parentid);
                if (dDistrict != null)
                {
                    if (dDistrict.Parentid == 0)
                    {
                        city = oDistrict.District;
                        province = oDistrict.Parent;
                    }
                    else
                    {
                        city = oDistrict.Parent;
                        district = oDistrict.District;
                        province = dDistrict.Parent;
                    }
                }
            }
            else if (order != null)
            {
                // The fallback splits the district text on single spaces: three parts fill
                // province, city and district, two parts fill province and city, and any other
                // count leaves all three empty.
                string[] districtsInfo = order.Receiverdistrict.Split(' ');
                if (districtsInfo.Length == 3)
                {
                    province = districtsInfo[0];
                    city = districtsInfo[1];
                    district = districtsInfo[2];
                }
                else
                {
                    if (districtsInfo.Length == 2)
                    {
                        province = districtsInfo[0];
                        city = districtsInfo[1];
                    }
                }
            }
            // SourceFrom is always "JD", whatever platform the order came from.
            sourceFrom ="JD";
            if (oDeliveryAddress != null)
            {
                // The sender phone uses the same rule as the receiver: mobile first, else the
                // telephone cut to 19 characters.
                if (string.IsNullOrEmpty(oDeliveryAddress.Mobile))
                {
                    if (!string.IsNullOrEmpty(oDeliveryAddress.Telephone))
                    {
                        if (oDeliveryAddress.Telephone.Trim().Length > 19)
                        {
                            sendPhone = oDeliveryAddress.Telephone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            sendPhone = oDeliveryAddress.Telephone.Trim();
                        }
                    }
                }
                else
                {
                    sendPhone = oDeliveryAddress.Mobile.Trim();
                }
            }
            if (!string.IsNullOrEmpty(ordercodes))
            {
                // The comma list is turned into a quoted array text, e.g. "A1,B2" gives
                // ["A1","B2"]; an empty ordercodes leaves codes empty.
                codes = "[";
                string[] ss = ordercodes.Split(',');
                for (int i = 0; i < ss.Length; i++)
                {
                    if (i == ss.Length - 1)
                    {
                        codes = codes + "\"" + ss[i] + "\"";
                    }
                    else
                    {
                        codes = codes + "\"" + ss[i] + "\",";
                    }
                }
                codes += "]";
            }
            cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            // User_id is never assigned above, so it is always an empty string in the returned
            // entity.
            return new OrderParasViewEntity()
            {
                City = city,
                Province = province,
                Area = district,
                SourceFrom = sourceFrom,
                ConsigneePhone = receiverPhone,
                SendPhone = sendPhone,
                Codes = codes,
                ItemName = itemName,
                CpCode = cpCode,
                User_id = user_id,
                SellShopName = sellShopName,
                DeliveryAddress = oDeliveryAddress
            };
            #endregion
        }
        /// <summary>
        /// Sends a waybill for one order to the JD logistics service and returns an empty string on
        /// success, or an error text for the caller to show.
        /// </summary>
        string WaybillSend(Bill_order order, string merchantCode, int jdId, string promieseType)
        {
            int packCount = order.PackageNum;
            string skuNames = string.Empty;

            #region 订单详细信息

            // Order and product rows are reloaded by id, and the request is built from billOrder;
            // the passed-in order only supplies PackageNum.
            OrderAndProductDetailEntity orderProDetail = _orderListService.GetOrderDetailInfoByOrderId(order.Id);//方法中可以用订单的ID查询
            Bill_order billOrder = orderProDetail.billOrder;
            IList<Bill_orderProduct> bill_orderProduct = orderProDetail.billOrderProductList;
            #endregion

            if (!string.IsNullOrEmpty(merchantCode))
            {
                #region WaybillSend
                BeltaRel.Request.Delivery.EtmsWaybillSendRequest request = new BeltaRel.Request.Delivery.EtmsWaybillSendRequest();
                Bill_deliveryAddress SenderAddress = GetDeliveryAddress(billOrder);
                //系统编号
                if (billOrder.Logisticsno.Contains("-"))
                {
                    // Only the part before the first hyphen is sent as DeliveryId, e.g. "X-Y-Z"
                    // gives "X"; a number without a hyphen is sent whole.
                    request.DeliveryId = billOrder.Logisticsno.Substring(0, billOrder.Logisticsno.IndexOf('-'));
                }
                else
                {
                    request.DeliveryId = billOrder.Logisticsno;
                }
                //来源
               
                request.SalePlat = "0030001";
                //商家编码
                request.CustomerCode = merchantCode;
                if (SenderAddress != null)
                {
                    request.SenderName = SenderAddress.Deliveryname;
                    request.SenderTel = SenderAddress.Telephone;
                    request.SenderMobile = SenderAddress.Mobile;
                }
                if (billOrder != null)
                {
                    request.OrderId = billOrder.Ordercode;
                    request.ThrOrderId = billOrder.Ordercode;
                    request.SenderAddress = billOrder.Deliveryaddress;
                    request.ReceiveName = billOrder.Receivername;
                    request.ReceiveAddress = billOrder.Receiverdistrict.Replace(" ", "") + billOrder.Receiverstreetaddress;
                    int packageCount = 0;
                    // The package count is at least 1: a PackageNum of 0 or less sends 1, and 3
                    // sends 3.
                    if (packCount > 1)
                    {
                        packageCount = packCount;
                    }
                    else
                    {
                        packageCount = 1;
                    }
                    request.PackageCount = packageCount;
                    request.ReceiveTel = billOrder.Receiverphone;
                    request.ReceiveMobile = billOrder.Receivermobile;
                    // Type 0 is cash on delivery, per the existing comment, and sends the order's
                    // Payment as the amount to collect; any other type collects nothing.
                    if (billOrder.Payacounttype == 0)//货到付款
                    {
                        request.CollectionValue = 1;
                        request.CollectionMoney = DataConvert.ToDouble(billOrder.Payment);
                    }
                    else
                    {
                        request.CollectionValue = 0;
                        request.CollectionMoney = 0;
                    }
                    request.GoodsCount = billOrder.Nums;
                }
                if (bill_orderProduct != null && bill_orderProduct.Count > 0)
                {
                    foreach (Bill_orderProduct product in bill_orderProduct)
                    {
                        // Product names are joined with commas, and the trailing comma is trimmed
                        // below, e.g. "杯子,盘子," becomes "杯子,盘子".
                        skuNames = skuNames + product.Productname + ",";
                    }
                }
                if (!string.IsNullOrEmpty(skuNames))
                {
                    skuNames = skuNames.Trim(',');
                }
                request.Goods = skuNames;
                // Weight and volume are always sent as 0.
                request.Weight = 0;
                request.Vloumn = 0;
                request.PromiseTimeType = DataConvert.ToInt(promieseType);
                BeltaRel.Response.Delivery.EtmsWaybillSendResponse response = ToolServer.JD.Wuliu.EtmsWaybillSend(request, jdId);
                if (response != null)
                {
                    BeltaRel.Domain.Delivery.OrderInfoJosService.SendResultInfoDTO dto = response.ResultInfo;
                    if (dto != null)
                    {
                        // Success is judged by the message text containing "成功", not by a code;
                        // any other message is returned as the error.
                        if (dto.Message.Contains("成功"))
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return dto.Message;
                        }
                    }
                    else
                    {

                        // With no ResultInfo, the response's ErrMsg becomes the returned error.
                        return response.ErrMsg;
                    }
                }
                else
                {

                    return "发送京东运单失败";
                }
                #endregion
            }
            else
            {
                // An empty merchant code stops the send before any service call.
                return "商家编码不能为空，请先设置好每个店铺对应的商家编码";
            }

        }



        /// <summary>
        /// 获取发货信息
        /// </summary>
        /// <param name="billOrder">订单</param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {

            // This initial object is always replaced by one of the two branches below.
            Bill_deliveryAddress deliveryAddress = new Bill_deliveryAddress();


            Dictionary<int, Bill_deliveryAddress> tradesAdressList = new Dictionary<int, Bill_deliveryAddress>();

            // The full address list is loaded and indexed by Id on every call; Dictionary.Add
            // throws if two entries share an Id.
            foreach (Bill_deliveryAddress item in _manageDeleveryService.GetBillDeliveryAddressesList())
            {
                tradesAdressList.Add(item.Id, item);
            }

            if (billOrder.Deliveryaddressid > 0)
            {
                // For a positive id the indexer throws KeyNotFoundException if that id is absent
                // from the loaded list; an id of 0 or less falls back to the shop's default
                // address.
                deliveryAddress = tradesAdressList[billOrder.Deliveryaddressid];
            }
            else
            {
                deliveryAddress = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
            }
            return deliveryAddress;
        }





        /// <summary>
        /// 双击弹出的预览框（知米达打印方式）
        /// </summary>
        /// <param name="billOrderList">订单</param>
        /// <param name="isUnite">快递单选中，走客户打印</param>
        /// <param name="isView">双击</param>
        /// <param name="isOnlyGet">只获取单号</param>
        /// <param name="printTool">打印工具</param>
        /// <param name="CurrentShipTemplate">快递模板</param>
        /// <param name="Printer">打印机</param>
        public void PrintedDYDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView, bool isOnlyGet, Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolEnum printTool, Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate CurrentShipTemplate,string Printer)
        {

            #region 选择发货店铺

            // The list is replaced by whatever SaveOrder returns, and every later step works on
            // that returned list.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);

            #endregion


            #region 取快递省市信息

            // The reachability check runs unless the user config explicitly holds false, since the
            // default passed is "true".
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true")))
            {
                // The result is positional: [0] failed orders with reasons, [1] default carriers,
                // [2] checked flags, [3] the original list, [4] the success count.
                object[] result = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);

                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string> failBills = result[0] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string>;
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, Top.Api.Domain.LogisticsPartner> defaultCpList = result[1] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, Top.Api.Domain.LogisticsPartner>;
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool> isCpChecked = result[2] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool>;
                IList<Bill_order> oldOrderList = result[3] as IList<Bill_order>;
                int successCount = DataConvert.ToInt(result[4]);

                // The maps keyed by the converted order type are mapped back to Bill_order keys,
                // and the second and third conversions also receive failBillsNew.
                Dictionary<Bill_order, string> failBillsNew = ConvertDic(failBills);
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> defaultCpListNew = ConvertDic(failBillsNew, defaultCpList);
                Dictionary<Bill_order, bool> isCpCheckedNew = ConvertDic(failBillsNew, isCpChecked);


                #region 显示失败的订单

                // The dialog is shown only when successCount is above 0; otherwise the list
                // continues unchanged to the recheck below.
                if (successCount > 0)
                {

                    ProvincesOrderListView.showView(isCpCheckedNew, defaultCpListNew, failBillsNew, true);
                    // PRINTALL keeps every order, PRINTRIGHT removes the orders listed in
                    // ReturnDic by matching Id, and any other value cancels printing.
                    switch (ProvincesOrderListView.ReturnValue)
                    {
                        case "PRINTALL"://打印所有订单

                            break;
                        case "PRINTRIGHT"://打印修改快递公司的订单

                            foreach (Bill_order order in ProvincesOrderListView.ReturnDic.Keys)
                            {
                                foreach (Bill_order removeOrder in billOrderList)
                                {
                                    if (removeOrder.Id == order.Id)
                                    {
                                        // The break is required because removing from
                                        // billOrderList while enumerating it would make the next
                                        // MoveNext throw InvalidOperationException.
                                        billOrderList.Remove(removeOrder);
                                        break;
                                    }
                                }
                            }

                            break;
                        default:
                            return;
                    }
                }

                #endregion


                //重新验证
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    // If filtering left no orders, a message is shown and nothing is printed.
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！"); billOrderList = oldOrderList;
                    return;
                }

            }
            #endregion


            #region  取发货人／收货人信息

            // SaveLogisticCompany runs behind a progress bar; its result is positional, with [0]
            // the orders grouped by a string key and [1] a message.
            object[] paras = ExcuteUseProgessBar.Excute("处理订单信息", SaveLogisticCompany, billOrderList, isUnite, true) as object[];
            Dictionary<string, IList<Bill_order>> listDic = paras[0] as Dictionary<string, IList<Bill_order>>;
            string message = DataConvert.ToString(paras[1]);


            #region 打印
            // In preview mode only the first group the dictionary enumerates is kept, so a preview
            // prints a single group.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> temp = new Dictionary<string, IList<Bill_order>>();
                foreach (string key in listDic.Keys)
                {

                    temp.Add(key, listDic[key]);
                    break;
                }
                listDic = temp;
            }

            #region 单据转换
            Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> newListDic = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
            foreach (string key in listDic.Keys)
            {

                // Each order is converted into a new object via GetConvertOrder, and groups that
                // end up empty are not added to newListDic.
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> list = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();//不能修改原始值
                foreach (Bill_order data in listDic[key])
                {
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders newdata = GetConvertOrder(data);
                    list.Add(newdata);
                }
                if (list.Count > 0)
                {
                    newListDic.Add(key, list);
                } 
            }
            #endregion

            // unitePrinted is simply the negation of isUnite.
            bool unitePrinted = false;
            if (!isUnite)
            {
                unitePrinted = true;
            }


            // An empty map is passed, so no SKU or stock counts reach the print call.
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> skuNumAndstoreNumList = new Dictionary<string, Dictionary<int, Dictionary<string, int>>>();

            // The label type and print tool are fixed values here, offsets come from the ship
            // template, isOnlyGet is passed through, and !isView is passed as the flag after it.
            NewDYDDWaybillAndPrintPresenter.DYDDWaybillPrint(newListDic,jalrero.DYDDOrderPrint.Common.SysHelper.CurrSysId,Jalrero.OrderCommon.Common.DbEntity.Enum.DZMDEnum.知米达225热敏电子面单,Jalrero.OrderCommon.Common.DbEntity.Enum.PrintToolEnum.知米达打印, CurrentShipTemplate, Printer, Convert.ToInt32(CurrentShipTemplate.LeftOffSet), Convert.ToInt32(CurrentShipTemplate.TopOffSet), isOnlyGet, !isView, unitePrinted, false, skuNumAndstoreNumList);


            #endregion


            #endregion

        }
    }
}
