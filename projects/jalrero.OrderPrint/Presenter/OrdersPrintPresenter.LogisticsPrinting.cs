/*
 * Prints waybill labels for a batch of orders in two ways. LogisticsPrinted creates print numbers
 * and hands them straight to the print service. LogisticsPrintedDzmd first requests electronic
 * waybill data through the CaiNiao interfaces, either over a shared channel or per shop, copies
 * the results back onto the orders, and then prints or previews them. Both methods save the orders
 * and can run a province reachability check that lets the user drop unreachable orders; they also
 * keep a rolling comma-separated history of batch print times in user config. Both then report the
 * printed count and start a background thread on the shared thread field, which
 * logisticsPrintedResponse aborts when it finishes sending its Qimen events.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbService;
using Renrafen.ToolBox.Tool;
using jalrero.OrderPrint.IService;
using jalrero.DbEntity;
using jalrero.OrderPrint.Presenter.Common;
using Jalrero.OrderCommon.Common.Interface;
using jalrero.OrderPrint.IPresenter;
using jalrero.Tool.Std;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.Common.DzmdEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.OrderPrint.Common.Entity;
using Jalrero.OrderCommon.DzmdInfo.Common.DzmdPrintEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;

namespace jalrero.OrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 面单打印不通过打印机打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        public void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite)
        {
            // Before saving, each order is reloaded by Id and kept only if its stored
            // Islogisticsprinted flag is 0. The background thread at the end receives this list,
            // not the saved one, so orders already marked printed are not passed to it.
            var _yichuOrderList = new List<Bill_order>();
            foreach (var order in _billOrderList)
            {

                // The copy from the order service is read instead of the caller's object, so the
                // flag shows the stored state before SaveOrder runs.
                Bill_order _order = _orderListService.GetOrder(order.Id);
                if (_order.Islogisticsprinted == 0)
                {
                    _yichuOrderList.Add(_order);  //回传时需要
                }

            }

            // SaveOrder's returned list replaces the parameter; every later step, the removals
            // below included, works on this returned list.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);

            // The reachability check runs unless the user config NotCheckProvince/CheckProvince
            // converts to true; with nothing stored, the default "false" means it runs.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                // SmartCheckProvinceWithBill returns an untyped array with fixed positions: 0
                // error texts, 1 route partners, 2 reachability flags, 3 an order list, 4 the
                // error count. The casts below depend on that order.
                object[] outPara = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                Dictionary<Bill_orders, string> dic_ErroList = outPara[0] as Dictionary<Bill_orders, string>;
                Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> dic_Route = outPara[1] as Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner>;
                Dictionary<Bill_orders, bool> dic_IsCanReach = outPara[2] as Dictionary<Bill_orders, bool>;
                IList<Bill_order> _RemoveList = outPara[3] as IList<Bill_order>;
                int _ErrCount = DataConvert.ToInt(outPara[4]);
                // The checker keys its results by the converted Bill_orders type, so ConvertDic
                // maps them to Bill_order keys for the dialog; the route and reach maps are
                // converted together with the already converted error map.
                Dictionary<Bill_order, string> dic_ErroList_Order = ConvertDic(dic_ErroList);
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dic_Route_order = ConvertDic(dic_ErroList_Order, dic_Route);
                Dictionary<Bill_order, bool> dic_IsCanReach_order = ConvertDic(dic_ErroList_Order, dic_IsCanReach);
                // The dialog appears only when at least one order failed; with a zero count every
                // order goes forward unchanged.
                if (_ErrCount > 0)
                {
                    ProvincesOrderListView.showView(dic_IsCanReach_order, dic_Route_order, dic_ErroList_Order, true);
                    var res = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps every order and PRINTRIGHT removes the orders found among the
                    // dialog's ReturnDic keys. Any other return value ends the method before
                    // numbers are created, so no count is uploaded and no thread starts.
                    switch (res)
                    {
                        case "PRINTALL": break;
                        case "PRINTRIGHT":
                            foreach (Bill_order tempOrder in ProvincesOrderListView.ReturnDic.Keys)
                            {
                                // Orders are matched by Id, not by reference. The inner break
                                // matters because removing from a List<T> while enumerating it
                                // throws on the next step of the loop.
                                foreach (Bill_order _Order in _billOrderList)
                                {
                                    if (_Order.Id == tempOrder.Id)
                                    {
                                        _billOrderList.Remove(_Order);
                                        break;
                                    }
                                }
                            }
                            break;
                        default: return;
                    }
                }
                // An empty list here means every order was removed, so the method stops without
                // creating numbers, uploading a count or starting the background thread.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");  //重新选择快递单等
                    _billOrderList = _RemoveList;
                    return;
                }
            }
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            string createMsg = string.Empty;
            // AutoCreateLogisticNo returns the orders grouped under print-number keys and reports
            // problems through createMsg; printing happens only when that message is empty.
            dicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, true, out createMsg);
            // The list is replaced by its decrypted form after the numbers are created; the count
            // uploaded at the end is taken from this list.
            _billOrderList = GetOrderListDecryptData(_billOrderList, "1006");

            // When createMsg holds text it is shown instead of printing, but the count upload and
            // the background thread below still run.
            if (string.IsNullOrEmpty(createMsg))
            {
                //检查并更新批量打印时间
                string tbPrintTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBPrintTime", "TBPrintTime", "");
                // TBPrintTime holds comma-separated timestamps. Example: six stored entries a..f
                // fail the count test, so a is dropped and b..f plus the current time are written
                // back, which keeps six entries; with three entries the time is just appended
                // after a comma. An empty setting splits into one empty entry, so the first stored
                // value starts with a comma.
                string[] tbPrintTimeArr = tbPrintTime.Split(',');
                // The second test adds the entry count, not the text length, to the 19-character
                // timestamp, so it holds only from 181 entries on, where the count test already
                // holds.
                if (tbPrintTimeArr.Length > 5 || (tbPrintTimeArr.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
                {
                    bool IsFirst = true;
                    tbPrintTime = "";
                    foreach (var item in tbPrintTimeArr)
                    {
                        if (IsFirst)
                        {
                            IsFirst = false;
                            continue;
                        }
                        tbPrintTime += item + ",";
                    }
                    tbPrintTime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                    tbPrintTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");


                // Trim here removes only whitespace; the 200-character check below is the last
                // limit applied before saving.
                tbPrintTime = tbPrintTime.Trim();
                if (tbPrintTime.Length >= 200)
                {
                    // Substring from the first comma keeps that comma and Trim(',') strips it, so
                    // exactly the oldest entry goes; one cut is made even if the text stays at 200
                    // characters or more.
                    tbPrintTime = tbPrintTime.Substring(tbPrintTime.IndexOf(',')).Trim(',');
                }
                // The updated history is written back before printing starts, so it is recorded
                // for this batch whatever the print call later reports.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "TBPrintTime", "TBPrintTime", tbPrintTime);


                // Each group is cast to List<Bill_order> so that ForEach can be used; the groups
                // returned by AutoCreateLogisticNo must be List instances, or the cast throws.
                foreach (var item in dicPrintNoAndOrderList)
                {
                    ((List<Bill_order>)item.Value).ForEach(billOrder =>
                      {
                          // For a number that IsVirtualNumber accepts, its host and extension
                          // parts are appended to the street address as a dialing hint. The mobile
                          // is checked first and the phone only when the mobile is not virtual, so
                          // each order gets at most one hint per run.
                          if (IsVirtualNumber(billOrder.Receivermobile))
                          {
                              var extNumber = GetExtNumber(billOrder.Receivermobile);
                              var hostNumber = GetHostNumber(billOrder.Receivermobile);
                              billOrder.Receiverstreetaddress += "[配送请拨打" + hostNumber + "转" + extNumber + "]";
                          }
                          else if (IsVirtualNumber(billOrder.Receiverphone))
                          {
                              var extNumber = GetExtNumber(billOrder.Receiverphone);
                              var hostNumber = GetHostNumber(billOrder.Receiverphone);
                              billOrder.Receiverstreetaddress += "[配送请拨打" + hostNumber + "转" + extNumber + "]";
                          }
                      }
                    );
                }

                string errMsg = string.Empty;

                // This path passes false as the Cainiao flag and null as the waybill request map
                // because no waybill data was requested; errMsg is filled but not read afterwards.
                _ordersPrintLogisticsSingleService.LogisticsPrinted(dicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref errMsg);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(createMsg);
            }
            // Runs whether or not print numbers were created, using the decrypted list's count.
            UploadPrintedNums(_billOrderList.Count, true);

            //回传订单
            thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(YCHlogisticsPrinted));
            thread.IsBackground = true;
            // The thread gets the orders collected before saving and is stored in the shared
            // thread field, so the next print run replaces this reference.
            thread.Start(_yichuOrderList);
        }

        /// <summary>
        /// 面单打印通过打印机来打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isSF"></param>
        /// <param name="isView"></param>
        /// <param name="isSingle"></param>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            // The chosen Cainiao mode is stored as "true" or "false" before anything else, so it
            // is recorded even if the method returns early.
            string isCaiNiaoPrintStr = string.Empty;
            if (isCaiNiaoPrint)
                isCaiNiaoPrintStr = "true";
            else
                isCaiNiaoPrintStr = "false";
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", isCaiNiaoPrintStr);
            // The same save and reachability check as in LogisticsPrinted follows; an unmatched
            // dialog answer or an empty result ends the method before any print number or waybill
            // request.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                object[] outPara = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                Dictionary<Bill_orders, string> dic_ErroList = outPara[0] as Dictionary<Bill_orders, string>;
                Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> dic_Route = outPara[1] as Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner>;
                Dictionary<Bill_orders, bool> dic_IsCanReach = outPara[2] as Dictionary<Bill_orders, bool>;
                IList<Bill_order> _RemoveList = outPara[3] as IList<Bill_order>;
                int _ErrCount = DataConvert.ToInt(outPara[4]);
                Dictionary<Bill_order, string> dic_ErroList_Order = ConvertDic(dic_ErroList);
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dic_Route_order = ConvertDic(dic_ErroList_Order, dic_Route);
                Dictionary<Bill_order, bool> dic_IsCanReach_order = ConvertDic(dic_ErroList_Order, dic_IsCanReach);
                if (_ErrCount > 0)
                {
                    ProvincesOrderListView.showView(dic_IsCanReach_order, dic_Route_order, dic_ErroList_Order, true);
                    var res = ProvincesOrderListView.ReturnValue;
                    switch (res)
                    {
                        case "PRINTALL": break;
                        case "PRINTRIGHT":
                            foreach (Bill_order tempOrder in ProvincesOrderListView.ReturnDic.Keys)
                            {
                                foreach (Bill_order _Order in _billOrderList)
                                {
                                    if (_Order.Id == tempOrder.Id)
                                    {
                                        _billOrderList.Remove(_Order);
                                        break;
                                    }
                                }
                            }
                            break;
                        default: return;
                    }
                }
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");  //重新选择快递单等
                    _billOrderList = _RemoveList;
                    return;
                }
            }

            // Stays false and is only passed through to GetInfoFromAPIDZMD.
            bool isCheckTime = false;

            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            string errMsg = string.Empty;
            // AutoSaveLogisticCompany runs inside the progress-bar call and the lambda writes both
            // outer variables; errMsg decides later whether the results are printed.
            ExcuteUseProgessBar.Excute("获取打印编号", new ExcuteDelegate((obj) =>
             {
                 dicPrintNoAndOrderList = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out errMsg);
                 return true;
             }));

            // For a preview only the first group given by key enumeration is kept, so one print
            // number's orders are shown. The waybill request, copy-back and print calls below all
            // see only that group.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderListView = new Dictionary<string, IList<Bill_order>>();
                foreach (var item in dicPrintNoAndOrderList.Keys)
                {
                    dicPrintNoAndOrderListView.Add(item, dicPrintNoAndOrderList[item]);
                    break;
                }
                dicPrintNoAndOrderList = dicPrintNoAndOrderListView;
            }
            // Built once per print number from converted Bill_orders objects that the waybill
            // calls fill in; a print number without orders gets no entry here.
            var dicCNWaybillRequest = new Dictionary<string, IList<Bill_orders>>();   //key printno value:是打印订单列表
            IList<int> logisticsCompanyIdList = new List<int>();
            foreach (string printNo in dicPrintNoAndOrderList.Keys)
            {
                IList<Bill_orders> lstCainiaoOrders = new List<Bill_orders>();
                var orderList = dicPrintNoAndOrderList[printNo];
                foreach (var item in orderList)
                {
                    // The flag is set on each order before conversion, so the converted object is
                    // made from an order that already carries the current mode.
                    item.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders CNOrders = GetConvertOrder(item);

                    lstCainiaoOrders.Add(CNOrders);
                }
                if (lstCainiaoOrders.Count > 0)
                {
                    dicCNWaybillRequest.Add(printNo, lstCainiaoOrders);
                }

                // logisticsCompanyIdList collects each distinct Shopid across all groups; it
                // drives the shop lookup below.
                foreach (var item in orderList)
                {
                    if (!logisticsCompanyIdList.Contains(item.Shopid))
                        logisticsCompanyIdList.Add(item.Shopid);
                }

            }

            //获取所有店铺
            IList<Sys_shop> lstShops = new List<Sys_shop>();
            // One GetShopById call per distinct shop; this list is what the CaiNiao state checks
            // receive.
            foreach (int shopId in logisticsCompanyIdList)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                lstShops.Add(shop);
            }

            string shopids = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            bool IsSuccessGetCaiNiaoInfo = true;
            // When no default shop is configured and GetShopsBySys finds nothing for either system
            // id, IsSuccessGetCaiNiaoInfo becomes false and the recommendation is shown. The flag
            // later stops the purchase prompt from following it.
            if (string.IsNullOrEmpty(shopids))      //如果没有选择默认店铺，则提示推荐使用
            {
                if (ToolServer.ShopData.GetShopsBySys(new int[] { 1 }).Count <= 0)
                {
                    if (ToolServer.ShopData.GetShopsBySys(new int[] { 11 }).Count <= 0)
                    {
                        IsSuccessGetCaiNiaoInfo = false;
                        LogisticsSinglePrintView.printRecommand();
                    }
                }
            }

            // Left at its defaults when sharing is on; then only the Share setting opens the
            // branch below.
            CaiNiaoEntity CaiNiao = new CaiNiaoEntity();  //获取菜鸟接口调用信息（菜鸟接口共享是否开启，店铺是否开启菜鸟接口）

            

            // Share is compared with "true" ignoring case; any other value, the default "false"
            // included, selects the per-shop state check.
            string Share = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");

            if (Share.ToLower() != "true")
            {
                // The first order's TmallDelivery and Logisticscompanyid choose the check and the
                // company for the whole batch. This index needs at least one order, and the
                // reachability check ensures that only when it is enabled.
                if (_billOrderList[0].TmallDelivery == 1)
                    CaiNiao = OrderPrintByCaiNiaoPresenter.CheckTmallDeliveryCaiNiaoState(lstShops, _billOrderList[0].Logisticscompanyid);
                else
                    CaiNiao = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(lstShops, _billOrderList[0].Logisticscompanyid);
            }

            // Waybills are requested only when the state check reports the interface open or
            // sharing is on; otherwise the else branch reconciles orders with the numbers they
            // already carry.
            if (CaiNiao.IsOpen || Share.ToLower() == "true")
            {
                // For SF, a missing MonthAccount or CardNumber in the ShipTemplate config calls
                // AddDzmdInfoPresenter.Start() before waybills are requested.
                if (isSF)
                {
                    string MonthAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string CardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");

                    if (string.IsNullOrEmpty(MonthAccount) || string.IsNullOrEmpty(CardNumber))
                    {
                        AddDzmdInfoPresenter.Start();
                    }
                }

                #region 获取易达云相关信息
                //该方法，要么获取到大头笔信息，要么获取到错误信息
                if (Share.ToLower() == "true")
                {
                    // Shared mode goes through CNWaybillPrint with sysId; otherwise
                    // GetInfoFromAPIDZMD receives the search, branch, shop and send-address values
                    // found by the state check. Results land on the Bill_orders objects in
                    // dicCNWaybillRequest.
                    CNWaybillCodeGetPresenter.CNWaybillPrint(dicCNWaybillRequest, isCaiNiaoPrint, sysId, false, null);
                }
                else
                    OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(dicCNWaybillRequest, CaiNiao.SearchList, isCheckTime, CaiNiao.Branch, CaiNiao.shopID, CaiNiao.IsFenxiao, isCaiNiaoPrint, sysId, CaiNiao.SendAddress, CaiNiao.dicSearchList, CaiNiao.dicBranchList);
                #endregion

                // errMsg is the message from AutoSaveLogisticCompany; neither waybill call above
                // writes to it.
                if (string.IsNullOrEmpty(errMsg))
                {

                    //检查并更新批量打印时间
                    string MLSPrintTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                    // The same rolling history as TBPrintTime, kept under the MLSPrintTime key:
                    // more than five entries drops the oldest before appending, and 200 or more
                    // characters drops the first entry.
                    string[] MLSPrintTimeArr = MLSPrintTime.Split(',');
                    if (MLSPrintTimeArr.Length > 5 || (MLSPrintTimeArr.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
                    {
                        bool IsFirst = true;
                        MLSPrintTime = "";
                        foreach (var item in MLSPrintTimeArr)
                        {
                            if (IsFirst)
                            {
                                IsFirst = false;
                                continue;
                            }
                            MLSPrintTime += item + ",";
                        }
                        MLSPrintTime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                        MLSPrintTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    MLSPrintTime = MLSPrintTime.Trim();
                    if (MLSPrintTime.Length >= 200)
                    {
                        MLSPrintTime = MLSPrintTime.Substring(MLSPrintTime.IndexOf(',')).Trim(',');
                    }
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime);

                    // Copies waybill results from the converted orders onto the original
                    // Bill_order objects, matching groups by print number and orders by Ordercode.
                    // The break stops scanning keys after the match. Receiver phone and mobile are
                    // copied too, so the converted values replace the originals.
                    foreach (var printNo in dicPrintNoAndOrderList.Keys)
                    {
                        foreach (var key in dicCNWaybillRequest.Keys)
                        {
                            if (key == printNo)
                            {
                                var orderList = dicCNWaybillRequest[key];
                                var oldOrderList = dicPrintNoAndOrderList[printNo];
                                foreach (var item in orderList)
                                {
                                    foreach (var oldOrder in oldOrderList)
                                    {
                                        // If two orders in a group share an Ordercode, each one
                                        // receives every matching result in turn and ends with the
                                        // last one.
                                        if (oldOrder.Ordercode == item.Ordercode)
                                        {
                                            oldOrder.Logisticsno = item.Logisticsno;  //菜鸟物流单号
                                            oldOrder.ShortAddress = item.ShortAddress;
                                            oldOrder.SellShopName = item.SellShopName;
                                            oldOrder.HTKYDestAddress = item.HTKYDestAddress;
                                            oldOrder.STODesteAddress = item.STODesteAddress;
                                            oldOrder.PackageCenterCode = item.PackageCenterCode;       //菜鸟包裹中心代码
                                            oldOrder.PackageCenterName = item.PackageCenterName;       //菜鸟包裹中心名称
                                            oldOrder.IsPackage = item.IsPackage;
                                            oldOrder.ShippingBranchName = item.ShippingBranchName;     //菜鸟统配揽件网点名称
                                            oldOrder.ShippingBranchCode = item.ShippingBranchCode;     //菜鸟统配揽件网点代码
                                            oldOrder.CN_ShopID = item.CN_ShopID;
                                            oldOrder.CN_IsJoin = item.CN_IsJoin;
                                            oldOrder.CN_IsFenxiao = item.CN_IsFenxiao;
                                            oldOrder.PrintedShopId = item.PrintedShopId;
                                            oldOrder.MonthAccount = item.MonthAccount;
                                            oldOrder.CardNumber = item.CardNumber;
                                            oldOrder.PrintBatchTime = item.PrintBatchTime;
                                            oldOrder.PrintPageIndex = item.PrintPageIndex;
                                            oldOrder.RouteCode = item.RouteCode;
                                            oldOrder.Receiverphone = item.Receiverphone;
                                            oldOrder.Receivermobile = item.Receivermobile;
                                            oldOrder.ErrorMsg = item.ErrorMsg;
                                            oldOrder.ShippingCode = item.ShippingCode;  //运单号
                                            oldOrder.ShippingService = item.ShippingService;  //服务产品
                                            oldOrder.ShippingTitle = item.ShippingTitle;     //物流公司
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                    string ErrorMsg = string.Empty;
                    foreach (var printNo in dicPrintNoAndOrderList.Keys)
                    {
                        var orderList = dicPrintNoAndOrderList[printNo];
                        if (orderList.Count > 0)
                        {
                            foreach (var item in orderList)
                            {
                                // Orders with an ErrorMsg have their messages joined with
                                // full-width semicolons and are saved, but never get a split
                                // record.
                                if (!string.IsNullOrEmpty(item.ErrorMsg))
                                {
                                    ErrorMsg += item.ErrorMsg + "；";
                                    // Without a waybill number the company is cleared to "" and 0
                                    // before saving, so the order is no longer tied to that
                                    // company.
                                    if (string.IsNullOrEmpty(item.Logisticsno))
                                    {
                                        item.Logisticscompany = "";
                                        item.Logisticscompanyid = 0;
                                        _orderListService.SaveOrderDetail(item);
                                    }
                                    else
                                    {
                                        // A PPCod with exactly four semicolon-separated parts
                                        // restores company name, company id, template name and
                                        // template id in that order; for example "A;12;T;3" gives
                                        // company A, id 12, template T, id 3. Any other count
                                        // leaves the fields as they are, but the order is still
                                        // saved.
                                        if (!string.IsNullOrEmpty(item.PPCod) && item.PPCod.Contains(";"))   //不符合路由优先
                                        {
                                            string[] logistisc = item.PPCod.Split(';');
                                            if (logistisc.Length == 4)
                                            {
                                                item.Logisticscompany = logistisc[0];
                                                item.Logisticscompanyid = DataConvert.ToInt(logistisc[1]);
                                                item.Logisticsprinttmpname = logistisc[2];
                                                item.Logisticsprinttmpid = DataConvert.ToInt(logistisc[3]);
                                            }
                                        }
                                        _orderListService.SaveOrderDetail(item);
                                    }
                                }
                                else
                                {
                                    //用@Ordercode和@WaybillCode和@PrintType查询Bill_SplitRecord中是否有记录
                                    //如果没有记录添加一个新的Bill_SplitRecord记录
                                    Bill_SplitRecord splitRecord =
                                        _orderListService.GetSplitRecord(item.Ordercode, item.Logisticsno, "CN");
                                    // Orders without an error get a Bill_SplitRecord keyed by
                                    // Ordercode, waybill number and print type "CN", marked as
                                    // single-printed; a record already found by GetSplitRecord is
                                    // left unchanged.
                                    if (splitRecord == null)
                                    {
                                        splitRecord = new Bill_SplitRecord();
                                        splitRecord.OrderCode = item.Ordercode;
                                        splitRecord.WaybillCode = item.Logisticsno;
                                        splitRecord.PrintType = "CN";
                                        splitRecord.IsSinglePrinted = 1;
                                        splitRecord.CreateTime = DateTime.Now;
                                        _orderListService.InsertOrUpdate(splitRecord);
                                    }
                                }
                            }
                        }
                    }

                    // Collected errors are shown in the record dialog, and the print step below
                    // still receives the whole map, failed orders included.
                    if (!string.IsNullOrEmpty(ErrorMsg))
                    {
                        ErrorMsg = ErrorMsg.Trim(',');
                        string TipMsg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + ErrorMsg;
                        ShowLogisticsNoRecordView.Start(TipMsg);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }



                    string outMsg = string.Empty;
                    // In single mode a preview first refreshes either the combined
                    // delivery-and-logistics grid or the logistics grid, then LogisticsPrintedView
                    // renders it. Without a preview, LogisticsPrinted prints directly with the
                    // waybill request map.
                    if (isSingle)       //判读是否单张打印订单
                    {
                        if (isView)
                        {
                            if (isLogisticsAndDelivery)
                            {
                                DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicPrintNoAndOrderList);
                            }
                            else
                            {
                                LogisticsSinglePrintView.RefDataGrid(dicPrintNoAndOrderList);
                            }
                        }

                        if (isView)     //判断是否显示打印样式
                        {
                            _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicCNWaybillRequest, ref outMsg);
                        }
                        else
                        {
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(dicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicCNWaybillRequest, ref outMsg);
                        }

                        if (!string.IsNullOrEmpty(outMsg))
                        {
                            // An outMsg that mentions order numbers goes to the record dialog; any
                            // other text is shown as a plain message.
                            if (outMsg.Contains("订单编号"))
                            {
                                ShowLogisticsNoRecordView.Start(outMsg);
                                ShowLogisticsNoRecordView.ShowDialog();
                            }
                            else
                                LogisticsSinglePrintView.ShowMsg(outMsg);
                        }
                    }
                    else
                    {
                        // In batch mode nothing is printed here: a preview refreshes the print-set
                        // grid; otherwise the set view is closed and the plurality view's grid
                        // receives the map.
                        if (isView)
                        {
                            LogisticsPrintSetView.RefDataGrid(dicPrintNoAndOrderList);
                        }
                        else
                        {
                            LogisticsPrintSetView.Close();
                            LogisticsPluralityPrintView.RefDataGrid(dicPrintNoAndOrderList);
                        }
                    }
                }
                else
                {
                    // Printing and split records are skipped, but the count upload and background
                    // thread below still run.
                    this._logisticsSinglePrintView.ShowMsg(errMsg);
                }
                // The count and the thread use the full saved list, even when a preview kept only
                // the first print-number group.
                UploadPrintedNums(_billOrderList.Count, true);

                thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(YCHlogisticsPrinted));
                thread.IsBackground = true;
                // Unlike LogisticsPrinted, the thread receives every saved order here, not only
                // those not yet marked printed.
                thread.Start(_billOrderList);
            }
            else
            {
                // No waybills are requested on this path, so each order is reconciled with
                // whatever Logisticsno it already carries, as in the error handling above. This
                // branch never uploads a count or starts the background thread.
                foreach (var printNo in dicPrintNoAndOrderList.Keys)
                {
                    foreach (var item in dicPrintNoAndOrderList[printNo])
                    {
                        if (string.IsNullOrEmpty(item.Logisticsno))
                        {
                            item.Logisticscompany = "";
                            item.Logisticscompanyid = 0;
                            _orderListService.SaveOrderDetail(item);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(item.PPCod) && item.PPCod.Contains(";"))   //不符合路由优先
                            {
                                string[] logistisc = item.PPCod.Split(';');
                                if (logistisc.Length == 4)
                                {
                                    item.Logisticscompany = logistisc[0];
                                    item.Logisticscompanyid = DataConvert.ToInt(logistisc[1]);
                                    item.Logisticsprinttmpname = logistisc[2];
                                    item.Logisticsprinttmpid = DataConvert.ToInt(logistisc[3]);
                                }
                            }
                            _orderListService.SaveOrderDetail(item);
                        }
                    }

                }

                //如果没有获取到菜鸟电子面单并且没有使用统配网点，则提示推荐使用
                if (CaiNiao.IsRecommand)
                {
                    bool IsQuantityTips = false;
                    foreach (var printNo in dicPrintNoAndOrderList.Keys)
                    {
                        var orderList = dicPrintNoAndOrderList[printNo];
                        if (orderList.Count > 0)
                        {
                            foreach (var item in orderList)
                            {
                                // The first order without a waybill number triggers one
                                // QuantityTips call with its group's first company and ends both
                                // loops, so no group is printed.
                                if (string.IsNullOrEmpty(item.Logisticsno))
                                {
                                    IsQuantityTips = true;
                                    LogisticsSinglePrintView.QuantityTips(orderList[0].Logisticscompany);
                                    break;
                                }
                            }
                            if (IsQuantityTips)
                                break;
                        }
                    }

                    // Printing mirrors the branch above, except that in single mode a non-empty
                    // outMsg returns right after it is shown.
                    if (!IsQuantityTips && dicPrintNoAndOrderList.Count > 0)       //如果包含物流单号为空的，说明获取物流单号有问题，则不进行打印
                    {
                        string outMsg = string.Empty;
                        if (isSingle)       //判读是否单张打印订单
                        {
                            if (isView)
                            {
                                if (isLogisticsAndDelivery)
                                {
                                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicPrintNoAndOrderList);
                                }
                                else
                                {
                                    LogisticsSinglePrintView.RefDataGrid(dicPrintNoAndOrderList);
                                }
                            }

                            if (isView)     //判断是否显示打印样式
                            {
                                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicCNWaybillRequest, ref outMsg);
                            }
                            else
                            {
                                _ordersPrintLogisticsSingleService.LogisticsPrinted(dicPrintNoAndOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicCNWaybillRequest, ref outMsg);
                            }

                            if (!string.IsNullOrEmpty(outMsg))
                            {
                                if (outMsg.Contains("订单编号"))
                                {
                                    ShowLogisticsNoRecordView.Start(outMsg);
                                    ShowLogisticsNoRecordView.ShowDialog();
                                }
                                else
                                    LogisticsSinglePrintView.ShowMsg(outMsg);
                                return;
                            }
                        }
                        else
                        {
                            if (isView)
                            {
                                LogisticsPrintSetView.RefDataGrid(dicPrintNoAndOrderList);
                            }
                            else
                            {
                                LogisticsPrintSetView.Close();
                                LogisticsPluralityPrintView.RefDataGrid(dicPrintNoAndOrderList);
                            }
                        }
                    }
                }
                else
                {
                    // The purchase prompt is skipped when the shop check already showed the
                    // recommendation.
                    if (IsSuccessGetCaiNiaoInfo)
                    {
                        AddDzmdInfoPresenter.BuyDzOrderPrint();
                    }
                }
            }
        }

        /// <summary>
        /// 面单打印回传（等打印之后）
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void logisticsPrintedResponse(object _billOrderList)
        {
            // Sends a Qimen event with status QIMEN_CP_NOTIFY for each order, using the order code
            // and shop id. A failed response is retried once, and failures are logged instead of
            // thrown.
            try
            {
                // The parameter is object to fit ParameterizedThreadStart; if it is not an
                // IList<Bill_order>, the as cast yields null, the foreach throws, and the catch
                // logs it.
                foreach (var order in _billOrderList as IList<Bill_order>)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);

                    var request = new Top.Api.Request.QimenEventProduceRequest();
                    request.Tid = order.Ordercode;
                    request.Status = "QIMEN_CP_NOTIFY";
                    var response = ToolServer.Taobao.Tmc.QimenEventProduce(request, order.Shopid);
                    // A non-null unsuccessful response gets exactly one retry with the same
                    // request; only the retry's error text is logged.
                    if (response != null && !response.IsSuccess)
                    {
                        Top.Api.Response.QimenEventProduceResponse retryResponse = ToolServer.Taobao.Tmc.QimenEventProduce(request, order.Shopid);
                        if (retryResponse != null && !retryResponse.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + retryResponse.ErrMsg);
                        }
                    }
                    else if (response == null)
                    {
                        // A null response is logged without a retry.
                        Log.WriteLog("订单全链路调用失败");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so orders after the failing one get no event.
                Log.WriteLog(ex.Message);
            }
            finally
            {
                // Aborts whichever thread the shared field holds at that moment; both print
                // methods overwrite that field on each run.
                thread.Abort();
            }
        }
  
    }
}
