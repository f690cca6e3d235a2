/*
 * Requests and prints electronic waybills for a batch of orders, and also cancels or reissues
 * waybill numbers. TMSPrint first saves the orders and can filter them by reachable province
 * through a dialog. It then groups them by logistics company, decrypts them and converts each
 * order into a Bill_orders copy for TmsWaybillCodeGetPresenter. The returned waybill data is
 * copied back onto the original orders, failures and successes are recorded, and the groups go to
 * a print view. TMSDisCard and TMSNewWaybillCodeGet send one request per distinct waybill number
 * and then update the stored orders. All of these read shared presenter members such as
 * ShipTmpAndLogisticNoPresenter.ShipTemplate and _orderListService.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.PDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Top.Api;
using Top.Api.Domain;
using Top.Api.Response;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.PDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IPresenter.IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// isUnite is passed to the company grouping and sysId to the waybill request.
        /// isCaiNiaoPrint is stamped on every order and passed to the request and print calls.
        /// isView keeps only the first company group. isSingle picks the single-print path, and
        /// isLogisticsAndDelivery picks which single-print grid is refreshed. The method returns
        /// early if the province dialog is cancelled, no orders remain, the sender address is
        /// unresolved or decryption leaves nothing.
        /// </summary>
        public void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle,
            bool isLogisticsAndDelivery,int sysId)
        {
            // The saved list replaces the caller's list for the rest of the method. Because the
            // result is taken with an `as` cast, it is null if Excute returns anything other than
            // an IList<Bill_order>.
            _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", SaveOrder, _billOrderList) as IList<Bill_order>;

            //不去检测省份
            if (!DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                //判断是否有订单符合全峰可达网点地址
                Dictionary<Bill_order, string> dicBillOrderReachableProvince = null;
                IList<Bill_order> removedList = null;
                Dictionary<Bill_order, bool> dicBillOrderPriorityToPrint = null;
                int totalCount = 0;
                Dictionary<Bill_order, LogisticsPartner> dicBillOrderUnReachablePartnerList = null;
                bool isQfkdCompany = false;
                // Count is never negative, so this test only guards against a null list before the
                // company code is looked up.
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    // Only the QFKD company uses this presenter's own Bill_order-based
                    // reachability check. Every other company goes through
                    // LogisticsAddressReachablePresenter on converted orders.
                    if (GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid) == "QFKD")
                    {
                        isQfkdCompany = true;
                    }
                }
                if (isQfkdCompany)
                {
                    // The result array is read by position: 0 maps orders to province text, 1 to
                    // an unreachable partner, 2 to a print-priority flag, 3 is the removed list
                    // and 4 is the count that decides whether the dialog is shown.
                    var re = SmartCheckProvinceWithBill(_billOrderList);
                    dicBillOrderReachableProvince = re[0] as Dictionary<Bill_order, string>;
                    dicBillOrderUnReachablePartnerList = re[1] as Dictionary<Bill_order, LogisticsPartner>;
                    dicBillOrderPriorityToPrint = re[2] as Dictionary<Bill_order, bool>;
                    removedList = re[3] as IList<Bill_order>;
                    totalCount = DataConvert.ToInt(re[4]);
                }
                else
                {
                    var oc = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList),
                        ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    // These maps are keyed by converted Bill_orders and have to be turned back
                    // into Bill_order keys before the dialog can use them.
                    Dictionary<Bill_orders, string> dicConvertOrderReachableProvince = oc[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, LogisticsPartner> dicConvertOrderUnReachablePartnerList = oc[1] as Dictionary<Bill_orders, LogisticsPartner>;
                    Dictionary<Bill_orders, bool> dicConvertOrderPriorityToPrint = oc[2] as Dictionary<Bill_orders, bool>;
                    removedList = oc[3] as IList<Bill_order>;
                    totalCount = DataConvert.ToInt(oc[4]);

                    dicBillOrderReachableProvince = ConvertDic(dicConvertOrderReachableProvince);
                    // The two-argument ConvertDic calls take the already converted province map,
                    // so they must run after the province map is converted.
                    dicBillOrderUnReachablePartnerList = ConvertDic(dicBillOrderReachableProvince, dicConvertOrderUnReachablePartnerList);
                    dicBillOrderPriorityToPrint = ConvertDic(dicBillOrderReachableProvince, dicConvertOrderPriorityToPrint);
                }
                // With a count of zero no dialog appears and every order carries on to printing
                // unchanged.
                if (totalCount > 0)
                {
                    ProvincesOrderListView.showView(dicBillOrderPriorityToPrint, dicBillOrderUnReachablePartnerList, dicBillOrderReachableProvince, true);
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps every order and PRINTRIGHT drops the orders the dialog
                    // flagged false. Any other return value, such as a closed dialog, aborts the
                    // whole print.
                    if (returnValue == "PRINTALL")
                    {

                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, bool> dic = ProvincesOrderListView.ReturnDic;
                        // Orders are matched by Id rather than by reference. The inner loop breaks
                        // right after Remove, so the list is never enumerated again once it has
                        // been modified.
                        foreach (var item in dic.Keys)
                        {
                            if (!dic[item])
                            {
                                foreach (var i in _billOrderList)
                                {
                                    if (i.Id == item.Id)
                                    {
                                        if (dic[item] == false)
                                        {
                                            _billOrderList.Remove(i);
                                            break;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // This is reached when the dialog or the earlier save left no orders to print.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = removedList;
                    return;
                }
            }

            Dictionary<string, IList<Bill_order>> dicCompany = new Dictionary<string, IList<Bill_order>>();
            // The orders are grouped by a company key string. Each value list is one company's
            // batch and is used for requesting, copying back and printing.
            dicCompany = ExcuteUseProgessBar.Excute("获取打印编号", AutoSaveLogisticCompany,
                 _billOrderList, isUnite) as Dictionary<string, IList<Bill_order>>;
            bool isDefault = false;
            // Only the first order of the first company group is used for the sender-address check
            // below.
            Bill_order aa = new Bill_order();
            foreach (var item in dicCompany.Keys)
            {
                aa = dicCompany[item][0];
                break;
            }
            // A Deliveryaddressid of 0 means the order has no sender address. That is only
            // accepted when there is at most one stored address, or when one of several is marked
            // default.
            if (aa.Deliveryaddressid == 0)
            {
                IList<Bill_deliveryAddress> list = GetBillDeliveryAddressesList();
                if (list != null && list.Count > 1)
                {
                    foreach (var i in list)
                    {
                        if (i.Isdefault == true)
                        {
                            isDefault = true;
                            break;
                        }
                    }
                    if (!isDefault)
                    {
                        MessageBox.Show("发货人信息无效，请重新选择本地发货人！");
                        return;
                    }
                }
            }
            // In preview only the first company group is kept, so a single company's orders are
            // shown.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> dic = new Dictionary<string, IList<Bill_order>>();
                foreach (var item in dicCompany.Keys)
                {
                    dic.Add(item, dicCompany[item]);
                    break;
                }
                dicCompany = dic;
            }
            Dictionary<string, IList<Bill_orders>> dicMpOrders = new Dictionary<string, IList<Bill_orders>>();
            Dictionary<string, string> decryptErrors = new Dictionary<string, string>();
            //解密                
            _billOrderList = GatewayDecrypt(_billOrderList, 99, out decryptErrors);
            if (_billOrderList == null || _billOrderList.Count <= 0)
            {
                return;
            }
            // Filtration receives all three collections by ref and may replace or change any of
            // them before the conversion loop.
            Filtration(ref _billOrderList, ref dicCompany, ref dicMpOrders);
            // Each order is stamped with isCaiNiaoPrint before conversion so its converted copy
            // carries the flag. A company whose list converts to nothing gets no entry in
            // dicMpOrders.
            foreach (var item in dicCompany.Keys)
            {
                IList<Bill_orders> list = new List<Bill_orders>();
                foreach (var i in dicCompany[item])
                {
                    i.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders convertOrder = GetConvertOrder(i);
                    list.Add(convertOrder);
                }
                if (list.Count > 0)
                {
                    dicMpOrders.Add(item, list);
                }
            }
            if (isSF)
            {
                // The collection step runs when either the month account or the card number is
                // missing from the user config.
                string monthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                string cardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                if (string.IsNullOrEmpty(monthAccount) || string.IsNullOrEmpty(cardNumber))
                {
                    //获取顺丰容云的累计收集的月结账号
                    AddDzmdInfoPresenter.Start();
                }
            }
            // The waybill request works on the converted copies in dicMpOrders, and the results
            // are read back from those copies further down.
            TmsWaybillCodeGetPresenter.TMSPrint(dicMpOrders, isCaiNiaoPrint, sysId, false, null);
            // MLSPrintTime holds a comma-separated history of print times, and each print appends
            // the current "yyyy-MM-dd HH:mm:ss" time.
            string yearMonthDay = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", ""); ;
            string[] arryDateList = yearMonthDay.Split(',');
            // The history is rotated once it has more than five entries: "a,b,c,d,e,f" becomes
            // "b,c,d,e,f,T", where T is the current time. The second test adds the entry count,
            // not the text length, to the 19-character timestamp length.
            if (arryDateList.Length > 5 || (arryDateList.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200))
            {
                bool isFirst = true;
                yearMonthDay = "";
                foreach (string printTime in arryDateList)
                {
                    if (isFirst) { isFirst = false; continue; }
                    else
                    {
                        yearMonthDay += printTime + ",";
                    }
                }
                yearMonthDay += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // When the setting is empty, Split returns one empty entry, so the saved value
                // starts with a comma, as in ",T".
                yearMonthDay += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            yearMonthDay = yearMonthDay.Trim();
            // If the history still reaches 200 characters, everything before the first comma is
            // cut and the leading comma is trimmed away.
            if (yearMonthDay.Length >= 200)
            {
                yearMonthDay = yearMonthDay.Substring(yearMonthDay.IndexOf(',')).Trim(new char[] { ',' });
            }
            ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", yearMonthDay);
            // Results are copied back by matching Ordercode within the same company key. Once the
            // matching key is handled the inner loop breaks, because each key appears only once.
            foreach (var company in dicCompany.Keys)
            {
                foreach (var item in dicMpOrders.Keys)
                {
                    if (item == company)
                    {
                        IList<Bill_orders> billOrdersList = dicMpOrders[item];
                        IList<Bill_order> billOrderList = dicCompany[company];
                        foreach (var i in billOrdersList)
                        {
                            foreach (var order in billOrderList)
                            {
                                if (order.Ordercode == i.Ordercode)
                                {
                                    // These fields were filled on the converted copy during the
                                    // waybill request. ErrorMsg is copied as well, and the loop
                                    // below uses it to decide failure.
                                    order.Logisticsno = i.Logisticsno;
                                    order.ShortAddress = i.ShortAddress;
                                    order.SellShopName = i.SellShopName;
                                    order.PackageCenterCode = i.PackageCenterCode;
                                    order.PackageCenterName = i.PackageCenterName;
                                    order.IsPackage = i.IsPackage;
                                    order.ShippingBranchName = i.ShippingBranchName;
                                    order.ShippingBranchCode = i.ShippingBranchCode;
                                    order.MonthAccount = i.MonthAccount;
                                    order.CardNumber = i.CardNumber;
                                    order.PrintBatchTime = i.PrintBatchTime;
                                    order.PrintPageIndex = i.PrintPageIndex;
                                    order.Buyernick = i.Buyernick;
                                    order.Buyermessage = i.Buyermessage;
                                    order.Orderremark = i.Orderremark;
                                    order.RouteCode = i.RouteCode;
                                    order.ErrorMsg = i.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            // Each failed order adds its service error plus any decryption error, followed by a
            // full-width semicolon.
            string failOrdersCode = string.Empty;
            foreach (var Comany in dicCompany.Keys)
            {
                IList<Bill_order> orderList = dicCompany[Comany];
                if (orderList.Count > 0)
                {
                    foreach (var orderItie in orderList)
                    {
                        if (!string.IsNullOrEmpty(orderItie.ErrorMsg))
                        {
                            #region 
                            string decryptErrorMsg = string.Empty;
                            if (decryptErrors.ContainsKey(orderItie.Ordercode))
                            {
                                decryptErrorMsg = decryptErrors[orderItie.Ordercode];
                            }
                            failOrdersCode += orderItie.ErrorMsg + decryptErrorMsg + "；";

                            // When no waybill number came back, the company name and id are
                            // cleared before saving so the order is not left assigned to that
                            // company.
                            if (string.IsNullOrEmpty(orderItie.Logisticsno))
                            {
                                //获取订单号失败
                                orderItie.Logisticscompany = "";
                                orderItie.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(orderItie);
                            }
                            else
                            {
                                // PPCod is read as "company;companyId;templateName;templateId".
                                // For example "X;3;T;7" sets the company to "X" with id 3 and the
                                // print template to "T" with id 7. Any other part count leaves
                                // these fields as they are.
                                if (!string.IsNullOrEmpty(orderItie.PPCod) && orderItie.PPCod.Contains(";"))
                                {
                                    string[] strPPCOD = orderItie.PPCod.Split(';');
                                    if (strPPCOD.Length == 4)
                                    {
                                        orderItie.Logisticscompany = strPPCOD[0];
                                        orderItie.Logisticscompanyid = DataConvert.ToInt(strPPCOD[1]);
                                        orderItie.Logisticsprinttmpname = strPPCOD[2];
                                        orderItie.Logisticsprinttmpid = DataConvert.ToInt(strPPCOD[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(orderItie);
                            }
                            #endregion
                        }
                        else
                        {
                            //打印成功则增加物流记录表
                            Bill_SplitRecord splitRecord = _orderListService.GetSplitRecord(orderItie.Ordercode, orderItie.Logisticsno, "CN");
                            // A split record is written only when none exists for this order,
                            // waybill and "CN" type, so printing again does not add duplicates.
                            if (splitRecord == null)
                            {
                                splitRecord = new Bill_SplitRecord();
                                splitRecord.OrderCode = orderItie.Ordercode;
                                splitRecord.WaybillCode = orderItie.Logisticsno;
                                splitRecord.PrintType = "CN";
                                splitRecord.IsSinglePrinted = 1;
                                splitRecord.CreateTime = DateTime.Now;
                                _orderListService.InsertOrUpdate(splitRecord);
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(failOrdersCode))
            {
                // Trim removes only ASCII commas at the ends, so the full-width semicolon
                // separators stay in the message.
                failOrdersCode = failOrdersCode.Trim(',');
                string msg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + failOrdersCode;
                this.ShowLogisticsNoRecordView.Start(msg);
                this.ShowLogisticsNoRecordView.ShowDialog();
            }
            string printMsg = string.Empty;
            // In single mode, preview refreshes one of two grids and then calls
            // LogisticsPrintedView, while a real print calls LogisticsPrinted. Both can return a
            // message through printMsg.
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicCompany);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(dicCompany);
                    }
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicCompany, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicMpOrders, ref printMsg);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(dicCompany, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicMpOrders, ref printMsg);
                }
                if (!string.IsNullOrEmpty(printMsg))
                {
                    // Messages that mention "订单编号" (order number) go to the record dialog, and any
                    // other message is shown in the single-print view.
                    if (printMsg.Contains("订单编号"))
                    {
                        this.ShowLogisticsNoRecordView.Start(printMsg);
                        this.ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(printMsg);
                    }
                }
                //打印完之后更新快递单号
                UpLogisticsNosFunction(_billOrderList);
            }
            else
            {
                // In plural mode, preview refreshes the settings view. A real print closes that
                // view and fills the plurality print view.
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(dicCompany);
                }
                else
                {
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(dicCompany);
                }
            }
            // The uploaded count is the size of the list after decryption and Filtration, not the
            // count the caller passed in.
            UploadPrintedNums(_billOrderList.Count, true);
        }
        /// <summary>
        /// 显示取消界面的物流信息
        /// </summary>
        public string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Orders are reduced to one per waybill number so each number is cancelled once. For
            // example, A(W1), B(W1), C(W2) becomes A, C. The inner loop can only leave isNewNumber
            // true if no listed order matched.
            IList<Bill_order> list = new List<Bill_order>();
            foreach (Bill_order item in _billOrderList)
            {
                bool isNewNumber = false;
                if (list.Count > 0)
                {
                    foreach (Bill_order listedOrder in list)
                    {
                        if (listedOrder.Logisticsno == item.Logisticsno)
                        {
                            isNewNumber = false;
                            break;
                        }
                        else
                        {
                            isNewNumber = true;
                        }
                    }
                }
                else
                {
                    isNewNumber = true;
                }
                if (isNewNumber)
                {
                    list.Add(item);
                }
            }
            string msg = string.Empty;
            string ErrorMsg = string.Empty;
            IList<Bill_order> updatedOrderList1 = new List<Bill_order>();
            foreach (Bill_order item in list)
            {
                // Every stored order that shares this waybill number is fetched, so all of them
                // are cleared when the cancel succeeds.
                IList<Bill_order> order = _orderListService.GetOrderByLogisticNo(item.Logisticsno);
                string logisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(item.Logisticscompanyid);
                logisticsCompany = GetCPCode(logisticsCompany);

                // An empty return means the cancel succeeded. Any other text is treated as an
                // error and appended to the result.
                string logisticsNo = TmsWaybillCodeGetPresenter.tmsWaybillDiscard(logisticsCompany, item.Logisticsno);

                if (string.IsNullOrEmpty(logisticsNo))
                {
                    foreach (Bill_order i in order)
                    {
                        string logisticsNos = i.Logisticsno;
                        i.Logisticsno = "";
                        i.Logisticscompany = "";
                        i.IsPackage = 0;
                        i.Deliveryprintno = "";
                        updatedOrderList1.Add(i);

                        Bill_LogisticsNoCount logisticsNoCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(i.Ordercode);
                        if (logisticsNoCount != null)
                        {
                            string logisticsNoCounts = string.Empty;
                            // The cancelled number is removed from the stored comma list, and
                            // empty parts are dropped when the list is rebuilt. For example,
                            // "W1,W2,W3" minus W2 becomes "W1,,W3" and then "W1,W3". Replace
                            // removes every occurrence of the text.
                            logisticsNoCount.LogisticsNo = logisticsNoCount.LogisticsNo.Replace(logisticsNos, "");
                            if (logisticsNoCount.LogisticsNo.Contains(","))
                            {
                                foreach (var j in logisticsNoCount.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(j))
                                    {
                                        logisticsNoCounts += j + ",";
                                    }
                                }
                                logisticsNoCount.LogisticsNo = logisticsNoCounts.Trim(',');
                            }

                            logisticsNoCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticsNoCount);
                        }
                    }
                    // updatedOrderList1 keeps growing across waybills, so each update call and the
                    // ref result hold every order cleared so far.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrderList1);
                    updatedOrderList = updatedOrderList1;
                    SaveWaybillCountRecord(item.Ordercode, item.Logisticsno, item.Logisticscompanyid, item.Logisticscompany, 26, "淘宝菜鸟接口", 2);
                }
                else
                {
                    //取消失败
                    ErrorMsg += logisticsNo + ";";
                }
            }
            // The result is the joined error text from failed cancels, and it is empty when every
            // cancel succeeded.
            return ErrorMsg;
        }

        /// <summary>
        /// 获取新运单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string ErrorMsg = string.Empty;
            IList<Bill_order> sendList = new List<Bill_order>();
            // Requests are deduplicated by the current waybill number, so orders that share a
            // number trigger one request; orders with no number yet each get their own.
            foreach (Bill_order item in _billOrderList)
            {
                bool isNewNumber = false;
                if (sendList.Count > 0)
                {
                    foreach (Bill_order listedOrder in sendList)
                    {
                        if (!string.IsNullOrEmpty(item.Logisticsno) && listedOrder.Logisticsno == item.Logisticsno)
                        {
                            isNewNumber = false;
                            break;
                        }
                        else
                        {
                            isNewNumber = true;
                        }
                    }
                }
                else
                {
                    isNewNumber = true;
                }
                if (isNewNumber)
                {
                    sendList.Add(item);
                }
            }
            //获取单号
            foreach (Bill_order item in sendList)
            {
                // Each distinct order is converted and sent for a new number. A non-empty ErrorMsg
                // on the returned copy counts as failure, and nothing is saved for that order.
                Bill_orders convertOrder = GetConvertOrder(item);
                Bill_orders convertOrderUpdated = TmsWaybillCodeGetPresenter.tmsNewWaybillGet(convertOrder, 26);
                if (!string.IsNullOrEmpty(convertOrderUpdated.ErrorMsg))
                {
                    ErrorMsg += convertOrderUpdated.ErrorMsg + "；";
                }
                else
                {
                    // GetBill copies the new waybill data from the returned copy onto the original
                    // order before it is saved and reported.
                    GetBill(item, convertOrderUpdated, 0);

                    IList<Bill_order> changeList = new List<Bill_order>();
                    changeList.Add(item);
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(changeList);
                    // The caller must pass a non-null updatedOrderList, because successes are
                    // added to it. UpLogisticsNosFunction then runs on the whole accumulated list
                    // after each success.
                    updatedOrderList.Add(item);

                    UpLogisticsNosFunction(updatedOrderList);
                }
            }
            return ErrorMsg;
        }
        /// <summary>
        /// 显示菜鸟参数配置面单
        /// </summary>
        public void ShowTMSSetView()
        {
            // This only delegates to the settings view of OrderPrintByCaiNiaoPresenter.
            OrderPrintByCaiNiaoPresenter.showSetView();
        }
        /// <summary>
        /// 获取物流公司编码-淘宝
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetCPCode(string cpCode)
        {
            // Four short company codes are swapped for the codes passed to the discard call. Any
            // other value, null included, is returned unchanged.
            if (cpCode == "RFD")
            {
                cpCode = "100004928";
            }
            else if (cpCode == "YZBK")
            {
                cpCode = "5000000007756";
            }
            else if (cpCode == "AN")
            {
                cpCode = "2608021499_235";
            }
            else if (cpCode == "KY")
            {
                cpCode = "CN7000001003751";
            }
            return cpCode;
        }
    }
}
