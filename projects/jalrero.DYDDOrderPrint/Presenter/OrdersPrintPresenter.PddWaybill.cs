using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.DbEntity;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.IView;
using jalrero.DYDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Top.Api.Domain;

namespace jalrero.DYDDOrderPrint.Presenter
{
    /// <summary> 订单打印前台展现类
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 函数
        /// <summary>
        /// 获取订单并和地址匹配
        /// 
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        /// <param name="isUnite">是否合符订单</param>
        /// <param name="isSF">是否顺丰</param>
        /// <param name="isCaiNiaoPrint">是否打印菜鸟</param>
        public void PddWaybillPrint(IList<Bill_order> billOrderList,
                                             bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView,bool isSingle, bool isLogisticsAndDelivery, int sysId, bool isPddNot)
        {
            // When isPddNot is set and no PDD token is stored in user config, the non-PDD settings
            // view is shown; printing then carries on whatever the user did in that view.
            if(isPddNot)
            {
                if (string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "")))
                {
                    ShowNotPddSetView();
                }
            }
            #region
            // Set when at least one order is dropped for an incomplete receiver address; only then
            // does newOrder replace the input list, so newOrder is otherwise ignored.
            bool is2_3_4 = false;//订单收件人地址没有补全，即收件省市不全
            Sys_sysDistrict current = null;
            Sys_sysDistrict parentDis = null;
            IList<Bill_order> newOrder = new List<Bill_order>();

            // Orders are sorted by their Receiverdistrict text: with no space the district id is
            // checked in base data, exactly three space-separated parts counts as a full address,
            // and any other spaced form is checked again by id.
            foreach (var item in billOrderList)
            {
                if (!item.Receiverdistrict.Trim().Contains(" "))
                {
                    // The district is looked up by id and then its parent; if either lookup
                    // returns null the order is not added to newOrder and the flag is not set.
                    current = ToolServer.BaseData.GetDistrictById(item.Receiverdistrictid);
                    if (current != null)
                    {
                        parentDis = ToolServer.BaseData.GetDistrictById(current.Parentid);
                        if (parentDis != null)
                        {
                            //是第一级，省
                            if (parentDis.Parentid == 0)
                            {

                                // The parent is top-level, so the order's district sits directly
                                // under it; the order is kept only when that parent's name
                                // contains 省, 新疆 or 内蒙, otherwise it is flagged as lacking a
                                // district level.
                                if (!(parentDis.District.Contains("省") || parentDis.District.Contains("新疆") || parentDis.District.Contains("内蒙")))
                                {
                                    is2_3_4 = true;

                                }
                                else
                                {
                                    newOrder.Add(item);
                                }
                            }
                            else
                            {
                                // The parent has a parent of its own, so the address has at least
                                // three levels and is kept.
                                newOrder.Add(item);
                            }
                        }
                    }
                }
                else if (item.Receiverdistrict.Trim().Split(' ') != null && item.Receiverdistrict.Trim().Split(' ').Length == 3)
                {
                    // Three parts, for example "A省 B市 C区", pass without any base-data lookup.
                    newOrder.Add(item);
                }
                else
                {
                    // Spaced text with two, or four or more, parts falls back to the id lookup;
                    // here any district directly under a top-level entry is flagged, with no name
                    // test.
                    current = ToolServer.BaseData.GetDistrictById(item.Receiverdistrictid);
                    if (current != null)
                    {
                        parentDis = ToolServer.BaseData.GetDistrictById(current.Parentid);
                        if (parentDis != null)
                        {
                            //省直辖的行政区
                            if (parentDis.Parentid == 0)
                            {
                                is2_3_4 = true;
                            }
                            else
                            {
                                newOrder.Add(item);
                            }
                        }
                    }
                }
            }
            // Filtered orders are reported once; if none are left, the whole print stops before
            // anything is saved.
            if (is2_3_4)
            {
                XtraMessageBox.Show("部分订单收货地址没有区级，已过滤此类订单，请修改地址后再打印！", "提示");
                billOrderList = newOrder;
                if (billOrderList.Count <= 0)
                    return;
            }
            // The list returned by _ChooseSalerPresenter.SaveOrder replaces the input and is what
            // every later step works on.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);

            #endregion
            // The reachability check runs unless the user config sets MELLEDORCheckProvince to false.
            // The default is "true".
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true")))
            {
                // Both checks return a five-slot object array: slot 0 maps orders to strings, slot
                // 1 to LogisticsPartner, slot 2 to bool flags, slot 3 is an order list and slot 4
                // a count that decides whether the review view opens.
                Dictionary<Bill_order, string> billOrderLogisticsNameList = null;
                IList<Bill_order> oldbillOrderList = null;
                Dictionary<Bill_order, bool> billOrderPrintList = null;
                int ProvincesCount = 0;
                Dictionary<Bill_order, LogisticsPartner> dicCompanyWithBill = null;
                bool isQFKD = false;
                if (billOrderList != null && billOrderList.Count >= 0)
                {
                    // Only the QFKD shipping company uses the local SmartCheckProvinceWithBill on
                    // Bill_order directly; every other company goes through
                    // LogisticsAddressReachablePresenter.
                    if (GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD")
                    {
                        isQFKD = true;
                    }
                }
                if (isQFKD)
                {
                    object[] billOrderListAndProvincesCount = SmartCheckProvinceWithBill(billOrderList);
                    billOrderLogisticsNameList = billOrderListAndProvincesCount[0] as Dictionary<Bill_order, string>;
                    dicCompanyWithBill = billOrderListAndProvincesCount[1] as Dictionary<Bill_order, LogisticsPartner>;
                    billOrderPrintList = billOrderListAndProvincesCount[2] as Dictionary<Bill_order, bool>;
                    oldbillOrderList = billOrderListAndProvincesCount[3] as IList<Bill_order>;
                    ProvincesCount = DataConvert.ToInt(billOrderListAndProvincesCount[4]);
                }
                else
                {
                    //改用物流名称检测检查省市
                    object[] billOrderListAndProvincesCount = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    // The shared presenter works on Bill_orders, so its dictionaries are keyed by
                    // converted orders. ConvertDic maps them back to Bill_order keys. The name
                    // dictionary is converted first because the other two conversions take it as
                    // their key source.
                    var billOrderLogisticsNameList2 = billOrderListAndProvincesCount[0] as Dictionary<Bill_orders, string>;
                    var billOrderDatabaseNameList = billOrderListAndProvincesCount[1] as Dictionary<Bill_orders, LogisticsPartner>;
                    var billOrderPrintList2 = billOrderListAndProvincesCount[2] as Dictionary<Bill_orders, bool>;
                    oldbillOrderList = billOrderListAndProvincesCount[3] as IList<Bill_order>;
                    ProvincesCount = DataConvert.ToInt(billOrderListAndProvincesCount[4]);
                    billOrderLogisticsNameList = ConvertDic(billOrderLogisticsNameList2);
                    dicCompanyWithBill = ConvertDic(billOrderLogisticsNameList, billOrderDatabaseNameList);
                    billOrderPrintList = ConvertDic(billOrderLogisticsNameList, billOrderPrintList2);
                }

                // A positive count opens the review view with the three dictionaries. Its
                // ReturnValue then decides the outcome: PRINTALL keeps every order, PRINTRIGHT
                // removes the orders the view marked false, and any other value, such as closing
                // the view, cancels printing.
                if (ProvincesCount > 0)
                {
                    ProvincesOrderListView.showView(billOrderPrintList, dicCompanyWithBill, billOrderLogisticsNameList, true);
                    //判断是全部打印还是只打印合符规则的订单，当不涉及订单过滤时，billOrderPrintList 所有的值都设置为true
                    switch (ProvincesOrderListView.ReturnValue)
                    {
                        case ("PRINTALL"):
                            break;
                        case ("PRINTRIGHT"):
                            Dictionary<Bill_order, bool> PrintDic = ProvincesOrderListView.ReturnDic;
                            // Matching is by Id, so a key from the view only needs the same Id as
                            // a list item for that item to be removed.
                            foreach (var BillOrder in PrintDic.Keys)
                            {
                                if (PrintDic[BillOrder] == false)
                                {
                                    foreach (var aa in billOrderList)
                                    {
                                        if (aa.Id == BillOrder.Id)
                                        {
                                            if (PrintDic[BillOrder])
                                                break;
                                            // The break right after Remove stops the foreach
                                            // before its enumerator advances over the changed
                                            // list, which would otherwise throw.
                                            billOrderList.Remove(aa);
                                            break;
                                        }
                                    }

                                }
                            }
                            break;
                        default:
                            return;
                    }
                }
                // If no orders are left after the review, the user is told to change the waybill
                // or the template's destinations, and printing stops.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = oldbillOrderList;
                    return;
                }
            }

            // SaveLogisticCompany runs under a progress bar with the orders, isUnite and true;
            // slot 0 of its result groups orders by a logistics key and slot 1 is read into
            // strSingleSendResult.
            object[] objSaveResult = ExcuteUseProgessBar.Excute("处理订单信息", SaveLogisticCompany, billOrderList, isUnite, true) as object[];

            //对列表进行分捡
            Dictionary<string, IList<Bill_order>> logisticsDivOrderDic = objSaveResult[0] as Dictionary<string, IList<Bill_order>>;

            string strSingleSendResult = DataConvert.ToString(objSaveResult[1]);

            // In preview mode only the first group the dictionary enumerates is kept, so a single
            // group is previewed.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> mdic = new Dictionary<string, IList<jalrero.DYDDOrderPrint.DbEntity.Bill_order>>();
                foreach (string key in logisticsDivOrderDic.Keys)
                {
                    mdic.Add(key, logisticsDivOrderDic[key]);
                    break;
                }
                logisticsDivOrderDic = mdic;
            }

            // Each group is converted to Bill_orders for the waybill request, with IsCaiNiaoPrint
            // set on the source order before GetConvertOrder is called; empty groups are left out
            // of logisticsPrintedOrderDic.
            Dictionary<string, IList<Bill_orders>> logisticsPrintedOrderDic = new Dictionary<string, IList<Bill_orders>>();
            foreach (var item in logisticsDivOrderDic.Keys)
            {
                IList<Bill_orders> noBillOrders = new List<Bill_orders>();
                foreach (var BillOrder in logisticsDivOrderDic[item])
                {
                    BillOrder.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders order = GetConvertOrder(BillOrder);
                    noBillOrders.Add(order);
                }
                if (noBillOrders.Count > 0)
                {
                    logisticsPrintedOrderDic.Add(item, noBillOrders);
                }

            }

            #region 替换拼多多取号
            // isPddNot chooses the non-PDD or PDD waybill request. Both take the grouped
            // Bill_orders, and the copy-back below reads waybill numbers, routing data and
            // ErrorMsg from those same objects.
            if (isPddNot)
            {
                PddWaybillCodeGetPresenter.NotPddWaybillPrint(logisticsPrintedOrderDic, isCaiNiaoPrint, sysId, false, null);
            }
            else
            {
                PddWaybillCodeGetPresenter.PddWaybillPrint(logisticsPrintedOrderDic, isCaiNiaoPrint, sysId, false, null);
            }
            #endregion
            #region 记录打印面单时间
            // MLSPrintTime holds recent print times as a comma-separated list. When it already has
            // more than five entries, or the entry count plus the 19-character timestamp reaches
            // 200, the oldest entry is dropped before the new one is appended; for example, six
            // entries become five plus now, so the list stays at six.
            string printTimeStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] printTimeSplit = printTimeStr.Split(',');
            if (printTimeSplit.Length > 5 || (printTimeSplit.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                bool isFirst = true;
                printTimeStr = "";
                foreach (var perPrintTime in printTimeSplit)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue;
                    }
                    printTimeStr += perPrintTime + ",";
                }
                printTimeStr += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // An empty setting splits into one empty entry, so the first write yields ",time",
                // and that empty leading entry is the one dropped later.
                printTimeStr += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            printTimeStr = printTimeStr.Trim();
            if (printTimeStr.Length >= 200)
            {
                // A last guard on length: cutting at the first comma and trimming commas removes
                // the oldest entry. Six timestamps with their five commas take 119 characters, so
                // this only triggers when the stored text is longer.
                printTimeStr = printTimeStr.Substring(printTimeStr.IndexOf(',')).Trim(',');
            }
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", printTimeStr);
            #endregion


            #region 返回物流面单号
            // Groups are matched by key and orders by Ordercode, and the waybill, package, branch,
            // account, print batch, buyer and error fields are copied back onto each Bill_order; a
            // Bill_order with no matching Ordercode keeps its old values.
            foreach (var key in logisticsDivOrderDic.Keys)
            {
                foreach (var key_1 in logisticsPrintedOrderDic.Keys)
                {
                    //从Bill_orders放回到Bill_order
                    if (key_1 == key)
                    {
                        IList<Bill_orders> orders = logisticsPrintedOrderDic[key_1];
                        IList<Bill_order> olist = logisticsDivOrderDic[key];
                        foreach (var _orders in orders)
                        {
                            foreach (var o1 in olist)
                            {
                                if (o1.Ordercode == _orders.Ordercode)
                                {
                                    o1.Logisticsno = _orders.Logisticsno;
                                    o1.ShortAddress = _orders.ShortAddress;
                                    o1.SellShopName = _orders.SellShopName;
                                    o1.PackageCenterCode = _orders.PackageCenterCode;
                                    o1.PackageCenterName = _orders.PackageCenterName;
                                    o1.IsPackage = _orders.IsPackage;
                                    o1.ShippingBranchName = _orders.ShippingBranchName;
                                    o1.ShippingBranchCode = _orders.ShippingBranchCode;
                                    o1.MonthAccount = _orders.MonthAccount;
                                    o1.CardNumber = _orders.CardNumber;
                                    o1.PrintBatchTime = _orders.PrintBatchTime;
                                    o1.PrintPageIndex = _orders.PrintPageIndex;
                                    o1.Buyernick = _orders.Buyernick;
                                    o1.Buyermessage = _orders.Buyermessage;
                                    o1.Orderremark = _orders.Orderremark;
                                    //申通路由编码
                                    o1.RouteCode = _orders.RouteCode;
                                    o1.ErrorMsg = _orders.ErrorMsg;
                                }
                            }
                        }
                        // Dictionary keys are unique, so once the matching group has been copied
                        // the inner key scan stops.
                        break;
                    }
                }
            }
            #endregion

            // Orders with an ErrorMsg are gathered into one message, joined by full-width
            // semicolons.
            string strErrorMsg = string.Empty;
            IList<Bill_order> updatedOrderList = new List<Bill_order>();
            //dic 的key = LogisticsCompany
            foreach (var key in logisticsDivOrderDic.Keys)
            {
                IList<Bill_order> billOrderPrinted = logisticsDivOrderDic[key];
                if (billOrderPrinted.Count > 0)
                {
                    foreach (var _bill_order in billOrderPrinted)
                    {
                        if (!string.IsNullOrEmpty(_bill_order.ErrorMsg))
                        {//等于错误，写入错误
                            strErrorMsg += _bill_order.ErrorMsg + "；";
                            // Without a waybill number, the order's logistics company name and id
                            // are cleared.
                            if (string.IsNullOrEmpty(_bill_order.Logisticsno))//没有快递面单号
                            {
                                _bill_order.Logisticscompany = "";
                                _bill_order.Logisticscompanyid = 0;
                                updatedOrderList.Add(_bill_order);
                            }
                            else
                            {
                                //special 辅助提取物流公司，和物流模板
                                if (!string.IsNullOrEmpty(_bill_order.PPCod) && _bill_order.PPCod.Contains(";"))
                                {
                                    string[] specArray = _bill_order.PPCod.Split(';');
                                    if(specArray.Length == 4)
                                    {
                                        _bill_order.Logisticscompany = specArray[0];
                                        _bill_order.Logisticscompanyid = DataConvert.ToInt(specArray[1]);
                                        _bill_order.Logisticsprinttmpname = specArray[2];
                                        _bill_order.Logisticsprinttmpid = DataConvert.ToInt(specArray[3]);
                                    }                                    
                                }
                                updatedOrderList.Add(_bill_order);
                            }
                        }
                    }
                }
            }

            // Failures are shown in the record dialog before the print step below runs.
            if (!string.IsNullOrEmpty(strErrorMsg))
            {
                strErrorMsg = strErrorMsg.Trim(',');
                string strMsg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + strErrorMsg;

                ShowLogisticsNoRecordView.Start(strMsg);
                ShowLogisticsNoRecordView.ShowDialog();
            }

            string strMsgString = string.Empty;

            // Single printing: in preview mode one of two grids is refreshed, chosen by
            // isLogisticsAndDelivery, and then LogisticsPrintedView is called; otherwise
            // LogisticsPrinted is called. Both fill strMsgString by reference.
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(logisticsDivOrderDic);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(logisticsDivOrderDic);
                    }
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(logisticsDivOrderDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, logisticsPrintedOrderDic, ref strMsgString);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(logisticsDivOrderDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, logisticsPrintedOrderDic, ref strMsgString);
                }

                //快递单不足时给用户提供预警信息显示，如果返回的消息包含有"订单编号"，则显示带表格预警界面，否则按现有逻辑显示带提示信息框的界面
                if (!string.IsNullOrEmpty(strMsgString))
                {
                    // A message containing 订单编号 is shown as a table in the record view; any other
                    // text goes to the single-print view's message box.
                    if (strMsgString.Contains("订单编号"))
                    {
                        ShowLogisticsNoRecordView.Start(strMsgString);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(strMsgString);
                    }
                }
            }
            else
            {
                // Multi printing only refreshes a grid: the print-set view in preview mode,
                // otherwise the set view is closed and the plurality view shows the groups.
                if (isView)
                    LogisticsPrintSetView.RefDataGrid(logisticsDivOrderDic);
                else
                {
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(logisticsDivOrderDic);
                }
            }
            // The count uploaded is that of billOrderList after filtering and review, not of the
            // single group kept for preview.
            UploadPrintedNums(billOrderList.Count, true);

        }

        /// <summary>退回单号
        /// 
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <param name="isPddNot"> 是否启用拼多多 true不启用</param>
        /// <returns></returns>
        public string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            #region  去重相同的运单号
            // Duplicates by Logisticsno are removed, keeping the first order for each number, so
            // each number is discarded once; the lookup below already returns every order sharing
            // it.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            foreach (var _order in _billOrderList)
            {
                bool isadd = false;
                if (billOrderList.Count > 0)
                {
                    foreach (var listo in billOrderList)
                    {
                        // isadd ends true only if no accepted order has the same number; a match
                        // sets it false and stops the scan.
                        if (listo.Logisticsno == _order.Logisticsno)
                        {
                            isadd = false;
                            break;
                        }
                        else
                        {
                            isadd = true;
                            continue;
                        }
                    }
                }
                else
                {
                    isadd = true;
                }
                if (isadd)
                {
                    billOrderList.Add(_order);
                }
            }
            #endregion
            string strErrorMsg = string.Empty;
            IList<Bill_order> cancelledOrderList = new List<Bill_order>();
            foreach (var _bill_order in billOrderList)
            {//退回电子面单号
                #region 调用退单号相关电子面单号
                // All orders sharing this waybill number are fetched so that every one of them is
                // cleared if the discard succeeds.
                IList<Bill_order> orelist = _orderListService.GetOrderByLogisticNo(_bill_order.Logisticsno);
                int PrintedShopId = 0;
                // The shop for the PDD call is chosen in order: the order's PrintedShopId, then
                // the PddChoiceShop setting, then the order's own Shopid; a setting that converts
                // to 0 falls through to Shopid.
                if (_bill_order.PrintedShopId != 0)
                {
                    PrintedShopId = _bill_order.PrintedShopId;
                }
                else
                {//当printedShopId为0时，废弃面单
                    PrintedShopId = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", ""));
                    if (PrintedShopId == 0)//表示未设置优选店铺，使用单据中店铺
                    {
                        PrintedShopId = _bill_order.Shopid;
                    }
                }
                string errstr = string.Empty;
                // An empty string from either discard call means success, and any other text is an
                // error message. The non-PDD call takes only the number and company id.
                if(isPddNot)
                {
                    errstr = PddWaybillCodeGetPresenter.NotPddWaybillDiscard(_bill_order.Logisticsno, _bill_order.Logisticscompanyid);
                }
                else
                {
                    errstr = PddWaybillCodeGetPresenter.PddWaybillDiscard(_bill_order.Logisticsno, PrintedShopId, _bill_order.Logisticscompanyid, _bill_order.Shopid);
                }
                
                if (string.IsNullOrEmpty(errstr))
                {//正确
                    foreach (var orders in orelist)
                    {
                        // The number is kept in loName before it is cleared, because the count
                        // record below needs it.
                        string loName = orders.Logisticsno;
                        // Each order sharing the number loses its waybill number, company, package
                        // state and delivery print number, and is collected in cancelledOrderList.
                        orders.Logisticsno = "";
                        orders.Logisticscompany = "";
                        orders.IsPackage = 0;//取消打包状态
                        orders.Deliveryprintno = "";
                        cancelledOrderList.Add(orders);

                        //电子面单计数，退单时减少
                        Bill_LogisticsNoCount logisticsNoModel = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(orders.Ordercode);
                        if (logisticsNoModel != null)
                        {
                            string newNos = string.Empty;
                            // The discarded number is cut out of the stored list and empty pieces
                            // are dropped: for example, "A,B,C" without B becomes "A,,C" and then
                            // "A,C", while a lone "B" simply becomes an empty string.
                            logisticsNoModel.LogisticsNo = logisticsNoModel.LogisticsNo.Replace(loName, "");
                            if (logisticsNoModel.LogisticsNo.Contains(","))
                            {
                                foreach (var _logisticsno1 in logisticsNoModel.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(_logisticsno1))
                                        newNos = newNos + _logisticsno1 + ",";
                                }
                                logisticsNoModel.LogisticsNo = newNos.Trim(',');
                            }
                            logisticsNoModel.Modifytime = DateTime.Now;

                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticsNoModel);
                        }
                    }
                    // cancelledOrderList grows across the loop, so each successful discard passes
                    // every order cancelled so far, and updatedOrderList ends up referring to that
                    // same list holding all of them.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(cancelledOrderList);
                    updatedOrderList = cancelledOrderList;

                    // A record of this discard is saved through SaveWaybillCountRecord, with the
                    // order's code and logistics company.
                    SaveWaybillCountRecord(_bill_order.Ordercode, _bill_order.Logisticsno, _bill_order.Logisticscompanyid, _bill_order.Logisticscompany, 0, "拼多多电子面单接口", 2);
                }
                else
                {
                    // A failure is appended with a semicolon and the loop moves on, so one failed
                    // number does not stop the others.
                    strErrorMsg = strErrorMsg + errstr + ";";
                }
                #endregion
            }

            // An empty return means every distinct number was discarded.
            return strErrorMsg;
        }

        /// <summary>
        /// Delegates to OrderPrintByCaiNiaoPresenter; PddWaybillPrint calls it when isPddNot is set
        /// and no PDD token is stored.
        /// </summary>
        public void ShowNotPddSetView()
        {
            OrderPrintByCaiNiaoPresenter.showNotPddSetView();
        }
        #endregion

    }
}
