/*
 * Prints courier waybills for a batch of orders through the JD logistics API, as one part of the
 * order-print presenter. LogisticsPrintedViewJD drives the flow. It replaces the orders with what
 * the decrypt service returns and saves them. It makes sure a source-9 shop and a merchant code
 * exist, then runs CheckJD to drop orders the range check rejects. It groups the rest into trades
 * and gets a waybill number per trade from GetLogisticsJD. It sends each order through WaybillSend
 * and expands multi-package orders into one row per package. Finally it refreshes the grid,
 * previews or prints, and logs through SaveLog.
 */
using System;
using System.Windows.Forms;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.KSOrderPrint.DbEntity.Enum;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Linq;
using Renrafen.CommonUtil;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity.Constant;

namespace jalrero.KSOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 根据提供的物流单据信息集合，进行物流单打印。
        /// </summary>
        /// <param name="_billOrderList">提供的物流单据信息集合</param>
        /// <param name="isCainiaoPrint">是否菜鸟打印</param>
        /// <param name="isGetNewCode">是否强制调用物流获取新的物流单号</param>

        public void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode)
        {
            // The returned list replaces the input, so every later step, including the range check
            // and the saved waybill numbers, works on the orders the decrypt service gives back.
            _billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);
            #region 检查京东店铺是否配置
            // Only shops with system source 9 satisfy this check. With none, the user is asked,
            // the add-shop dialog is shown and the lookup is repeated. Cancelling the prompt, or
            // still finding no shop, ends the method before anything is saved, requested or
            // printed.
            int[] sources = new[] { 9 };
            var shops = ToolServer.ShopData.GetShopsBySys(sources);
            if (shops == null || shops.Count <= 0)
            {
                var result = MessageBox.Show("拼多多打印京东快递需先配置京东店铺，是否配置？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (result.Equals(DialogResult.OK))
                {
                    LogisticsSinglePrintView.ShowJDShopTip();
                    shops = ToolServer.ShopData.GetShopsBySys(sources);
                    if (shops == null || shops.Count <= 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            #endregion

            string message = string.Empty;
            // SaveOrder runs before the merchant settings are read, so the orders are saved even
            // when a later step stops the print.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);

            var trades = new Dictionary<string, IList<Bill_order>>();
            string errorMessage = string.Empty;
            // The merchant code and promise type are stored per user under keys built from the
            // selected shop id; e.g. shop id "15" reads "15-TB-JDMerchantCode" and
            // "15-TB-JDMerchantPromiseType".
            var selectedJdShopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "TB-JDShopId", "");
            var jdMerchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", selectedJdShopId + "-TB-JDMerchantCode", "");
            var jdMerchantPromiseType = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", selectedJdShopId + "-TB-JDMerchantPromiseType", "");

            // With no stored code, the edit dialog is opened and the code is read again; if it is
            // still empty the flow continues with an empty customer code.
            if (string.IsNullOrEmpty(jdMerchantCode))
            {
                EditMerchantCodePresenter.Start();
                jdMerchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", selectedJdShopId + "-TB-JDMerchantCode", "");
            }

            // CheckJD removes each rejected order from _billOrderList in place. Only orders that
            // passed the range check, or whose check got no reply, reach the grouping below.
            CheckJD(_billOrderList, jdMerchantCode, selectedJdShopId, jdMerchantPromiseType);

            // The returned dictionary maps a trade key to the orders that share one waybill;
            // isUnite is handed to this grouping, and message is filled but not read here.
            trades = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out message);
            // dicTradesLst collects, per trade key, the cloned rows for extra packages; dicTrades
            // is the re-keyed result that replaces trades when any clones exist.
            var dicTradesLst = new Dictionary<string, IList<Bill_order>>();//存放拆成0，trades中的订单个数（大于1个）
            var dicTrades = new Dictionary<string, IList<Bill_order>>();
            foreach (string tmpTid in trades.Keys)
            {
                var tids = new List<Bill_order>();
                IList<Bill_order> orderList = trades[tmpTid];
                // Any trade's error is kept in errorMessage, so the print step at the end runs only
                // when every trade got its waybill.
                string tradeErrorMessage;
                // On a failed request GetLogisticsJD returns an empty list, so the send and
                // package loops do nothing for that trade, while trades[tmpTid] still holds its
                // orders for the grid.
                orderList = GetLogisticsJD(orderList, DataConvert.ToInt(selectedJdShopId), jdMerchantCode, out tradeErrorMessage, isPrint, isGetNewCode);
                if (!string.IsNullOrEmpty(tradeErrorMessage))
                {
                    // Only the text of the last failing trade is kept in errorMessage.
                    errorMessage = tradeErrorMessage;
                }
                if (orderList.Count > 0 && string.IsNullOrEmpty(tradeErrorMessage))
                {
                    //京东公共方法所获取到的正确的单号，（先不考虑拆子包并发运单的情况）
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orderList);//打印或者获取运单号后先把物流单号保存起来
                    foreach (var tmpBill_order in orderList)
                    {
                        // WaybillSend returns a reason text on failure. A reason containing
                        // "运单号已使用" (number already used) is ignored; other failures are logged and
                        // shown but neither stop the loop nor block printing.
                        var reInfo = WaybillSend(tmpBill_order, jdMerchantCode, DataConvert.ToInt(selectedJdShopId), jdMerchantPromiseType);
                        if (!string.IsNullOrEmpty(reInfo) && !reInfo.Contains("运单号已使用"))
                        {
                            var sendFailInfo = "订单编号" + tmpBill_order.Ordercode + "调用青龙发货接口失败,原因：" + reInfo;
                            Log.WriteLog(sendFailInfo);
                            _logisticsSinglePrintView.ShowMsg(sendFailInfo);
                        }
                    }
                }
                else
                {
                    // Also reached when a trade returned no orders without an error, in which case
                    // an empty message is shown.
                    _logisticsSinglePrintView.ShowMsg(tradeErrorMessage);
                }
                foreach (var tmpBill_order in orderList)
                {
                    // Example: Logisticsno "AB12" with PackageNum 3 keeps main number "AB12". The
                    // order itself becomes "AB12-1-3-" with JDPackgeNum "1/3", and two clones are
                    // added as "AB12-2-3-" and "AB12-3-3-" with "2/3" and "3/3".
                    if (tmpBill_order.PackageNum > 1)
                    {
                        string mainWaybill = tmpBill_order.Logisticsno;
                        if (mainWaybill.Contains("-"))
                        { 
                            mainWaybill = mainWaybill.Substring(0, mainWaybill.IndexOf("-"));
                            tmpBill_order.JdLogisticsNo = mainWaybill;
                        }
                        else
                        {
                            tmpBill_order.JdLogisticsNo = mainWaybill;
                        }
                        for (int i = 1; i <= tmpBill_order.PackageNum; i++)
                        {
                            if (i > 1)
                            {
                                var tmp = tmpBill_order.Clone();
                                tmp.Logisticsno = mainWaybill + "-" + i + "-" + tmpBill_order.PackageNum + "-";
                                tmp.JDPackgeNum = i + "/" + tmpBill_order.PackageNum;
                                // Each clone gets Id + i + 2000; e.g. an order with Id 50 yields
                                // clones with Ids 2052 and 2053, so every package row carries an
                                // Id different from the original.
                                tmp.Id = tmp.Id + i + 2000;
                                tids.Add(tmp);
                            }
                            else
                            {
                                tmpBill_order.Logisticsno = mainWaybill + "-" + i + "-" + tmpBill_order.PackageNum + "-";
                                tmpBill_order.JDPackgeNum = i + "/" + tmpBill_order.PackageNum;
                            }
                        }
                    }
                    else
                    {
                        // Any PackageNum not above 1 is set to 1. "AB12" becomes "AB12-1-1-" with
                        // JDPackgeNum "1/1" and JdLogisticsNo "AB12". A number already containing
                        // "-1-" only has JdLogisticsNo reset to the part before the first dash, so
                        // a repeated run adds no second suffix.
                        tmpBill_order.PackageNum = 1;
                        if (!tmpBill_order.Logisticsno.Contains("-1-"))
                        {
                            tmpBill_order.JdLogisticsNo = tmpBill_order.Logisticsno;
                            tmpBill_order.Logisticsno = tmpBill_order.Logisticsno + "-1-" + tmpBill_order.PackageNum + "-";
                            tmpBill_order.JDPackgeNum = "1/" + tmpBill_order.PackageNum;
                        }
                        else
                        {
                            tmpBill_order.JdLogisticsNo = tmpBill_order.Logisticsno.Substring(0, tmpBill_order.Logisticsno.IndexOf("-"));
                        }
                    }
                }
                // Only trades that produced clones are recorded here; the clones are not yet in
                // trades and are added as separate entries by the re-keying below.
                if (tids != null && tids.Count > 0)
                {
                    dicTradesLst.Add(tmpTid, tids);
                }
            }
            if (dicTradesLst != null && dicTradesLst.Count > 0)
            {
                // Re-keying formats each trade key as a nine-digit zero-padded number and counts
                // up to the next free one on a clash. Example: trade "000000042" with two clone
                // rows keeps "000000042", and its clones take "000000043" and "000000044" when
                // free, each clone becoming a single-order trade.
                long onetId = 0;
                foreach (var tid in trades.Keys)
                {
                    long cur = DataConvert.ToLong(tid);
                    if (dicTradesLst.ContainsKey(string.Format("{0:d9}", cur)))
                    {
                        // Counting up on a clash keeps every key unique, so Add never meets a
                        // duplicate even when clone keys run into the next trade's number.
                        while (dicTrades.ContainsKey(string.Format("{0:d9}", cur)))
                        {
                            cur++;
                        }
                        dicTrades.Add(string.Format("{0:d9}", cur), trades[tid]);
                        if (dicTradesLst[tid].Count > 0)
                        {
                            foreach (Bill_order pItem in dicTradesLst[tid])
                            {
                                var pItemLst = new List<Bill_order>();
                                pItemLst.Add(pItem);
                                while (dicTrades.ContainsKey(string.Format("{0:d9}", cur)))
                                {
                                    cur++;
                                }
                                dicTrades.Add(string.Format("{0:d9}", cur), pItemLst);
                            }
                        }
                    }
                    else
                    {
                        while (dicTrades.ContainsKey(string.Format("{0:d9}", cur)))
                        {
                            cur++;
                        }
                        dicTrades.Add(string.Format("{0:d9}", cur), trades[tid]);
                    }
                }
                // A second pass adds any trade whose original key is not among the new keys, under
                // the lowest free key counted up from "000000000".
                foreach (var tid in trades.Keys)
                {
                    if (!dicTrades.ContainsKey(tid))
                    {
                        while (dicTrades.ContainsKey(string.Format("{0:d9}", onetId)))
                        {
                            onetId += 1;
                        }
                        dicTrades.Add(string.Format("{0:d9}", onetId), trades[tid]);
                    }
                }
                // trades is swapped for the re-keyed dictionary only when some order had more than
                // one package; otherwise the original keys remain.
                trades.Clear();
                trades = dicTrades;
            }

            // billOrders mirrors trades under the same keys, with each order converted by
            // GetConvertOrder; a trade with no orders is left out here but stays in trades.
            Dictionary<string, IList<Bill_orders>> billOrders = new Dictionary<string, IList<Bill_orders>>();
            foreach (var tidkey in trades.Keys)
            {
                IList<Bill_orders> billOrderList = new List<Bill_orders>();

                foreach (var order in trades[tidkey])
                {
                    Bill_orders _order = GetConvertOrder(order);
                    billOrderList.Add(_order);
                }
                if (billOrderList.Count > 0)
                {
                    billOrders.Add(tidkey, billOrderList);
                }
            }
            //刷新物流类型
            if(isLogisticsAndDelivery)
            {
                // The grid is refreshed before the error check, so it runs even when some trade's
                // waybill request failed; isLogisticsAndDelivery picks which view gets the data.
                DeliveryAndLogisticsSinglePrintView.RefDataGrid(trades);
            }
            else
            {
                LogisticsSinglePrintView.RefDataGrid(trades);

            }

            #region 调用打印服务(菜鸟面单)
            // Printing and logging are skipped when any trade's waybill request reported an
            // error, even if other trades got numbers.
            if (string.IsNullOrEmpty(errorMessage))
            {
                //打印物流详单
                var print = string.Empty;
                if (trades != null && trades.Count > 0)
                {
                    // isPrint false shows a preview and true prints. Both pass the ship template
                    // and the converted orders, and both write the same log text naming the two JD
                    // API methods.
                    if (!isPrint)
                    {
                        //打印预览
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(trades, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, billOrders, ref print);
                        var url = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(trades, url);

                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(trades, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, billOrders, ref print);
                        var url = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(trades, url);
                    }
                    //记录打印日志

                }

            }
            #endregion
        }

        /// <summary>
        /// 显示添加京东店铺窗口
        /// </summary>
        public void ShowJDShop()
        {
            // Opens the add-shop flow for system source 9, the same source LogisticsPrintedViewJD
            // checks for.
            ToolServer.ShopData.AddNewShopBySys(new int[] { 9 });
        }
        /// <summary>
        /// 检查省份是否有京东物流
        /// </summary>
        /// <param name="orderlist"></param>
        private void CheckJD(IList<Bill_order> orderlist, string customercode, string selectedJdShopId, string promieseType)
        {
            // Rejected orders are gathered here with their reasons, then removed from orderlist
            // and shown together once all checks finish.
            var returnerrororders = new Dictionary<Bill_order, string>();
            // 请求京配接口

            var parameter = new BeltaRel.request.delivery.EtmsRangeCheckRequest();
            // One request is built with the fixed platform and goods type, the customer code and
            // the time from ToolServer.Taobao, and it is shared by every per-order check.
            parameter.SalePlat = "0010001";
            parameter.GoodsType = "1";
            parameter.CustomerCode = customercode;
            parameter.SendTime = ToolServer.Taobao.TaobaoTime;
            // Excute runs the params overload below. The array order must match the indexes that
            // overload reads: request, orders, error dictionary, shop id, promise type.
            ExcuteUseProgessBar.Excute("京东快递匹配", CheckJD, new object[] { parameter, orderlist, returnerrororders, selectedJdShopId, promieseType });
            // Removal happens after the checks, not inside the loop that enumerates orderlist,
            // which keeps that enumeration valid; it also shrinks the caller's list because the
            // same list object is used.
            foreach (var item in returnerrororders)
            {
                orderlist.Remove(item.Key);
            }
            if (returnerrororders != null && returnerrororders.Count > 0)
            {
                JdProvinceNoDeleveryView.initView(returnerrororders);
            }
        }

        /// <summary>
        /// 京配检验
        /// </summary>
        /// <param name="parms">BeltaRel.request.delivery.EtmsRangeCheckRequest,orderlist,returnerrororders,selectedJdShopId,promieseType</param>
        /// <returns></returns>
        private object CheckJD(params object[] parms)
        {
            // The array is unpacked by position; a different order would make the as casts yield
            // null.
            var orderlist = parms[1] as IList<Bill_order>;
            var parameter = parms[0] as BeltaRel.request.delivery.EtmsRangeCheckRequest;
            var returnerrororders = parms[2] as Dictionary<Bill_order, string>;
            var selectedJdShopId = parms[3] as string;
            var promieseType = parms[4] as string;

            // One parameter object is reused for all orders; its province and city ids are cleared
            // for each order.
            foreach (var order in orderlist)
            {
                var sendprovince = string.Empty;
                var sendcity = string.Empty;
                var areaName = string.Empty;
                // Clearing the ids each pass keeps an order whose address matches no province or
                // city from inheriting the previous order's ids.
                parameter.SenderProvinceId = null;
                parameter.SenderCityId = null;

                //查询发货人相关信息
                var addressresult = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);


                if (addressresult != null)
                {
                    // A missing sender address leaves all three names empty, so no province or
                    // city id is set for that order.
                    sendprovince = string.IsNullOrEmpty(addressresult.Province) ? string.Empty : addressresult.Province.Trim();
                    sendcity = string.IsNullOrEmpty(addressresult.City) ? string.Empty : addressresult.City.Trim();
                    areaName = string.IsNullOrEmpty(addressresult.District) ? string.Empty : addressresult.District.Trim();
                }
                // Province and city lists are requested from the API again for every order.
                var provincedata = GetProvinceData();
                if (provincedata != null && provincedata.Length > 0)
                {
                    foreach (var tmp in provincedata)
                    {
                        // A province matches when the sender's province text contains the list
                        // name, e.g. a stored "广东省" matches a list entry "广东". The first matching
                        // entry wins.
                        if (sendprovince.Contains(tmp.Name))
                        {
                            parameter.SenderProvinceId = tmp.Id.ToString();
                            break;
                        }
                    }
                }
                // The city list is fetched for the matched province id, and a city must equal a
                // list name exactly.
                var citydata = GetCityData(DataConvert.ToLong(parameter.SenderProvinceId));
                if (citydata != null && citydata.Length > 0)
                {
                    foreach (var tmp in citydata)
                    {
                        if (tmp.Name == sendcity)
                        {
                            parameter.SenderCityId = tmp.Id.ToString();
                            break;
                        }
                    }
                }
                // If no city matched, the sender's district name is compared with the same city
                // list, and a match there supplies SenderCityId.
                if (citydata != null && string.IsNullOrEmpty(parameter.SenderCityId))
                {
                    foreach (var tmp in citydata)
                    {
                        if (tmp.Name == areaName)
                        {
                            parameter.SenderCityId = tmp.Id.ToString();
                            break;
                        }
                    }
                }

                parameter.OrderId = order.Ordercode;
                parameter.PromiseTimeType = promieseType;
                // The receiver address is the district text with spaces removed, followed by the
                // street; e.g. "广东 深圳市 南山区" plus "科技路1号" gives "广东深圳市南山区科技路1号".
                parameter.ReceiveAddress = order.Receiverdistrict.Replace(" ", "") + order.Receiverstreetaddress;

                var reInfo = ToolServer.JD.Wuliu.EtmsRangeCheck(parameter, DataConvert.ToInt(selectedJdShopId));
                if (reInfo != null)
                {

                    if (reInfo.ResultInfo != null)
                    {
                        // An Rcode of "200" or "150" puts the order in the error dictionary with
                        // the reply's message. For "150", a fixed text asks to retry later without
                        // changing the number. Any other Rcode counts as a match and copies sort
                        // centres, site, road, cross and table-trolley codes, promise type and
                        // transport type onto the order.
                        if (reInfo.ResultInfo.Rcode == "200" ||
                               reInfo.ResultInfo.Rcode == "150")
                        {
                            string errorMsg = reInfo.ResultInfo.Rmessage;
                            if (reInfo.ResultInfo.Rcode == "150")
                            {
                                errorMsg = "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）";
                            }
                            returnerrororders.Add(order, errorMsg);
                        }
                        else
                        {
                            order.StartStation = reInfo.ResultInfo.SourcetSortCenterName;
                            order.EndStation = reInfo.ResultInfo.TargetSortCenterName;
                            order.ShortAddress = reInfo.ResultInfo.SiteName; // 从原始字段获取值，不使用SopNo.普通京配是播种墙代码（SopNo也是播种墙代码），而极速达情况下，显示的是极速达站点（SopNo也是播种墙代码）
                            order.Road = reInfo.ResultInfo.Road;
                            order.originalCrossCodeAndTabletrolleyCode = reInfo.ResultInfo.OriginalCrossCode + "-" +
                                                                        reInfo.ResultInfo.OriginalTabletrolleyCode;
                            order.destinationCrossCodeAndTabletrolleyCode =
                                reInfo.ResultInfo.DestinationCrossCode + "-" +
                                reInfo.ResultInfo.DestinationTabletrolleyCode;
                            order.JDPromiseType = reInfo.ResultInfo.PromiseTimeType;
                            order.SiteName = reInfo.ResultInfo.SiteName;
                            order.JDTransType = reInfo.ResultInfo.TransType; // 增加京配匹配类型
                        }
                    }
                    else
                    {
                        // A missing reply or result is only logged; the order keeps its previous
                        // station fields and stays in the list.
                        Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                    }
                }
                else
                {
                    Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                }
            }
            // Always returns true; results reach the caller only through the changed orders and
            // the error dictionary.
            return true;
        }
        private BeltaRel.Response.Address.AreaListBeanVO[] GetProvinceData()
        {
            // Returns null when the API reply is null; CheckJD checks for both null and an empty
            // array.
            BeltaRel.Response.Address.AreaListBeanVO[] areaVOs = null;
            BeltaRel.Request.Address.AreaProvinceGetRequest parameter = new BeltaRel.Request.Address.AreaProvinceGetRequest();
            var reInfo = ToolServer.JD.Wuliu.AreaProvinceGet(parameter);
            if (reInfo != null)
            {
                areaVOs = reInfo.ProvinceAreas;
            }
            return areaVOs;
        }
        private BeltaRel.Response.Address.AreaListBeanVO[] GetCityData(long parentID)
        {
            // Works like the province lookup, filtered by the parent province id; a null reply
            // gives null, which CheckJD tolerates.
            BeltaRel.Response.Address.AreaListBeanVO[] areaVOs = null;
            BeltaRel.Request.Address.AreaCityGetRequest parameter = new BeltaRel.Request.Address.AreaCityGetRequest();
            parameter.ParentId = parentID;
            var reInfo = ToolServer.JD.Wuliu.AreaCityGet(parameter);
            if (reInfo != null)
            {
                areaVOs = reInfo.CityAreas;
            }
            return areaVOs;
        }

        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            // Orders of all trades are grouped by Shopid so one log entry is written per shop.
            // Example: orders A1 and B2 of shop 7 and C3 of shop 8 give two entries, with Tradeids
            // "A1,B2" and "C3".
            var shop_order = new Dictionary<int, IList<Bill_order>>();
            foreach (string tmpTid in trades.Keys)
            {
                if (trades[tmpTid] != null && trades[tmpTid].Count > 0)
                {
                    foreach (Bill_order order in trades[tmpTid])
                    {
                        if (shop_order.ContainsKey(order.Shopid))
                        {
                            shop_order[order.Shopid].Add(order);
                        }
                        else
                        {
                            shop_order.Add(order.Shopid, new List<Bill_order> { order });
                        }
                    }
                }
            }
            foreach (int shop in shop_order.Keys)
            {
                if (shop_order[shop] != null && shop_order[shop].Count > 0)
                {
                    var log = new Sys_sysLog();

                    // The shop is looked up from the group's first order, whose Shopid equals the
                    // group key.
                    var tShop = ToolServer.ShopData.GetShopById(shop_order[shop][0].Shopid);
                    log.Userid = tShop.Username;
                    log.Url = url;
                    // Createtime is local time as text, formatted year-month-day and
                    // hours:minutes:seconds on a 24-hour clock.
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    var tradeids = string.Empty;
                    foreach (Bill_order order in shop_order[shop])
                    {
                        tradeids = tradeids + order.Ordercode + ",";
                    }
                    // The trailing comma left by the loop is trimmed, so Tradeids is a plain
                    // comma-separated list.
                    log.Tradeids = tradeids.Trim(new char[] { ',' });
                    log.Method = "order";
                    log.TouchFiles = "";
                    log.ShopId = tShop.Id;
                    log.Ati = "jd";
                    ToolServer.ShopData.AddNewLog(log);
                }
            }
        }

        public IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode)
        {
            // Returns the orders that received or already had a number. When a request fails the
            // result is empty and errorMessage holds the reason, which makes
            // LogisticsPrintedViewJD skip the trade.
            IList<Bill_order> newOrderList = new List<Bill_order>();
            var getNumSuccess = false;
            errorMessage = string.Empty;
            foreach (Bill_order order in orderList)
            {
                // GetOrderParas is called with the order's own code and isFenxiao false; only
                // SellShopName, Province and City from its result are copied onto the order.
                var parasResult = GetOrderParas(order, shopID, order.Ordercode, false);
                var deliveryAddress = parasResult.DeliveryAddress;
                if (deliveryAddress != null)
                {
                    var sendprovince = string.IsNullOrEmpty(deliveryAddress.Province) ? string.Empty : deliveryAddress.Province.Trim();
                    var sendcity = string.IsNullOrEmpty(deliveryAddress.City) ? string.Empty : deliveryAddress.City.Trim();
                    var areaName = string.IsNullOrEmpty(deliveryAddress.District) ? string.Empty : deliveryAddress.District.Trim();
                    var orgCode = string.IsNullOrEmpty(deliveryAddress.Streetaddress) ? string.Empty : deliveryAddress.Streetaddress.Trim().Replace("\\", "");
                    var name = string.IsNullOrEmpty(deliveryAddress.Contact) ? string.Empty : deliveryAddress.Contact.Replace("\\", "");
                }
                // HTKYDestAddress and STODesteAddress both get the entity's Province followed by
                // its City.
                order.SellShopName = parasResult.SellShopName;
                order.HTKYDestAddress = parasResult.Province + parasResult.City;
                order.STODesteAddress = parasResult.Province + parasResult.City;
            }

            #region 获取并赋值新物流单号

            // With isGetNewCode a new number is requested even when the orders already carry one.
            if (isGetNewCode)
            {
                #region 获取面单号
                var parameter = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                // PreNum "1" asks for one number. lis[0] goes to every order of the trade, so all
                // orders grouped in one trade share a waybill.
                parameter.PreNum = "1";
                parameter.CustomerCode = merchantCode;
                errorMessage = string.Empty;
                var reInfo = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(parameter, shopID);
                if (reInfo != null)
                {
                    if (reInfo.ResultInfo != null)
                    {
                        var lis = reInfo.ResultInfo.DeliveryIdList;
                        if (lis != null && lis.Count > 0)
                        {
                            foreach (Bill_order order in orderList)
                            {
                                // Each order that receives a number gets IsPackage 0 and CN_ShopID
                                // set to the JD shop id; Islogisticsprinted is set only when
                                // printing, not for a preview.
                                order.IsPackage = 0;
                                order.CN_ShopID = shopID;
                                order.Logisticsno = lis[0];
                                if (isPrint)
                                {
                                    order.Islogisticsprinted = 1;
                                }
                                newOrderList.Add(order);
                            }
                        }
                        else
                        {
                            errorMessage = "获取电子面单号失败，原因：" + reInfo.ResultInfo.Message;
                            Log.WriteLog("获取电子面单号错误:" + reInfo.ResultInfo.Message);
                        }
                    }
                    else
                    {
                        errorMessage = "获取电子面单号失败，原因：接口无返回结果";
                        Log.WriteLog("获取电子面单号错误:接口无返回结果");
                    }
                }
                else
                {
                    errorMessage = "获取电子面单号失败，原因：接口无返回结果";
                    Log.WriteLog("获取电子面单号错误:接口无返回结果");
                }
                #endregion
            }
            else
            {
                // This cast needs orderList to be a List<Bill_order>. The first order with a
                // non-empty Logisticsno supplies the trade's number.
                Bill_order bill_order = (orderList as List<Bill_order>).Find(p => { return p.Logisticsno != null && p.Logisticsno != ""; });
                if (bill_order != null)
                {
                    if (bill_order.Logisticsno.Contains('-'))
                    {
                        bill_order.Logisticsno.Substring(0, bill_order.Logisticsno.IndexOf('-'));
                    }
                    // Orders without a number take the found one, and orders with their own keep
                    // it; the whole list is returned without any request.
                    foreach (Bill_order order in orderList)
                    {
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.Logisticsno = bill_order.Logisticsno;
                        }
                        if (isPrint)
                        {
                            order.Islogisticsprinted = 1;
                        }
                    }
                    getNumSuccess = true;
                    newOrderList = orderList;
                }
                // A new number is requested only when no order in the trade had one, with the same
                // handling as the isGetNewCode branch.
                if (!getNumSuccess)
                {
                    #region 获取面单号
                    var parameter = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                    parameter.PreNum = "1";
                    parameter.CustomerCode = merchantCode;
                    errorMessage = string.Empty;
                    var reInfo = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(parameter, shopID);
                    if (reInfo != null)
                    {
                        if (reInfo.ResultInfo != null)
                        {
                            var lis = reInfo.ResultInfo.DeliveryIdList;
                            if (lis != null && lis.Count > 0)
                            {
                                foreach (Bill_order order in orderList)
                                {
                                    order.IsPackage = 0;
                                    order.CN_ShopID = shopID;
                                    order.Logisticsno = lis[0];
                                    if (isPrint)
                                    {
                                        order.Islogisticsprinted = 1;
                                    }
                                    newOrderList.Add(order);
                                }
                            }
                            else
                            {
                                errorMessage = "获取电子面单号失败，原因：" + reInfo.ResultInfo.Message;
                                Log.WriteLog("获取电子面单号错误:" + reInfo.ResultInfo.Message);
                            }
                        }
                        else
                        {
                            errorMessage = "获取电子面单号失败，原因：接口无返回结果";
                            Log.WriteLog("获取电子面单号错误:接口无返回结果");
                        }
                    }
                    else
                    {
                        errorMessage = "获取电子面单号失败，原因：接口无返回结果";
                        Log.WriteLog("获取电子面单号错误:接口无返回结果");
                    }
                    #endregion
                }
            }
            #endregion
            return newOrderList;
        }

        /// <summary>
        /// 打印详单所需数据
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public OrderParasViewEntity GetOrderParas(Bill_order order, int shopID, string ordercodes, bool isFenxiao)
        {
            #region 本地子线程 此方法全部为本地获取数据，不用线程方式
            var sendprovince = string.Empty;
            var sendcity = string.Empty;
            var areaName = string.Empty;

            var sourceFrom = string.Empty;
            var sendPhone = string.Empty;
            var consigneephone = string.Empty;
            var orderId = string.Empty;
            var orderItem = string.Empty;
            var cainiaoProductType = string.Empty;

            var sellShopName = string.Empty;

            Sys_shop shop = null;
            Sys_sysDistrict zhixiashi = null;
            Bill_deliveryAddress addressresult = null;
            Sys_sysDistrict newzhixiashi = null;
            #region 查找各种字段


            if (order != null)
            {
                shop = ToolServer.ShopData.GetShopById(order.Shopid);
                zhixiashi = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                addressresult = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);

                // The consignee phone prefers Receivermobile. Otherwise Receiverphone is trimmed
                // and cut to 19 characters, e.g. a 25-character number keeps its first 19.
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        if (order.Receiverphone.Trim().Length > 19)
                        {
                            consigneephone = order.Receiverphone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            consigneephone = order.Receiverphone.Trim();
                        }

                    }
                }
                else
                {
                    consigneephone = order.Receivermobile.Trim();
                }
                //查找顾客商品名称
                if (order.Productname.Trim().Contains(","))
                {
                    // Only the text before the first comma is kept, then cut to 30 characters;
                    // e.g. "Cup,Lid" gives "Cup". Without a comma, the whole trimmed name is used
                    // with the same limit.
                    orderItem = order.Productname.Trim().Substring(0, order.Productname.Trim().IndexOf(','));
                    if (orderItem.Length > 30)
                    {
                        orderItem = orderItem.Substring(0, 30);
                    }
                }
                else
                {
                    orderItem = order.Productname.Trim();
                    if (orderItem.Length > 30)
                    {
                        orderItem = orderItem.Substring(0, 30);
                    }
                }

            }
            if (shop != null)
            {
                sellShopName = shop.Name;
            }
            //findCode 省市区名称对应编码转换
            if (zhixiashi != null)
            {
                // The receiver district's parent record is fetched. When that parent's Parentid is
                // 0, sendprovince takes the district's District and sendcity its Parent. Otherwise
                // sendprovince takes Parent, areaName District, and sendcity the parent record's
                // Parent.
                newzhixiashi = ToolServer.BaseData.GetDistrictById(zhixiashi.Parentid);
                if (newzhixiashi != null)
                {
                    if (newzhixiashi.Parentid == 0)
                    {
                        sendprovince = zhixiashi.District;
                        sendcity = zhixiashi.Parent;
                    }
                    else
                    {
                        sendprovince = zhixiashi.Parent;
                        areaName = zhixiashi.District;
                        sendcity = newzhixiashi.Parent;
                    }
                }
            }
            else if (order != null)
            {
                //根据区当前id查询不到，转用收件人地址区域拆分存储
                var receiveradress = order.Receiverdistrict.Split(' ');
                // When the district id is not found, Receiverdistrict is split on single spaces.
                // Three parts fill sendcity, sendprovince and areaName in that order, two parts
                // fill the first two, and any other count leaves them empty.
                if (receiveradress.Length == 3)
                {
                    sendcity = receiveradress[0];
                    sendprovince = receiveradress[1];
                    areaName = receiveradress[2];
                }
                else if (receiveradress.Length == 2)
                {
                    sendcity = receiveradress[0];
                    sendprovince = receiveradress[1];
                }
            }
            // SourceFrom is "JD" for every order.
            sourceFrom = "JD";
            if (addressresult != null)
            {
                // The sender phone follows the consignee rule: Mobile first, else Telephone
                // trimmed and cut to 19 characters; with no sender address it stays empty.
                if (string.IsNullOrEmpty(addressresult.Mobile))
                {
                    if (!string.IsNullOrEmpty(addressresult.Telephone))
                    {
                        if (addressresult.Telephone.Trim().Length > 19)
                        {
                            sendPhone = addressresult.Telephone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            sendPhone = addressresult.Telephone.Trim();
                        }

                    }
                }
                else
                {
                    sendPhone = addressresult.Mobile.Trim();
                }
            }
            orderId = string.Empty;
            // ordercodes becomes a bracketed list of quoted codes, e.g. "A1,B2" gives ["A1","B2"];
            // a null or empty input leaves Codes empty.
            if (!string.IsNullOrEmpty(ordercodes))
            {
                var tmps = ordercodes.Split(',');
                orderId = "[";
                for (var i = 0; i < tmps.Length; i++)
                {
                    if (i == tmps.Length - 1)
                    {
                        orderId = orderId + "\"" + tmps[i] + "\"";
                    }
                    else
                    {
                        orderId = orderId + "\"" + tmps[i] + "\",";
                    }
                }
                orderId += "]";
            }

            // CpCode comes from LogisticsCompanyGetter for the order's logistics company id, and
            // user_id stays empty.
            cainiaoProductType = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            var user_id = string.Empty;
            #endregion
            #region 不使用线程
            // The entity's Province is filled from sendcity and City from sendprovince;
            // GetLogisticsJD joins Province then City.
            return new OrderParasViewEntity()
            {
                City = sendprovince,
                Province = sendcity,
                Area = areaName,
                SourceFrom = sourceFrom,
                ConsigneePhone = consigneephone,
                SendPhone = sendPhone,
                Codes = orderId,
                ItemName = orderItem,
                CpCode = cainiaoProductType,
                User_id = user_id,
                SellShopName = sellShopName,
                DeliveryAddress = addressresult
            }; ;
            #endregion
            #endregion
        }
    }
}
