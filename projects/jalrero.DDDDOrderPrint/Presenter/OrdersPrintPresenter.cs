/*
 * Runs electronic waybill work for print orders: a JD delivery-range check that fills routing
 * fields on each order, a per-shop operation log, and the Pdd flows for printing, discarding,
 * cancelling, re-fetching and checking waybills. Printing saves orders and groups them by key
 * through progress-bar runners, converts each group to Bill_orders, and prints them. Results are
 * then copied back onto the source orders by order code, and those results decide which orders are
 * rolled back and which are sent to the print views. Discard and cancel dedupe orders by waybill
 * number and clear every order that shares a released number. Several steps read or write user
 * config under "AppConfig".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DDDDOrderPrint.IService;
using System.Windows.Forms;
using jalrero.DDDDOrderPrint.IView;
using jalrero.DDDDOrderPrint.View;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.SdKdata;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using BeltaRel.request.delivery;
using BeltaRel.Response.Address;
using BeltaRel.response.delivery;

using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.Common;

namespace jalrero.DDDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IPresenter.IOrdersPrintPresenter
    {
        #region 电子面单下单操作

        #region 京东

        #region 验证京东获取面单信息
        /// <summary>
        /// Takes a positional argument array (request, orders, failure dictionary, send type,
        /// promise time type) and always returns true. Failures are reported only by adding entries
        /// to the dictionary in parms[2]. Accepted orders get routing fields written onto them.
        /// </summary>
        private object CheckJD(params object[] parms)
        {
            // Only the exact string "true" counts as set. When it is set, out-of-range responses
            // are not added to the failure list.
            string isJDSuperZone = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "JDSuperZoneOrder", "JDSuperZoneOrderSetValue", "");

            // Each argument is cast with 'as', so a wrong type in any slot becomes null and fails
            // later with a NullReferenceException rather than here.
            IList<Bill_order> _billOrderList = parms[1] as IList<Bill_order>;
            EtmsRangeCheckRequest etmsRangeCheckRequest = parms[0] as EtmsRangeCheckRequest;
            Dictionary<Bill_order, string> failOrderList = parms[2] as Dictionary<Bill_order, string>;
            string sendType = parms[3] as string;
            string promiseTimeType = parms[4] as string;

            string senderProvince = string.Empty;
            string senderCity = string.Empty;
            string senderArea = string.Empty;

            foreach (Bill_order order in _billOrderList)
            {
                // The sender strings are reset as well, so an order with no delivery address
                // record searches with empty names and matches nothing.
                senderProvince = string.Empty;
                senderCity = string.Empty;
                senderArea = string.Empty;
                etmsRangeCheckRequest.SenderProvinceId = null;
                etmsRangeCheckRequest.SenderCityId = null;

                // Looks up the sender address by the order's Deliveryaddressid. A null result
                // leaves province, city and district empty.
                Bill_deliveryAddress tempAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);
                if (tempAddress != null)
                {
                    senderProvince = string.IsNullOrEmpty(tempAddress.Province) ? string.Empty : tempAddress.Province.Trim();
                    senderCity = string.IsNullOrEmpty(tempAddress.City) ? string.Empty : tempAddress.City.Trim();
                    if (senderCity == "湘西土家族苗族自治州")//接口没找到该编码，手动赋值
                    {
                        senderCity = "湘西州";
                    }

                    senderArea = string.IsNullOrEmpty(tempAddress.District) ? string.Empty : tempAddress.District.Trim();
                }

                //读取京东接口所有地区
                var provinceData = GetProvinceData();
                if (provinceData != null && provinceData.Length > 0)
                {
                    foreach (var address in provinceData)
                    {
                        // Province matching is by containment and the first hit wins. A stored
                        // name with an extra suffix still matches the shorter name returned by the
                        // area list.
                        if (senderProvince.Contains(address.Name))
                        {
                            // Province and city ids are set on the shared request and cleared
                            // for each order. If an order finds no match, its ids stay empty.
                            etmsRangeCheckRequest.SenderProvinceId = address.Id.ToString();
                            break;
                        }
                    }
                }

                // The city list is requested under the province id just chosen. If no province
                // matched, the id is null and the converted value decides what comes back.
                var cityData = GetCityData(DataConvert.ToLong(etmsRangeCheckRequest.SenderProvinceId));
                if (cityData != null && cityData.Length > 0)
                {
                    foreach (var address in cityData)
                    {
                        // Unlike the province step, city names must match exactly after trimming.
                        if (address.Name == senderCity)
                        {
                            etmsRangeCheckRequest.SenderCityId = address.Id.ToString();
                            break;
                        }
                    }
                }

                // Fallback when no city matched: the district name is compared against the same
                // city-level list. A district that the list holds at city level therefore still
                // supplies SenderCityId.
                if (string.IsNullOrEmpty(etmsRangeCheckRequest.SenderCityId) && cityData != null)
                {
                    foreach (var address in cityData)
                    {
                        if (address.Name == senderArea)
                        {
                            etmsRangeCheckRequest.SenderCityId = address.Id.ToString();
                            break;
                        }
                    }
                }

                // These fields are overwritten on the shared request for every order. Nothing from
                // a previous order survives except what the reset above already clears.
                etmsRangeCheckRequest.OrderId = order.Ordercode;
                etmsRangeCheckRequest.PromiseTimeType = promiseTimeType;
                // Spaces are removed only from the district part. For example, "A B C" plus "Road
                // 1" gives "ABCRoad 1". A null Receiverdistrict throws here.
                etmsRangeCheckRequest.ReceiveAddress = order.Receiverdistrict.Replace(" ", "") + order.Receiverstreetaddress;
                // sendType arrives as a string and is converted to int for the range-check call.
                var result = ToolServer.JD.Wuliu.EtmsRangeCheck(etmsRangeCheckRequest, DataConvert.ToInt(sendType));
                if (result != null)
                {
                    if (result.ResultInfo != null)
                    {
                        // Only result codes "200" and "150" go to the failure handling. Any other
                        // code takes the else branch and copies routing data onto the order.
                        if (result.ResultInfo.Rcode == "200" || result.ResultInfo.Rcode == "150")
                        {
                            var errMsg = result.ResultInfo.Rmessage;
                            if (result.ResultInfo.Rcode == "150")
                            {
                                // For code 150 the service message is replaced with a fixed
                                // notice. The notice asks the user to retry the same order later
                                // without changing the order number.
                                errMsg = "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）";
                            }
                            // An out-of-range message is recorded as a failure unless the config
                            // value is "true". In that case the order is neither failed nor
                            // updated.
                            if (errMsg.Contains("订单超区"))
                            {
                                if (isJDSuperZone != "true")
                                {
                                    // Dictionary.Add throws ArgumentException on a repeated key.
                                    // If the same Bill_order instance appears twice in the list
                                    // and fails twice, the call aborts.
                                    failOrderList.Add(order, errMsg);
                                }
                            }
                            else
                            {
                                failOrderList.Add(order, errMsg);
                            }
                        }
                        else
                        {
                            // Copies sort centers, site, road and transport type onto the order.
                            // Each cross code and trolley code pair is joined with "-", for
                            // example "12" and "3" give "12-3".
                            order.StartStation = result.ResultInfo.SourcetSortCenterName;
                            order.EndStation = result.ResultInfo.TargetSortCenterName;
                            order.ShortAddress = result.ResultInfo.SiteName;
                            order.Road = result.ResultInfo.Road;
                            order.originalCrossCodeAndTabletrolleyCode = result.ResultInfo.OriginalCrossCode + "-" + result.ResultInfo.OriginalTabletrolleyCode;
                            order.destinationCrossCodeAndTabletrolleyCode = result.ResultInfo.DestinationCrossCode + "-" + result.ResultInfo.DestinationTabletrolleyCode;
                            order.JDPromiseType = result.ResultInfo.PromiseTimeType;
                            order.SiteName = result.ResultInfo.SiteName;
                            order.JDTransType = result.ResultInfo.TransType;
                        }
                    }
                    else
                    {
                        // A response without ResultInfo, like a null response below, is only
                        // logged. The order is neither added to the failure list nor updated.
                        Renrafen.CommonUtil.Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                    }
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                }
            }

            return true;
        }

        /// <summary>
        /// 获取地区
        /// </summary>
        /// <returns></returns>
        private AreaListBeanVO[] GetProvinceData()
        {
            // Returns null when the response is null. ProvinceAreas itself may be null or empty,
            // which is why the caller checks both.
            AreaListBeanVO[] provinceData = null;

            BeltaRel.Request.Address.AreaProvinceGetRequest areaProvinceGetRequest = new BeltaRel.Request.Address.AreaProvinceGetRequest();
            BeltaRel.Response.Address.AreaProvinceGetResponse result = ToolServer.JD.Wuliu.AreaProvinceGet(areaProvinceGetRequest);
            if (result != null)
            {
                provinceData = result.ProvinceAreas;
            }
            return provinceData;
        }

        /// <summary>
        /// 获取城市
        /// </summary>
        /// <param name="parentID">省份ID</param>
        /// <returns></returns>
        private AreaListBeanVO[] GetCityData(long parentID)
        {
            // Returns the city-level areas under parentID, or null when no response comes back.
            AreaListBeanVO[] cityData = null;
            BeltaRel.Request.Address.AreaCityGetRequest areaCityGetRequest = new BeltaRel.Request.Address.AreaCityGetRequest();
            areaCityGetRequest.ParentId = parentID;
            BeltaRel.Response.Address.AreaCityGetResponse result = ToolServer.JD.Wuliu.AreaCityGet(areaCityGetRequest);
            if (result != null)
            {
                cityData = result.CityAreas;
            }
            return cityData;
        }

        /// <summary>
        /// 获取区县
        /// </summary>
        /// <param name="parentID">城市ID</param>
        /// <returns></returns>
        private AreaListBeanVO[] GetAreaData(long parentID)
        {
            // Same pattern as GetCityData one level down: the county areas under a city id, or
            // null.
            AreaListBeanVO[] cityData = null;
            BeltaRel.Request.Address.AreaCountyGetRequest areaCountyGetRequest = new BeltaRel.Request.Address.AreaCountyGetRequest();
            areaCountyGetRequest.ParentId = parentID;
            BeltaRel.Response.Address.AreaCountyGetResponse result = ToolServer.JD.Wuliu.AreaCountyGet(areaCountyGetRequest);
            if (result != null)
            {
                cityData = result.CountyAreas;
            }
            return cityData;
        }

        #endregion

        #region 记录日志
        /// <summary>
        /// Merges orders from every group key into one bucket per Shopid and writes one log row per
        /// shop. Orders from different logistics groups of the same shop end up in a single row.
        /// </summary>
        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            //写日志
            Dictionary<int, IList<Bill_order>> tradeDic = new Dictionary<int, IList<Bill_order>>();
            foreach (var key in trades.Keys)
            {
                if (trades[key] != null && trades[key].Count > 0)
                {
                    foreach (var order in trades[key])
                    {
                        if (tradeDic.ContainsKey(order.Shopid))
                        {
                            tradeDic[order.Shopid].Add(order);
                        }
                        else
                        {
                            tradeDic.Add(order.Shopid, new List<Bill_order> { order });
                        }
                    }
                }
            }

            foreach (var cypher in tradeDic.Keys)
            {
                if (tradeDic[cypher] != null && tradeDic[cypher].Count > 0)
                {
                    Sys_sysLog data = new Sys_sysLog();
                    // The shop is looked up from the first order of the bucket, since every order
                    // in it shares that Shopid. A null shop throws on the next line.
                    Sys_shop tempShop = ToolServer.ShopData.GetShopById(tradeDic[cypher][0].Shopid);
                    data.Userid = tempShop.Username;
                    data.Url = url;
                    data.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string tradeIds = string.Empty;
                    foreach (Bill_order order in tradeDic[cypher])
                    {
                        // Order codes are joined with commas and the trailing comma is trimmed, so
                        // "A,B," becomes "A,B".
                        tradeIds += order.Ordercode + ",";
                    }
                    data.Tradeids = tradeIds.Trim(',');
                    data.Method = "order";
                    data.TouchFiles = "";
                    data.ShopId = tempShop.Id;
                    data.Ati = "jd";
                    ToolServer.ShopData.AddNewLog(data);
                }
            }
        }
        #endregion

        #endregion

        #region 拼多多

        /// <summary>
        /// 物流单打印
        /// </summary>
        public void PddWaybillPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId, bool isPddNot)
        {
            // An empty list returns before anything is saved, printed or counted. A null list
            // throws here.
            if (_billOrderList.Count <= 0)
            {
                return;
            }

            // Orders are saved under a progress bar and replaced by what SaveOrder returns. If it
            // returns another type, the 'as' cast yields null.
            _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", new ExcuteDelegate(SaveOrder), new object[] { _billOrderList }) as IList<Bill_order>;

            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>>();

            #region 获取物流单号与物流公司归类
            // AutoSaveLogisticCompany groups the saved orders under string keys, with isUnite
            // passed through. Every later step iterates these groups.
            trades = ExcuteUseProgessBar.Excute("获取打印编号", new ExcuteDelegate(AutoSaveLogisticCompany), new object[] { _billOrderList, isUnite }) as Dictionary<string, IList<Bill_order>>;

            // In preview mode only the first group enumerated is kept, so a preview covers a
            // single group.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> newTrades = new Dictionary<string, IList<Bill_order>>();
                foreach (var key in trades.Keys)
                {
                    newTrades.Add(key, trades[key]);
                    break;
                }
                trades = newTrades;
            }
            #endregion

            #region 获取物流单
            IList<Bill_orders> billOrders;
            Dictionary<string, IList<Bill_orders>> billOrdersResult = new Dictionary<string, IList<Bill_orders>>();
            foreach (var key in trades.Keys)
            {
                billOrders = new List<Bill_orders>();
                IList<Bill_order> tempOrderList = trades[key];
                foreach (var tempOrder in tempOrderList)
                {
                    // The CaiNiao flag is set on each source order before conversion, and the
                    // converted Bill_orders is collected per key.
                    tempOrder.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders tempBillOrder = GetConvertOrder(tempOrder);
                    billOrders.Add(tempBillOrder);
                }
                // Groups that produced no converted orders are left out. billOrdersResult can
                // therefore have fewer keys than trades.
                if (billOrders.Count > 0)
                {
                    billOrdersResult.Add(key, billOrders);
                }
            }

            // The converted groups are printed. The code below then reads waybill numbers and
            // errors back from the same Bill_orders lists.
            PddWaybillCodeGetPresenter.PddCJDDWaybillPrint(billOrdersResult, false, sysId, false, null);

            #region 生产厂家打印超过6次提示。电子面单存储6个打印时间
            // Keeps a comma-separated history of print times in user config. Once it holds six or
            // more entries, the oldest is dropped and the new time appended. For example,
            // "t1,...,t6" becomes "t2,...,t6,now".
            var time = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            var times = time.Split(',');
            // times.Length counts entries, not characters, so the second test only passes with 181
            // or more entries. With an empty setting, Split gives one empty entry and the else
            // branch stores ",now".
            if (times.Length > 5 || (times.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                var first = true;
                time = "";
                foreach (var t in times)
                {
                    if (first) { first = false; continue; }//踢掉第一个时间
                    time = time + t + ",";
                }
                time = time + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                time = time + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            time = time.Trim();
            // If the string still reaches 200 characters, everything before the first comma is
            // removed. The leading comma that Substring keeps is then trimmed.
            if (time.Length >= 200)
            {
                time = time.Substring(time.IndexOf(',')).Trim(new char[] { ',' });
            }
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", time);
            #endregion

            #region 获取物流单结果返回
            // Results are matched to source orders only within the same key and by Ordercode. The
            // break stops scanning once that key is found.
            foreach (var cypher in trades.Keys)
            {
                foreach (var cypher1 in billOrdersResult.Keys)
                {
                    if (cypher1 == cypher)
                    {
                        var result = billOrdersResult[cypher1];//返回结果
                        var temp = trades[cypher];//原始订单
                        foreach (var rorder in result)
                        {
                            foreach (var torder in temp)
                            {
                                // If two orders in a group share an order code, each receives the
                                // values of every matching result in turn, so the last match wins.
                                if (torder.Ordercode == rorder.Ordercode)
                                {
                                    torder.Logisticsno = rorder.Logisticsno;
                                    torder.ShortAddress = rorder.ShortAddress;
                                    torder.SellShopName = rorder.SellShopName;
                                    torder.PackageCenterCode=rorder.PackageCenterCode;
                                    torder.PackageCenterName=rorder.PackageCenterName;
                                    torder.IsPackage =rorder.IsPackage;
                                    torder.ShippingBranchName=rorder.ShippingBranchName;
                                    torder.ShippingBranchCode=rorder.ShippingBranchCode;
                                    torder.MonthAccount=rorder.MonthAccount;
                                    torder.CardNumber=rorder.CardNumber;

                                    torder.PrintBatchTime = rorder.PrintBatchTime;
                                    torder.PrintPageIndex = rorder.PrintPageIndex;

                                    torder.Buyernick = rorder.Buyernick;
                                    torder.Buyermessage = rorder.Buyermessage;
                                    torder.Orderremark = rorder.Orderremark;
                                    torder.RouteCode = rorder.RouteCode;
                                    // ErrorMsg is copied last and drives the success and failure
                                    // split below.
                                    torder.ErrorMsg = rorder.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }

            #region 获取单号失败同时存在多条记录

            // Error messages are concatenated with a full-width semicolon after each. Orders
            // without an error are counted as successes.
            var isAllGet = string.Empty;
            int successCount = 0;
            foreach (var cypher in trades.Keys)
            {
                var temp = trades[cypher];//原始订单
                if (temp.Count > 0)
                {
                    foreach (var torder in temp)
                    {
                        if (!string.IsNullOrEmpty(torder.ErrorMsg))
                        {
                            isAllGet = isAllGet + torder.ErrorMsg + "；";
                            // A failed order with no waybill number has its company name and id
                            // cleared before saving, so it no longer looks assigned to a carrier.
                            if (string.IsNullOrEmpty(torder.Logisticsno))
                            {
                                torder.Logisticscompany = "";
                                torder.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(torder);
                            }
                            else
                            {
                                #region 增加单号分裂打印失败后订单状态回滚
                                // A failed order that has a number is rolled back from PPCod.
                                // PPCod is read only when it splits into exactly four parts:
                                // company, company id, template name and template id. For example,
                                // "A;5;T;9" restores "A", 5, "T", 9. Any other shape is saved
                                // unchanged.
                                if (!string.IsNullOrEmpty(torder.PPCod) && torder.PPCod.Contains(";"))
                                {
                                    var datas = torder.PPCod.Split(';');
                                    if (datas.Length == 4)
                                    {
                                        torder.Logisticscompany = datas[0];
                                        torder.Logisticscompanyid = DataConvert.ToInt(datas[1]);
                                        torder.Logisticsprinttmpname = datas[2];
                                        torder.Logisticsprinttmpid = DataConvert.ToInt(datas[3]);
                                    }
                                }
                                #endregion

                                _orderListService.SaveOrderDetail(torder);
                            }
                        }
                        else
                        {
                            successCount++;
                            #region 单号拆分打印判断

                            //判断该订单在该物流单号下是否是单打印
                            var splitRecord = _orderListService.GetSplitRecord(torder.Ordercode, torder.Logisticsno, "PDD");
                            if (splitRecord == null)
                            {
                                splitRecord = new Bill_SplitRecord();
                                splitRecord.OrderCode = torder.Ordercode;
                                splitRecord.WaybillCode = torder.Logisticsno;
                                splitRecord.PrintType = "PDD";
                                splitRecord.IsSinglePrinted = 1;
                                splitRecord.CreateTime = DateTime.Now;
                                _orderListService.InsertOrUpdate(splitRecord);
                            }

                            #endregion
                        }
                    }
                }
            }

            // Failures are shown in a modal dialog first. Printing for the successful orders
            // continues after the dialog closes.
            if (!string.IsNullOrEmpty(isAllGet))
            {
                isAllGet = isAllGet.Trim(',');
                var tips = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + isAllGet;
                ShowLogisticsNoRecordView.Start(tips);
                ShowLogisticsNoRecordView.ShowDialog();
            }
            // With no successful order, no print view is touched. The print count below still
            // runs.
            if (successCount > 0)
            {
                #endregion

                #endregion

                #endregion

                // Single mode prints or previews through the single-print service, which reports
                // problems through the ref string. Messages containing the order-number label go
                // to the record dialog, and others go to the view's message box.
                if (isSingle)
                {
                    string result = string.Empty;
                    if (isView)
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(trades);
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(trades);
                        }
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(trades, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrdersResult, ref result);
                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(trades, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrdersResult, ref result);
                    }
                    if (!string.IsNullOrEmpty(result))
                    {
                        if (result.Contains("订单编号"))
                        {
                            ShowLogisticsNoRecordView.Start(result);
                            ShowLogisticsNoRecordView.ShowDialog();
                        }
                        else
                        {
                            LogisticsSinglePrintView.ShowMsg(result);
                        }
                    }
                    // Runs on the whole saved list, including orders that failed.
                    UpLogisticsNosFunction(_billOrderList);
                }
                else
                {
                    // Batch mode: a preview refreshes the settings view, while a real print closes
                    // it and hands the groups to the batch print view.
                    if (isView)
                    {
                        LogisticsPrintSetView.RefDataGrid(trades);
                    }
                    else
                    {
                        LogisticsPrintSetView.Close();
                        LogisticsPluralityPrintView.RefDataGrid(trades);
                    }
                }
            }

            // Counts every saved order, not only the successful ones.
            UploadPrintedNums(_billOrderList.Count, true);
        }

        /// <summary>
        /// Releases each distinct waybill number and clears all orders that carry it. Returns the
        /// joined error texts, and an empty string means every discard succeeded.
        /// </summary>
        public string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            IList<Bill_order> _billOrder = new List<Bill_order>();
            // Keeps the first order for each waybill number. For example, numbers A, A, B keep two
            // orders. Orders with an empty number all collapse into one.
            foreach (var candidateOrder in _billOrderList)
            {
                var isNewWaybill = false;
                if (_billOrder.Count > 0)
                {
                    foreach (var keptOrder in _billOrder)
                    {
                        if (keptOrder.Logisticsno == candidateOrder.Logisticsno)
                        {
                            isNewWaybill = false;
                            break;
                        }
                        isNewWaybill = true;
                    }
                }
                else
                {
                    isNewWaybill = true;
                }
                if (isNewWaybill)
                {
                    _billOrder.Add(candidateOrder);
                }
            }
            string tips = string.Empty;
            IList<Bill_order> lists;


            #region 获取归类物流单号

            tips = string.Empty;
            IList<Bill_order> newlists = new List<Bill_order>();

            foreach (var temporder in _billOrder)
            {
                // Every order sharing the waybill number is loaded, so one discard clears all
                // orders printed on that waybill.
                lists = _orderListService.GetOrderByLogisticNo(temporder.Logisticsno);
                var shopid = 0;
                // The shop used for the discard is chosen in order: PrintedShopId, then the
                // PddChoiceShopid config value, then the order's own Shopid. A zero at each step
                // falls through to the next.
                if (temporder.PrintedShopId != 0)
                {
                    shopid = temporder.PrintedShopId;
                }
                else//(之前打印的订单都填充该值)容错:订单未存储物流单号对应的打印电子面单的店铺时,取订单归属的店铺id
                {
                    shopid = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", ""));
                    if (shopid == 0)
                    {
                        shopid = temporder.Shopid;
                    }
                }

                string temp = string.Empty;

                // The non-Pdd path passes only the number and company id. The Pdd path also passes
                // both shop ids.
                if (isPddNot)
                {
                    temp = PddWaybillCodeGetPresenter.NotPddWaybillDiscard(temporder.Logisticsno, temporder.Logisticscompanyid);
                }
                else
                {
                    temp = PddWaybillCodeGetPresenter.PddWaybillDiscard(temporder.Logisticsno, shopid, temporder.Logisticscompanyid, temporder.Shopid);
                }
                // An empty return means the discard succeeded. Otherwise the text is appended to
                // tips with ";" and the orders are left unchanged.
                if (string.IsNullOrEmpty(temp))
                {
                    foreach (var order in lists)
                    {
                        var logisticsno = order.Logisticsno;
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;//拼多多子母面单重新弃单后包裹数量清零
                        order.Deliveryprintno = "";
                        newlists.Add(order);

                        #region 物流编号记录处理

                        var numcode = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                        if (numcode != null)
                        {
                            var val = string.Empty;
                            // Removes the released number from the order's stored number list,
                            // then rebuilds the list without empty entries. For example, "A,B,C"
                            // minus B becomes "A,,C", which becomes "A,C". A single remaining
                            // number skips the rebuild.
                            numcode.LogisticsNo = numcode.LogisticsNo.Replace(logisticsno, "");//节点先行工作
                            if (numcode.LogisticsNo.Contains(","))//防止不被删除掉
                            {
                                var arrays = numcode.LogisticsNo.Split(',');
                                foreach (var waybillNo in arrays)
                                {
                                    if (!string.IsNullOrEmpty(waybillNo))
                                    {
                                        val = val + waybillNo + ",";
                                    }
                                }
                                numcode.LogisticsNo = val.Trim(',');
                            }
                            numcode.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(numcode);
                        }
                        #endregion
                    }
                    // newlists grows across all waybills in this call, so each successful discard
                    // passes every order cleared so far. updatedOrderList ends as the full
                    // accumulated list.
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(newlists);
                    updatedOrderList = newlists;

                    // One count record is saved per released waybill, keyed by the kept order's
                    // code, number and company.
                    SaveWaybillCountRecord(temporder.Ordercode, temporder.Logisticsno, temporder.Logisticscompanyid, temporder.Logisticscompany, 57, "拼多多电子面单接口", 2);

                }
                else
                {
                    tips = tips + temp + ";";
                }
            }

            return tips;
            #endregion
        }

        /// <summary>
        /// 更新物流单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <param name="isPddNot"></param>
        public string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            // Requests a new waybill for each distinct waybill number among the orders. Successful
            // orders are appended to the caller's updatedOrderList, which must not be null. Errors
            // are returned joined with full-width semicolons.
            string errMsg = string.Empty;
            IList<Bill_order> _billOrder = new List<Bill_order>();
            foreach (var candidateOrder in _billOrderList)
            {
                var isNewWaybill = false;
                if (_billOrder.Count > 0)
                {
                    foreach (var keptOrder in _billOrder)
                    {
                        if (keptOrder.Logisticsno == candidateOrder.Logisticsno)
                        {
                            isNewWaybill = false;
                            break;
                        }
                        isNewWaybill = true;
                    }
                }
                else
                {
                    isNewWaybill = true;
                }
                if (isNewWaybill)
                {
                    _billOrder.Add(candidateOrder);
                }
            }

            #region 获取电子面单
            Bill_orders order;
            Bill_orders orderResult;
            foreach (var temporder in _billOrder)
            {
                order = GetConvertOrder(temporder);
                orderResult = null;
                // Each distinct order is converted and sent to either the non-Pdd or the Pdd
                // new-waybill call, both with the same numeric argument.
                if (isPddNot)
                {
                    orderResult = PddWaybillCodeGetPresenter.NotPddNewWaybillGet(order, 26);
                }
                else
                {
                    orderResult = PddWaybillCodeGetPresenter.PddNewWaybillGet(order, 26);
                }

                if (!string.IsNullOrEmpty(orderResult.ErrorMsg))
                {
                    errMsg = errMsg + orderResult.ErrorMsg + "；";
                }
                else
                {
                    //获取追加的电子面单重新打印
                    GetBill(temporder, orderResult, 0);//CIndex
                    var newlists = new List<Bill_order>();
                    newlists.Add(temporder);
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(newlists);
                    updatedOrderList.Add(temporder);
                    // Runs after each success on the whole list built so far, so earlier orders
                    // are passed again on later iterations.
                    UpLogisticsNosFunction(updatedOrderList);
                }
            }

            return errMsg;
            #endregion
        }

        /// <summary>
        /// 获取拼多多电子面单号检查
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnit"></param>
        public bool PddWaybillCheck(IList<Bill_order> _billOrderList, bool isUnit)
        {
            // Returns false for an empty list. Otherwise it saves and groups the orders, then
            // checks whether the service is activated.
            if (_billOrderList.Count <= 0)
            {
                return false;
            }

            int logisticsCompanyId = 0;
            int shopId = 0;
            bool paySuccess = false;
            var errMsg = string.Empty;
            _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", new ExcuteDelegate(SaveOrder), new object[] { _billOrderList }) as IList<Bill_order>;

            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>>();

            trades = ExcuteUseProgessBar.Excute("获取打印编号", new ExcuteDelegate(AutoSaveLogisticCompany), new object[] { _billOrderList, isUnit }) as Dictionary<string, IList<Bill_order>>;

            // Each pass overwrites the values, so only the first order of the last group
            // enumerated supplies the company and shop ids. An empty group would throw on the
            // index.
            foreach (var key in trades.Keys)
            {
                logisticsCompanyId = trades[key][0].Logisticscompanyid;
                shopId = trades[key][0].PrintedShopId;
            }
            // The check reports problems only through errMsg.
            PddWaybillCodeGetPresenter.PddWaybillPrintCheck(logisticsCompanyId, shopId, ref errMsg, null);
            // Only an error mentioning that the service is not activated returns false. No error,
            // or any other error, returns true.
            if (string.IsNullOrEmpty(errMsg))
            {
                paySuccess = true;
            }
            else if (errMsg.Contains("未开通"))
            {
                paySuccess = false;
            }
            else
            {
                paySuccess = true;
            }
            return paySuccess;
        }


        #endregion

        /// <summary>
        ///查看非拼多多快递设置
        /// </summary>
        public void ShowNotPddSetView()
        {
            // Hands off to OrderPrintByCaiNiaoPresenter to open the non-Pdd settings view.
            this.OrderPrintByCaiNiaoPresenter.showNotPddSetView();
        }
        #region 菜J代打
        /// <summary>
        /// 厂家代打电子面单物流单取消
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        public string PddCJDDWaybillCancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Same flow as PddWaybillDisCard, but each distinct number goes through the
            // manufacturer-print cancel call. There is no shop fallback: the order's own Shopid is
            // always used.
            IList<Bill_order> _billOrder = new List<Bill_order>();
            foreach (var candidateOrder in _billOrderList)
            {
                var isNewWaybill = false;
                if (_billOrder.Count > 0)
                {
                    foreach (var keptOrder in _billOrder)
                    {
                        if (keptOrder.Logisticsno == candidateOrder.Logisticsno)
                        {
                            isNewWaybill = false;
                            break;
                        }
                        isNewWaybill = true;
                    }
                }
                else
                {
                    isNewWaybill = true;
                }
                if (isNewWaybill)
                {
                    _billOrder.Add(candidateOrder);
                }
            }
            string tips = string.Empty;
            IList<Bill_order> lists;


            #region 获取归类物流单号

            tips = string.Empty;
            IList<Bill_order> newlists = new List<Bill_order>();

            foreach (var temporder in _billOrder)
            {
                lists = _orderListService.GetOrderByLogisticNo(temporder.Logisticsno);

                string temp = string.Empty;

                // The cancel call takes Buyercustom1, the order code, waybill number, company id
                // and shop id. An empty return means success.
                temp = PddWaybillCodeGetPresenter.PddCJDDWaybillCancel(temporder.Buyercustom1, temporder.Ordercode, temporder.Logisticsno, temporder.Logisticscompanyid, temporder.Shopid);

                if (string.IsNullOrEmpty(temp))
                {
                    foreach (var order in lists)
                    {
                        // Each order on the cancelled waybill loses its number, company, package
                        // count and delivery print number. The number is also removed from its
                        // stored number list, as in the discard path.
                        var logisticsno = order.Logisticsno;
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;//拼多多子母面单重新弃单后包裹数量清零
                        order.Deliveryprintno = "";
                        newlists.Add(order);

                        #region 物流编号记录处理

                        var numcode = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                        if (numcode != null)
                        {
                            var val = string.Empty;
                            numcode.LogisticsNo = numcode.LogisticsNo.Replace(logisticsno, "");//节点先行工作
                            if (numcode.LogisticsNo.Contains(","))//防止不被删除掉
                            {
                                var arrays = numcode.LogisticsNo.Split(',');
                                foreach (var waybillNo in arrays)
                                {
                                    if (!string.IsNullOrEmpty(waybillNo))
                                    {
                                        val = val + waybillNo + ",";
                                    }
                                }
                                numcode.LogisticsNo = val.Trim(',');
                            }
                            numcode.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(numcode);
                        }
                        #endregion
                    }
                    // As in the discard path, newlists accumulates across waybills, so
                    // updatedOrderList ends holding every order cleared in this call.
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(newlists);
                    updatedOrderList = newlists;

                    // The count record matches the discard path except for the source label.
                    SaveWaybillCountRecord(temporder.Ordercode, temporder.Logisticsno, temporder.Logisticscompanyid, temporder.Logisticscompany, 57, "厂家代打电子面单接口", 2);

                }
                else
                {
                    tips = tips + temp + ";";
                }
            }

            // An empty result means every cancel succeeded. Otherwise it holds each error followed
            // by ";".
            return tips;
            #endregion
        }
        #endregion

        #endregion

    }
}
