/*
 * Sends batches of orders to the CaiNiao electronic-waybill service, then prints or previews them;
 * it also voids waybills and fetches new ones for hand-entered orders. TMSPrint saves the orders
 * and can filter them by whether the destination province is reachable. It then groups them by
 * logistics company and converts each group to Bill_orders for the waybill request. Returned
 * fields are copied back onto the original Bill_order objects by order code. Failures are
 * collected into one message and the groups go to the single- or multi-copy print views.
 * TMSDisCard and TMSNewWaybillCodeGet each first drop orders that share a waybill number, then
 * call the waybill presenter once per remaining order.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 菜鸟打印

        /// <summary>
        /// 菜鸟打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite">是否合并订单后电子面单</param>
        public void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle,
            bool isLogisticsAndDelivery, int sysId)
        {
            // The checkbox state is stored as the text "true" or "false" in the user config, so
            // the last CaiNiao choice is remembered between runs.
            string isCaiNiao = string.Empty;
            if (isCaiNiaoPrint)
            {
                isCaiNiao = "true";
            }
            else
            {
                isCaiNiao = "false";
            }
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", isCaiNiao);
            // Orders are saved before any waybill work, and the returned list replaces the
            // incoming one, so every later step works on the saved instances.
            _billOrderList = this._ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            //省判断是初始配置参数，用来控制订单打印之前是否要弹出 订单到达地不统一的提示。
            bool isChecked = !DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            #region 判断省份是否一致
            // The province check runs unless the NotCheckProvince setting is true; an absent
            // setting reads as "false", so the check is on by default.
            if (isChecked)
            {
                object[] obj = null;
                Dictionary<Bill_order, string> areasDic = null;
                IList<Bill_order> convertedOrderList = null;
                Dictionary<Bill_order, bool> chooseFlap = null;
                int chooseFlag = 0;
                Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> purposeDic = null;
                bool isArealedgy = false;
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    // Only the ship template's company code decides which checker runs: "QFKD"
                    // uses the local checker, every other code uses the shared reachability
                    // presenter.
                    string shipCom = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (shipCom == "QFKD")
                    {
                        isArealedgy = true;
                    }
                }
                if (isArealedgy)
                {
                    // Both checkers return a five-slot object array: area text per order,
                    // logistics partner per order, a reachable flag per order, a converted order
                    // list, and a count read as chooseFlag.
                    obj = SmartCheckProvinceWithBill(_billOrderList);
                    areasDic = obj[0] as Dictionary<Bill_order, string>;
                    purposeDic = obj[1] as Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>;
                    chooseFlap = obj[2] as Dictionary<Bill_order, bool>;
                    convertedOrderList = obj[3] as IList<Bill_order>;
                    chooseFlag = DataConvert.ToInt(obj[4]);
                }
                else
                {
                    // The shared checker works on converted Bill_orders, so its dictionaries are
                    // keyed by Bill_orders; ConvertDic uses the re-keyed areasDic as the map to
                    // turn partner and flag dictionaries back to Bill_order keys.
                    obj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(this.GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Bill_orders, string> areasDic1 = obj[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner> purposeDic1 = obj[1] as Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner>;
                    Dictionary<Bill_orders, bool> chooseFlap1 = obj[2] as Dictionary<Bill_orders, bool>;
                    convertedOrderList = obj[3] as IList<Bill_order>;
                    chooseFlag = DataConvert.ToInt(obj[4]);
                    areasDic = this.ConvertDic(areasDic1);
                    purposeDic = this.ConvertDic(areasDic, purposeDic1);
                    chooseFlap = this.ConvertDic(areasDic, chooseFlap1);
                }
                // A positive chooseFlag opens the province dialog; at zero the full list prints
                // without asking.
                if (chooseFlag > 0)
                {
                    this.ProvincesOrderListView.showView(chooseFlap, purposeDic, areasDic, true);
                    string returned = this.ProvincesOrderListView.ReturnValue;
                    switch (returned)
                    {
                        // "PRINTALL" keeps every order, including ones flagged as unreachable.
                        case "PRINTALL":

                            break;
                        // "PRINTRIGHT" keeps only orders the dialog marked true; each false entry
                        // is matched to the working list by Id and removed.
                        case "PRINTRIGHT":
                            Dictionary<Bill_order, bool> orderDic = this.ProvincesOrderListView.ReturnDic;
                            foreach (Bill_order bill_order in orderDic.Keys)
                            {
                                if (!orderDic[bill_order])
                                {
                                    foreach (Bill_order _bill_order in _billOrderList)
                                    {
                                        if (_bill_order.Id == bill_order.Id)
                                        {
                                            if (orderDic[bill_order])
                                            {
                                                break;
                                            }
                                            // The break right after Remove leaves the foreach
                                            // before its enumerator is used again, so removing
                                            // from the list being iterated does not throw.
                                            _billOrderList.Remove(_bill_order);
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        // Any other dialog result, such as closing it, returns before any waybill
                        // is requested.
                        default:
                            return;
                    }
                }
                // Reached only when the check ran; if filtering removed every order, the user is
                // told and nothing is printed.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    return;
                }
            }
            #endregion 判断省份是否一致
            //遍历订单物流公司都为同一家，分组递交菜鸟
            string autoSaveMsg = string.Empty;
            // Orders are grouped by a string key per logistics company, and each group is
            // submitted separately.
            Dictionary<string, IList<Bill_order>> maxNumGroup =
                ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out autoSaveMsg);
            // Preview keeps only the first group that Keys enumerates, so a preview never opens
            // the multi-waybill screen.
            if (isView)
            {
                //菜鸟打印预览时不展示多物流单打印界面。
                Dictionary<string, IList<Bill_order>> maxNumGroupTmp = new Dictionary<string, IList<Bill_order>>();
                foreach (String key in maxNumGroup.Keys)
                {
                    maxNumGroupTmp.Add(key, maxNumGroup[key]);
                    break;
                }
                maxNumGroup = maxNumGroupTmp;
            }
            // Only groups holding at least one order get an entry here, so later loops over these
            // keys never see an empty group.
            Dictionary<string, IList<Bill_orders>> convertCaiNiaoOrderDic = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in maxNumGroup.Keys)
            {
                IList<Bill_orders> _convertCaiNiaoOrderDic = new List<Bill_orders>();
                IList<Bill_order> _billOrderList2 = maxNumGroup[key];
                foreach (Bill_order _billOrder in _billOrderList2)
                {
                    // The CaiNiao flag is set on the source order before conversion, so the
                    // converted Bill_orders is built from an order that already carries it.
                    _billOrder.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders order = GetConvertOrder(_billOrder);
                    _convertCaiNiaoOrderDic.Add(order);
                }
                if (_convertCaiNiaoOrderDic.Count > 0)
                {
                    convertCaiNiaoOrderDic.Add(key, _convertCaiNiaoOrderDic);
                }
            }
            //顺丰月账户和卡号判断
            if (isSF)
            {
                // For SF, a missing monthly account or card number opens the e-waybill info dialog
                // before the request is made.
                string monthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                string cardNum = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                if (string.IsNullOrEmpty(monthAccount) || string.IsNullOrEmpty(cardNum))
                {
                    AddDzmdInfoPresenter.Start();
                }
            }
            // The copy-back loop below reads waybill numbers and errors from these same
            // Bill_orders objects, so this call must be finished before that loop runs.
            TmsWaybillCodeGetPresenter.TMSPrint(convertCaiNiaoOrderDic, isCaiNiaoPrint, sysId, false, null);
            //记录菜鸟打印时间
            string printPlatStr = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            // MLSPrintTime holds a comma-separated list of print timestamps, oldest first.
            string[] printPlatStrArr = printPlatStr.Split(',');
            // The list is trimmed when it already has more than 5 entries, or when entry count
            // plus the 19-character timestamp reaches 200. Otherwise the new time is appended.
            if (printPlatStrArr.Length > 5 || printPlatStrArr.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                #region 保证字段长度在200内
                // Skipping the first element drops the oldest time: "t1,t2,t3,t4,t5,t6" becomes
                // "t2,t3,t4,t5,t6,now", so the count stays at six.
                bool isFirst = true;
                printPlatStr = "";
                foreach (var bwt in printPlatStrArr)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        printPlatStr = printPlatStr + bwt + ",";
                    }
                }
                printPlatStr += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                #endregion
            }
            else
            {
                // An empty stored value splits into one empty element, so the first recorded value
                // is a comma followed by the time.
                printPlatStr = printPlatStr + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            printPlatStr = printPlatStr.Trim();
            if (printPlatStr.Length >= 200)
            {
                // If the result still reaches 200 characters, everything before the first comma is
                // removed and edge commas are trimmed, dropping one more entry.
                printPlatStr = printPlatStr.Substring(printPlatStr.IndexOf(',')).Trim(',');
            }
            ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", printPlatStr);

            // Results are matched back by Ordercode, not by reference, because the request worked
            // on converted copies; the break stops the key search once the matching group is done.
            foreach (string key in maxNumGroup.Keys)
            {
                foreach (string key2 in convertCaiNiaoOrderDic.Keys)
                {
                    if (key2 == key)
                    {
                        IList<Bill_orders> _ConvertCaiNiaoOrder = convertCaiNiaoOrderDic[key2];
                        IList<Bill_order> _CaiNiaoOrder = maxNumGroup[key];
                        foreach (Bill_orders convertCaiNiaoOrder in _ConvertCaiNiaoOrder)
                        {
                            foreach (Bill_order caiNiaoOrder in _CaiNiaoOrder)
                            {
                                if (caiNiaoOrder.Ordercode == convertCaiNiaoOrder.Ordercode)
                                {
                                    // Besides the waybill number, the copy brings back routing,
                                    // package-centre, branch, SF account, batch and page data,
                                    // buyer text, and the error text used just below.
                                    caiNiaoOrder.Logisticsno = convertCaiNiaoOrder.Logisticsno;
                                    caiNiaoOrder.ShortAddress = convertCaiNiaoOrder.ShortAddress;
                                    caiNiaoOrder.SellShopName = convertCaiNiaoOrder.SellShopName;
                                    caiNiaoOrder.PackageCenterCode = convertCaiNiaoOrder.PackageCenterCode;
                                    caiNiaoOrder.PackageCenterName = convertCaiNiaoOrder.PackageCenterName;
                                    caiNiaoOrder.IsPackage = convertCaiNiaoOrder.IsPackage;
                                    caiNiaoOrder.ShippingBranchName = convertCaiNiaoOrder.ShippingBranchName;
                                    caiNiaoOrder.ShippingBranchCode = convertCaiNiaoOrder.ShippingBranchCode;
                                    caiNiaoOrder.MonthAccount = convertCaiNiaoOrder.MonthAccount;
                                    caiNiaoOrder.CardNumber = convertCaiNiaoOrder.CardNumber;
                                    caiNiaoOrder.PrintBatchTime = convertCaiNiaoOrder.PrintBatchTime;
                                    caiNiaoOrder.PrintPageIndex = convertCaiNiaoOrder.PrintPageIndex;
                                    caiNiaoOrder.Buyernick = convertCaiNiaoOrder.Buyernick;
                                    caiNiaoOrder.Buyermessage = convertCaiNiaoOrder.Buyermessage;
                                    caiNiaoOrder.Orderremark = convertCaiNiaoOrder.Orderremark;
                                    caiNiaoOrder.RouteCode = convertCaiNiaoOrder.RouteCode;
                                    caiNiaoOrder.ErrorMsg = convertCaiNiaoOrder.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            string errorMessege = string.Empty;
            // Only groups that were submitted are checked; each order either reports an error or
            // gets a split record.
            foreach (string key in convertCaiNiaoOrderDic.Keys)
            {
                IList<Bill_order> _billOrderLists = maxNumGroup[key];
                if (_billOrderLists.Count > 0)
                {
                    foreach (Bill_order _billOrder in _billOrderLists)
                    {
                        if(!string.IsNullOrEmpty(_billOrder.ErrorMsg))
                        {
                            // Error texts are joined with a full-width semicolon.
                            errorMessege = errorMessege + _billOrder.ErrorMsg + "；";
                            // A failed order with no waybill number loses its company assignment
                            // and is saved, so it no longer shows as assigned to this carrier.
                            if (string.IsNullOrEmpty(_billOrder.Logisticsno))
                            {
                                _billOrder.Logisticscompany = "";
                                _billOrder.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(_billOrder);
                            }
                            else
                            {
                                // A failed order that still has a waybill number gets its company,
                                // company id, template name and template id restored from PPCod.
                                // This only happens when PPCod splits on ';' into exactly four
                                // parts.
                                if(!string.IsNullOrEmpty(_billOrder.PPCod) && _billOrder.PPCod.Contains(";"))
                                {
                                    string[] ppCodArr = _billOrder.PPCod.Split(';');
                                    if (ppCodArr.Length == 4)
                                    {
                                        _billOrder.Logisticscompany = ppCodArr[0];
                                        _billOrder.Logisticscompanyid = DataConvert.ToInt(ppCodArr[1]);
                                        _billOrder.Logisticsprinttmpname = ppCodArr[2];
                                        _billOrder.Logisticsprinttmpid = DataConvert.ToInt(ppCodArr[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(_billOrder);
                            }
                        }
                        else
                        {
                            //记录菜鸟物流号与订单号关系数据
                            Bill_SplitRecord viewlogis = _orderListService.GetSplitRecord(_billOrder.Ordercode, _billOrder.Logisticsno, "CN");
                            // A "CN" split record linking order code and waybill number is written
                            // only when none exists yet, so printing the same waybill again adds
                            // no duplicate.
                            if (viewlogis == null)
                            {
                                viewlogis = new Bill_SplitRecord();
                                viewlogis.OrderCode = _billOrder.Ordercode;
                                viewlogis.WaybillCode = _billOrder.Logisticsno;
                                viewlogis.PrintType = "CN";
                                viewlogis.IsSinglePrinted = 1;//单张打印
                                viewlogis.CreateTime = System.DateTime.Now;
                                _orderListService.InsertOrUpdate(viewlogis);
                            }
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(errorMessege))
            {
                // Trim(',') removes only ASCII commas at the ends; the full-width separators added
                // above stay in the text.
                errorMessege = errorMessege.Trim(',');
                string msg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + errorMessege;
                ShowLogisticsNoRecordView.Start(msg);

                ShowLogisticsNoRecordView.ShowDialog();
            }
            string showMsg = string.Empty;
            // Single mode refreshes the grid for the chosen layout (waybill plus delivery note, or
            // waybill only), then either previews or prints through the single-print service,
            // which reports back through showMsg.
            if (isSingle)
            {
                if (isView)
                {
                    //预览对象
                    if (isLogisticsAndDelivery)
                    {
                        this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(maxNumGroup);
                    }
                    else
                    {
                        this.LogisticsSinglePrintView.RefDataGrid(maxNumGroup);
                    }
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(maxNumGroup, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, convertCaiNiaoOrderDic, ref showMsg);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(maxNumGroup, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, convertCaiNiaoOrderDic, ref showMsg);
                }
                if (!string.IsNullOrEmpty(showMsg))
                {
                    // A message that names an order number opens the record dialog; any other
                    // message appears in the single-print view.
                    if(showMsg.Contains("订单编号"))
                    {
                        this.ShowLogisticsNoRecordView.Start(showMsg);
                        this.ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        this.LogisticsSinglePrintView.ShowMsg(showMsg);
                    }
                }
            }
            else
            {
                // In multi mode, preview only refreshes the settings grid. Printing closes that
                // window and hands the groups to the multi-copy print view.
                if (isView)
                {
                    //物流单多张
                    this.LogisticsPrintSetView.RefDataGrid(maxNumGroup);
                }
                else
                {
                    this.LogisticsPrintSetView.Close();
                    this.LogisticsPluralityPrintView.RefDataGrid(maxNumGroup);
                }
            }
            // The count comes from the working list after any province filtering; orders that
            // failed to get a waybill are still counted.
            UploadPrintedNums(_billOrderList.Count, true);
        }
        #region 手工单
        /// <summary>
        /// 菜鸟物流废止
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        public string TMSDisCard(IList<Bill_order> _billOrderList,ref IList<Bill_order> updatedOrderList)
        {
            // Orders sharing a waybill number are kept once, so each number is voided only once.
            // For A(W1), B(W1), C(W2), billList holds A and C.
            IList<Bill_order> billList = new List<Bill_order>();
            foreach (Bill_order _billOrder in _billOrderList)
            {
                bool isAdd = false;
                if (billList.Count > 0)
                {
                    foreach (Bill_order addOrder in billList)
                    {
                        if (addOrder.Logisticsno == _billOrder.Logisticsno)
                        {
                            isAdd = false;
                            break;
                        }
                        isAdd = true;
                    }
                }
                else
                {
                    isAdd = true;
                }
                if (isAdd)
                {
                    billList.Add(_billOrder);
                }
            }
            string msg = string.Empty;
            IList<Bill_order> errorOrderList = new List<Bill_order>();
            foreach (Bill_order order in billList)
            {
                // Every stored order carrying this waybill number is loaded, so all orders that
                // shared the number get cleared when it is voided.
                IList<Bill_order> billList2 = _orderListService.GetOrderByLogisticNo(order.Logisticsno);

                // The company id is turned into a code, then GetCPCode rewrites the few codes that
                // have platform-specific values.
                string cp = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
                cp = GetCPCode(cp);
                string result = TmsWaybillCodeGetPresenter.tmsWaybillDiscard(cp, order.Logisticsno);
                // An empty result from the discard call means success; any text is an error and is
                // collected instead.
                if (string.IsNullOrEmpty(result))
                {
                    foreach (Bill_order _order in billList2)
                    {
                        string usedLogisticNo = _order.Logisticsno;
                        // Waybill number, company, package flag and delivery print number are
                        // cleared; the old number is kept in usedLogisticNo for the count record.
                        _order.Logisticsno = "";
                        _order.Logisticscompany = "";
                        _order.IsPackage = 0;
                        _order.Deliveryprintno = "";
                        errorOrderList.Add(_order);
                        Bill_LogisticsNoCount logisticCount = this._ordersPrintLogisticsSingleService.GetLogisticsNoCount(_order.Ordercode);
                        if (logisticCount != null)
                        {
                            string logisticnostr = string.Empty;
                            // The voided number is cut out of the comma list and empty slots are
                            // dropped: "W1,W2,W3" minus W2 gives "W1,,W3", which becomes "W1,W3".
                            // A single "W1" minus W1 becomes empty.
                            logisticCount.LogisticsNo = logisticCount.LogisticsNo.Replace(usedLogisticNo, "");
                            if (logisticCount.LogisticsNo.Contains(","))
                            {
                                string[] logisticStr = logisticCount.LogisticsNo.Split(',');
                                foreach (string str in logisticStr)
                                {
                                    if (!string.IsNullOrEmpty(str))
                                    {
                                        logisticnostr += str + ",";
                                    }
                                }
                                logisticCount.LogisticsNo = logisticnostr.Trim(',');
                            }
                            logisticCount.Modifytime = System.DateTime.Now;
                            this._ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticCount);
                        }
                    }
                    // errorOrderList grows across waybills, so each successful void passes every
                    // order cleared so far, and updatedOrderList ends up holding all of them.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(errorOrderList);
                    updatedOrderList = errorOrderList;
                    // The count record takes its number and company from the kept order in
                    // billList, not from the orders cleared above.
                    SaveWaybillCountRecord(order.Ordercode, order.Logisticsno, order.Logisticscompanyid, order.Logisticscompany, 5, "淘宝菜鸟接口", 2);
                }
                else
                {
                    // Failure texts are joined with ';' and returned; an empty return means every
                    // void succeeded.
                    msg = msg + result + ";";
                }
            }
            return msg;
        }
        /// <summary>
        /// 菜鸟订单号获取(手工单专用)
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string msg = string.Empty;
            // Orders that already carry a waybill number are de-duplicated by it in the same way
            // as in TMSDisCard before new numbers are requested.
            IList<Bill_order> billList = new List<Bill_order>();
            foreach (Bill_order _billOrder in _billOrderList)
            {
                bool isAdd = false;
                if (billList.Count > 0)
                {
                    foreach (Bill_order addOrder in billList)
                    {
                        // Unlike TMSDisCard, orders with no waybill number never count as
                        // duplicates, so every order still waiting for a number is kept.
                        if (!string.IsNullOrEmpty(_billOrder.Logisticsno) && addOrder.Logisticsno == _billOrder.Logisticsno)
                        {
                            isAdd = false;
                            break;
                        }
                        isAdd = true;
                    }
                }
                else
                {
                    isAdd = true;
                }
                if (isAdd)
                {
                    billList.Add(_billOrder);
                }
            }
            foreach (Bill_order order in billList)
            {
                Bill_orders _order = GetConvertOrder(order);
                // One request per order; a non-empty ErrorMsg on the returned object marks that
                // order as failed.
                Bill_orders result = TmsWaybillCodeGetPresenter.tmsNewWaybillGet(_order,5);
                if (!string.IsNullOrEmpty(result.ErrorMsg))
                {
                    //获取物流单失败
                    msg = msg + result.ErrorMsg + "；";
                }
                else
                {
                    // On success the returned data is copied onto the original order, which is
                    // saved on its own and added to updatedOrderList. The caller must pass a list
                    // that is not null, because this method adds to it rather than replacing it.
                    GetBill(order, result, 0);
                    IList<Bill_order> tmpOrderList = new List<Bill_order>();
                    tmpOrderList.Add(order);
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(tmpOrderList);
                    updatedOrderList.Add(order);
                }
            }
            return msg;
        }
        #endregion
        #endregion
        /// <summary>
        /// 获取淘宝公司code
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetCPCode(string cpCode)
        {
            // Four internal company codes are rewritten to the platform's own identifiers; any
            // other code is returned unchanged.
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
        /// <summary>
        /// Opening the CaiNiao settings window is left to OrderPrintByCaiNiaoPresenter.
        /// </summary>
        public void ShowTMSSetView()
        {
            this.OrderPrintByCaiNiaoPresenter.showSetView();
        }
    }
}
