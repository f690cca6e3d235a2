/*
 * Runs the PDD electronic-waybill actions for selected orders: fetching and printing waybills,
 * discarding issued waybill numbers, and requesting new ones. In each of these, the isPddNot flag
 * switches the call on PddWaybillCodeGetPresenter between its Pdd and NotPdd variants. The print
 * path does these steps in order: it filters orders by address depth, saves them, and can check
 * whether the addresses are reachable. It then groups the orders through
 * ShipTmpAndLogisticNoPresenter and converts each group to Bill_orders. Next it requests waybills
 * and copies the returned fields back onto the Bill_order objects before it refreshes the print
 * views. Discard and reissue both first collapse orders that share a waybill number, return the
 * collected error text, and report the orders they touched through the updatedOrderList reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using jalrero.YZOrderPrint.IView;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.CommonWin.CommonControl;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.SmsTmp;
using Top.Api.Domain;

namespace jalrero.YZOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// isUnite is passed to the grouping step, and sysId and isCaiNiaoPrint are passed to the
        /// waybill request. isView turns the run into a preview of the first group only. isSingle
        /// selects the single-print service path, and isLogisticsAndDelivery chooses which
        /// single-print grid a preview refreshes.
        /// </summary>
        public void PddWaybillPrint(IList<Bill_order> _billOrderList, Boolean isUnite, Boolean isSF,
                                             Boolean isCaiNiaoPrint, Boolean isView, Boolean isSingle, Boolean isLogisticsAndDelivery, int sysId,bool isPddNot)
        {
            // When the NotPdd route has no stored token, the setup dialog is shown and the method
            // then carries on with the rest of the print run.
            if (isPddNot)
            {
                string token = ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");
                if (string.IsNullOrEmpty(token))
                {
                    //用户没有设置Token
                    ShowNotPddSetView();
                }
            }
            // Set when an order's district lookup reaches a top-level parent that the checks below
            // reject. The filtered list is used only when this is true.
            bool hasNot = false;

            Sys_sysDistrict area = null;//详细区域对象 
            Sys_sysDistrict dist = null; //区域对象

            IList<Bill_order> newBillOrderList = new List<Bill_order>();

            //过滤无区级订单
            foreach (var item in _billOrderList)
            {
                // An address with no spaces is judged by the district tables alone: the order's
                // district id is looked up, then its parent. If that parent is top-level (Parentid
                // 0), the order is kept only when the parent name contains 省, 新疆 or 内蒙. If the
                // parent is deeper, the order is kept.
                if (!item.Receiverdistrict.Trim().Contains(" "))
                {
                    area = ToolServer.BaseData.GetDistrictById(item.Receiverdistrictid);

                    if (area != null)
                    {
                        dist = ToolServer.BaseData.GetDistrictById(area.Parentid);

                        if (dist != null)
                        {
                            if (dist.Parentid == 0)
                            {
                                if (dist.District.Contains("省") || dist.District.Contains("新疆") || dist.District.Contains("内蒙"))
                                {
                                    newBillOrderList.Add(item);
                                }
                                else
                                {
                                    //第1级'中国'为0  第2级'省'为1    需打印4级('省'+'市'+'区'+'镇')
                                    hasNot = true;
                                }
                            }
                            else
                            {
                                newBillOrderList.Add(item);
                            }
                        }
                    }
                }
                else
                {
                    // A space-separated address with exactly three parts is left out of
                    // newBillOrderList without any lookup. Any other part count goes through the
                    // district lookup, where a top-level parent always marks the order.
                    string[] receiverArr = item.Receiverdistrict.Trim().Split(' ');
                    if (receiverArr != null && receiverArr.Length != 3)
                    {
                        area = ToolServer.BaseData.GetDistrictById(item.Receiverdistrictid);

                        if (area != null)
                        {
                            dist = ToolServer.BaseData.GetDistrictById(area.Parentid);

                            if (dist != null)
                            {
                                if (dist.Parentid == 0)
                                {
                                    //第1级'中国'为0  第2级'省'为1    需打印4级('省'+'市'+'区'+'镇')
                                    hasNot = true;
                                }
                                else
                                {
                                    newBillOrderList.Add(item);
                                }
                            }
                        }
                    }
                }
            }

            // newBillOrderList replaces the input only when hasNot is set. In that case it also
            // drops orders whose district lookups returned null and the three-part addresses
            // skipped above. Example: with A (kept), B (top-level parent) and C (three-part
            // address), printing continues with A alone; without B in the batch, all three would
            // continue.
            if (hasNot)
            {
                XtraMessageBox.Show("部分订单收货地址没有区级，已过滤此类订单，请修改地址后再打印！", "提示");
                _billOrderList = newBillOrderList;
                if (_billOrderList.Count <= 0)
                {
                    return;
                }
            }

            // Orders are saved first, and every later step works on the list that SaveOrder
            // returns.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            // The stored NotCheckProvince value defaults to "false", so the province check runs
            // unless that setting is true.
            bool isCheckProvince = !Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            #region 省市区校验

            if (isCheckProvince)
            {
                /******************智能判断省市区步骤********************/
                //QFKD使用本地校验，其余快递调用到达地智能判断
                object[] result = null;
                // Both branches fill these from the same five-slot result array: descriptions,
                // logistics partner info, match flags, a final list and a count.
                Dictionary<Bill_order, string> result_orderDescription = null;
                IList<Bill_order> result_FinalList = null;
                Dictionary<Bill_order, bool> isMatching = null;
                int billOrderCount = 0;
                Dictionary<Bill_order, LogisticsPartner> DicInfo = null;

                bool isSpecial = false;
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    // The company code comes from the current ship template, so the choice of
                    // checker follows the template, not the individual orders.
                    string shipCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (shipCode == "QFKD")
                    {
                        isSpecial = true;
                    }
                }
                if (isSpecial)
                {
                    result = SmartCheckProvinceWithBill(_billOrderList);
                    result_orderDescription = result[0] as Dictionary<Bill_order, string>;
                    DicInfo = result[1] as Dictionary<Bill_order, LogisticsPartner>;
                    isMatching = result[2] as Dictionary<Bill_order, bool>;
                    result_FinalList = result[3] as IList<Bill_order>;
                    billOrderCount = DataConvert.ToInt(result[4]);
                }
                else
                {
                    // The reachability presenter works on Bill_orders, so its dictionaries are
                    // mapped back to Bill_order keys. The description dictionary must be converted
                    // first because the other two ConvertDic calls take it as their first
                    // argument.
                    result = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Bill_orders, string> result_orderDescription2 = result[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, LogisticsPartner> DicInfo2 = result[1] as Dictionary<Bill_orders, LogisticsPartner>;
                    Dictionary<Bill_orders, bool> isMatching2 = result[2] as Dictionary<Bill_orders, bool>;
                    result_FinalList = result[3] as IList<Bill_order>;
                    billOrderCount = DataConvert.ToInt(result[4]);
                    result_orderDescription = ConvertDic(result_orderDescription2);
                    DicInfo = ConvertDic(result_orderDescription, DicInfo2);
                    isMatching = ConvertDic(result_orderDescription, isMatching2);
                }

                // A positive count opens the check dialog with the match flags, partner info and
                // descriptions. A count of zero skips the dialog and leaves the list as it is.
                if (billOrderCount > 0)
                {
                    ProvincesOrderListView.showView(isMatching, DicInfo, result_orderDescription, true);
                    //窗口结果判断
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    switch (returnValue)
                    {
                        case "PRINTALL":
                            break;
                        // PRINTRIGHT keeps only the orders flagged true in the dialog's ReturnDic.
                        // For every key marked false, the order with the same Id is removed from
                        // _billOrderList.
                        case "PRINTRIGHT":
                            Dictionary<Bill_order, bool> retrunDic = ProvincesOrderListView.ReturnDic;
                            foreach (Bill_order bill in retrunDic.Keys)
                            {
                                if (retrunDic[bill] == false)
                                {
                                    foreach (Bill_order order in _billOrderList)
                                    {
                                        if (order.Id == bill.Id)
                                        {
                                            if (retrunDic[bill])
                                            {
                                                break;
                                            }
                                            // The break right after Remove stops the foreach from
                                            // advancing over a list that has just changed, which
                                            // for a List<T> would throw.
                                            _billOrderList.Remove(order);
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        // Any other dialog result ends the print run before any waybill is
                        // requested.
                        default:
                            return;
                    }
                }
                // An empty list here, for example after PRINTRIGHT removed every order, stops the
                // run after the message.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = result_FinalList;
                    return;
                }
            }

            #endregion
            /******************智能判断省市区结束********************/

            //获取物流公司
            Dictionary<string, IList<Bill_order>> logisticsOrderList = new Dictionary<string, IList<Bill_order>>();
            string shipProName = string.Empty;

            // Groups the orders under string keys, which the rest of the method walks as template
            // names, each key holding its own order list.
            logisticsOrderList = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out shipProName);

            // A preview keeps only the first group the dictionary enumeration yields, so later
            // steps request and show waybills for that group alone.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> logisticsOrderList2 = new Dictionary<string, IList<Bill_order>>();
                foreach (string tmpName in logisticsOrderList.Keys)
                {
                    logisticsOrderList2.Add(tmpName, logisticsOrderList[tmpName]);
                    break;
                }
                logisticsOrderList = logisticsOrderList2;
            }

            Dictionary<string, IList<Bill_orders>> allBillOrderInfo = new Dictionary<string, IList<Bill_orders>>();
            foreach (string tmpname in logisticsOrderList.Keys)
            {
                IList<Bill_orders> billOrderList = new List<Bill_orders>();
                IList<Bill_order> orderList = logisticsOrderList[tmpname];
                // Each order gets the isCaiNiaoPrint flag before GetConvertOrder, so the converted
                // Bill_orders are built after the flag is set.
                foreach (var order in orderList)
                {
                    order.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders billOrder = GetConvertOrder(order);
                    billOrderList.Add(billOrder);
                }
                if (billOrderList.Count > 0)//当物流单号数据不为空时才添加
                {
                    allBillOrderInfo.Add(tmpname, billOrderList);
                }
            }
            // Both variants receive the grouped Bill_orders. The copy-back below reads
            // Logisticsno, ErrorMsg and the other waybill fields from these same objects once the
            // call returns.
            if (isPddNot)
            {
                PddWaybillCodeGetPresenter.NotPddWaybillPrint(allBillOrderInfo, isCaiNiaoPrint, sysId, false,null);
            }
            else
            {
                PddWaybillCodeGetPresenter.PddWaybillPrint(allBillOrderInfo, isCaiNiaoPrint, sysId, false,null);
            }
            //记录打印批次
            string batchNo = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            // MLSPrintTime holds comma-separated print timestamps. With more than five stored
            // entries, the first one is dropped before the new one is appended, so the list
            // settles at six: five stored entries become six, and six become the last five plus
            // now. On a first run the stored value is empty, Split yields one empty entry, and the
            // result starts with a comma that later drops off as the oldest entry.
            string[] strArr = batchNo.Split(',');
            if (strArr.Length > 5 || strArr.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool isFirst = true;
                batchNo = "";
                foreach (var boo in strArr)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue;
                    }
                    batchNo += boo + ",";
                }
                batchNo += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                batchNo += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            batchNo = batchNo.Trim();
            // A value still 200 characters or longer loses everything up to its first comma, which
            // is its oldest entry, and the leading comma is trimmed away.
            if (batchNo.Length >= 200)
            {
                batchNo = batchNo.Substring(batchNo.IndexOf(',')).Trim(',');
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", batchNo);
            //需要将订单的面单号保存在本地
            foreach (string bName in logisticsOrderList.Keys)
            {
                foreach (string bName2 in allBillOrderInfo.Keys)
                {
                    if (bName2 == bName)
                    {
                        IList<Bill_orders> ordersList = allBillOrderInfo[bName2];
                        IList<Bill_order> orderList = logisticsOrderList[bName];
                        foreach (Bill_orders info in ordersList)
                        {
                            foreach (Bill_order order in orderList)
                            {
                                if (order.Ordercode == info.Ordercode)
                                {
                                    order.Logisticsno = info.Logisticsno;
                                    order.ShortAddress = info.ShortAddress;
                                    order.SellShopName = info.SellShopName;
                                    order.PackageCenterCode = info.PackageCenterCode;
                                    order.PackageCenterName = info.PackageCenterName;
                                    order.IsPackage = info.IsPackage;
                                    order.ShippingBranchName = info.ShippingBranchName;
                                    order.ShippingBranchCode = info.ShippingBranchCode;
                                    order.MonthAccount = info.MonthAccount;
                                    order.CardNumber = info.CardNumber;
                                    order.PrintBatchTime = info.PrintBatchTime;
                                    order.PrintPageIndex = info.PrintPageIndex;
                                    order.Buyernick = info.Buyernick;
                                    order.Buyermessage = info.Buyermessage;
                                    order.Orderremark = info.Orderremark;
                                    order.RouteCode = info.RouteCode;
                                    order.ErrorMsg = info.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            //体现在打印页面
            string errorStr = string.Empty;
            foreach (string tmpName2 in logisticsOrderList.Keys)
            {
                IList<Bill_order> _billOrderList2 = logisticsOrderList[tmpName2];
                if (_billOrderList2.Count > 0)
                {
                    foreach (var order in _billOrderList2)
                    {
                        // Orders with an ErrorMsg are gathered into one message. An order with no
                        // waybill number has its logistics company cleared before it is saved, so
                        // it is not left tied to a company without a number.
                        if (!string.IsNullOrEmpty(order.ErrorMsg))
                        {
                            errorStr += order.ErrorMsg + "；";
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {
                                order.Logisticscompany = "";
                                order.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(order);
                            }
                            else
                            {
                                // An order that did get a number has its company and print
                                // template restored from PPCod when PPCod splits into four
                                // ';'-separated parts: company name, company id, template name and
                                // template id. The order is saved either way.
                                if (!string.IsNullOrEmpty(order.PPCod) && order.PPCod.Contains(";"))
                                {
                                    string[] str = order.PPCod.Split(';');
                                    if (str.Length == 4)
                                    {
                                        order.Logisticscompany = str[0];
                                        order.Logisticscompanyid = DataConvert.ToInt(str[1]);
                                        order.Logisticsprinttmpname = str[2];
                                        order.Logisticsprinttmpid = DataConvert.ToInt(str[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(order);
                            }
                        }
                        else
                        {
                            ToolServer.ConfigData.GetUserConfig("AppConfig", "SinglePrint", order.Ordercode + "IsSinglePrinted", "true");
                            continue;
                        }
                    }
                }
            }
            // The failure list is shown in a modal record dialog, so the print views below are
            // refreshed only after it closes.
            if (!string.IsNullOrEmpty(errorStr))
            {
                errorStr = errorStr.Trim(',');

                string str1 = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + errorStr;
                ShowLogisticsNoRecordView.Start(str1);
                ShowLogisticsNoRecordView.ShowDialog();
            }
            string notPrintOrderMsg = string.Empty;
            //如果快递是单独打印并且是单独打印
            if (isSingle)
            {
                // In single-print mode, a preview refreshes the grid chosen by
                // isLogisticsAndDelivery and then calls LogisticsPrintedView, while a real run
                // calls LogisticsPrinted. Either call can fill notPrintOrderMsg through ref.
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(logisticsOrderList);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(logisticsOrderList);
                    }
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(logisticsOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, allBillOrderInfo, ref notPrintOrderMsg);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(logisticsOrderList, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, allBillOrderInfo, ref notPrintOrderMsg);
                }
                if (!string.IsNullOrEmpty(notPrintOrderMsg))
                {
                    // Messages that mention an order number (订单编号) go to the record dialog, and
                    // any other message is shown on the single-print view.
                    if (notPrintOrderMsg.Contains("订单编号"))
                    {
                        ShowLogisticsNoRecordView.Start(notPrintOrderMsg);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(notPrintOrderMsg);
                    }
                }
            }
            else
            {
                // In batch mode, a preview only refreshes LogisticsPrintSetView's grid. A real run
                // closes that view and loads the groups into LogisticsPluralityPrintView.
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(logisticsOrderList);
                }
                else
                {
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(logisticsOrderList);
                }
            }
            // The uploaded count is the size of the filtered, saved and checked order list, so it
            // includes groups a preview left out.
            UploadPrintedNums(_billOrderList.Count, true);
        }

        /// <summary>
        /// Discards each distinct waybill number once and clears it from every order that shares
        /// it. The returned string joins the errors of failed discards with ';' and is empty when
        /// all succeed. After any success, updatedOrderList is replaced with the cleared orders.
        /// </summary>
        public string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            //共享物流单号的订单需循环废弃。
            //一张物流单号对应一个订单
            IList<Bill_order> AllBillorders = new List<Bill_order>();
            bool isNew;
            // Keeps the first order for each Logisticsno: the inner loop ends with isNew true only
            // when no kept order matched. For A(111), B(111), C(222), the kept list is A, C.
            foreach (Bill_order item in _billOrderList)
            {
                isNew = false;
                if (AllBillorders.Count > 0)
                {
                    foreach (Bill_order addedOrder in AllBillorders)
                    {
                        if (addedOrder.Logisticsno == item.Logisticsno)
                        {
                            isNew = false;
                            break;
                        }
                        isNew = true;
                    }
                }
                else
                {
                    isNew = true;
                }

                if (isNew)
                {
                    AllBillorders.Add(item);
                }
            }

            string errorMsg = string.Empty;
            IList<Bill_order> allOrders = new List<Bill_order>();
            foreach (Bill_order billOrders in AllBillorders)
            {
                //查出相同面单号后的订单
                IList<Bill_order> orders = _orderListService.GetOrderByLogisticNo(billOrders.Logisticsno);

                // The shop used for the discard is PrintedShopId when it is non-zero, otherwise
                // the PddChoiceShopid setting, otherwise the order's own Shopid. The order's
                // Shopid is also passed as a separate argument.
                int shopId = 0;
                if (billOrders.PrintedShopId != 0)
                {
                    shopId = billOrders.PrintedShopId;
                }
                else
                {
                    shopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", ""));
                    if (shopId == 0)
                    {
                        shopId = billOrders.Shopid;
                    }
                }

                string error = string.Empty;

                if (isPddNot)
                {
                    error = PddWaybillCodeGetPresenter.NotPddWaybillDiscard(billOrders.Logisticsno, billOrders.Logisticscompanyid);
                }
                else
                {
                    error = PddWaybillCodeGetPresenter.PddWaybillDiscard(billOrders.Logisticsno, shopId, billOrders.Logisticscompanyid, billOrders.Shopid);
                }

              
                // On success, every order the service returned for that number is cleared: its
                // number, company, package flag and Deliveryprintno. Each order is collected into
                // allOrders.
                if (string.IsNullOrEmpty(error))
                {
                    #region 废弃成功
                    string oldLogisticsNo;
                    foreach (Bill_order order in orders)
                    {
                        oldLogisticsNo = order.Logisticsno;
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;
                        order.Deliveryprintno = "";
                        allOrders.Add(order);
                        //将废弃的单号从订单的废弃单号中去掉
                        Bill_LogisticsNoCount logisticsCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                        if (logisticsCount != null)
                        {
                            string newLogisticsNo = string.Empty;
                            // The old number is cut out of the stored list, and the list is then
                            // rebuilt without empty entries. Example: "111,222,333" without "222"
                            // gives "111,,333", which becomes "111,333". When no comma remains,
                            // the replaced text is kept as it is.
                            logisticsCount.LogisticsNo = logisticsCount.LogisticsNo.Replace(oldLogisticsNo, "");
                            if (logisticsCount.LogisticsNo.Contains(","))
                            {
                                string[] arrLogistics = logisticsCount.LogisticsNo.Split(',');
                                foreach (string arrLogistic in arrLogistics)
                                {
                                    if (!string.IsNullOrEmpty(arrLogistic))
                                    {
                                        newLogisticsNo += arrLogistic + ",";
                                    }
                                }
                                logisticsCount.LogisticsNo = newLogisticsNo.Trim(',');
                            }
                            logisticsCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticsCount);
                        }
                    }
                    // allOrders keeps growing across the outer loop, so each successful discard
                    // passes every order cleared so far, and updatedOrderList ends up holding all
                    // of them.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(allOrders);
                    updatedOrderList = allOrders;
                    //存储订单号
                    SaveWaybillCountRecord(billOrders.Ordercode, billOrders.Logisticsno, billOrders.Logisticscompanyid, billOrders.Logisticscompany, 0, "拼多多电子面单接口", 2);
                    #endregion
                }
                else
                {
                    // A failed discard leaves its orders untouched and only adds its error text.
                    errorMsg += error + ';';
                    continue;
                }
            }
            return errorMsg;
        }

        /// <summary>
        /// Requests a new waybill for one order per distinct current number, so other orders
        /// sharing that number are not reissued here. updatedOrderList must already be a list,
        /// because successful orders are added to it. The returned string joins failures with '；'
        /// and is empty when all succeed.
        /// </summary>
        public string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            //一张物流单号对应一个订单
            string errorMsg = string.Empty;
            IList<Bill_order> AllBillorders = new List<Bill_order>();
            bool isNew;
            foreach (Bill_order item in _billOrderList)
            {
                isNew = false;
                if (AllBillorders.Count > 0)
                {
                    foreach (Bill_order addedOrder in AllBillorders)
                    {
                        if (addedOrder.Logisticsno == item.Logisticsno)
                        {
                            isNew = false;
                            break;
                        }

                        isNew = true;
                    }
                }
                else
                {
                    isNew = true;
                }

                if (isNew)
                {
                    AllBillorders.Add(item);
                }
            }
            foreach (Bill_order bill_order in AllBillorders)
            {
                //重新获取新物流单号
                Bill_orders convert = GetConvertOrder(bill_order);

                Bill_orders outInput;

                if (isPddNot)
                {
                    outInput = PddWaybillCodeGetPresenter.NotPddNewWaybillGet(convert, 22);
                }
                else
                {
                    outInput = PddWaybillCodeGetPresenter.PddNewWaybillGet(convert, 22);
                }

                // A result with ErrorMsg only adds to the message; the order is not passed to
                // GetBill and is not saved.
                if (!string.IsNullOrEmpty(outInput.ErrorMsg))
                {
                    errorMsg += outInput.ErrorMsg + "；";
                }
                else
                {
                    // GetBill receives the order together with the returned Bill_orders. The order
                    // is then saved through UpdateOrderLogisticNo in a one-item list, so each
                    // success is stored even if a later order fails.
                    GetBill(bill_order, outInput, 0);
                    IList<Bill_order> orderList = new List<Bill_order>();
                    orderList.Add(bill_order);
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orderList);
                    updatedOrderList.Add(bill_order);
                }
            }

            return errorMsg;
        }

        /// <summary>
        /// 下载订单菜鸟电子面单弹窗
        /// </summary>
        public void ShowNotPddSetView()
        {
            // PddWaybillPrint calls this when the NotPdd route has no stored token; the dialog
            // itself is opened by OrderPrintByCaiNiaoPresenter.
            OrderPrintByCaiNiaoPresenter.showNotPddSetView();
        }

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            IList<Bill_deliveryAddress> billDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddressesList();
            return billDeliveryAddress;
        }

        /// <summary>
        /// These delegates describe native entry points. Any instance handed to native code must
        /// stay referenced for as long as native code may call it, or the garbage collector can
        /// reclaim it.
        /// </summary>
        public delegate int ClosePrinterManager();

        public delegate int InitPrinterManager(char[] url);

        /// <summary>
        /// StdCall fixes the calling convention of the function pointer made from this delegate.
        /// The callback gets its text as a raw pointer, so the handler must marshal it to a string
        /// itself.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);
    }
}
