/*
 * Prints JD electronic waybills for selected orders through two routes, and cancels waybill
 * numbers. Both print routes first pass the orders through _ChooseSalerPresenter.SaveOrder, then
 * group them with ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany, and convert each
 * Bill_order to Bill_orders with GetConvertOrder for the service calls. PrintAlphaDzmd can filter
 * orders by province reachability and requests waybill numbers per group through
 * WjWaybillCodeGetPresenter. It copies the results back onto the orders and drops those that
 * failed or cannot be delivered before handing the groups to the single or batch print views.
 * LogisticsPrintedViewJD needs a configured JD shop and merchant code, removes unreachable orders
 * in CheckJD, gets numbers per group with GetLogisticsJD, and splits multi-parcel orders into one
 * row per parcel before previewing or printing. JdAlphaWaybillUnbind cancels each distinct waybill
 * number and clears it from every order and count record that used it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.DYDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.View;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using static Renrafen.ToolBox.Tool.ToolServer;
using System.Windows.Forms;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Top.Api.Domain;
using Renrafen.CommonUtil;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.ToolBox.View;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using System.Collections;
using System.Security.Cryptography;

using System.Data.SQLite;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DbEntity;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        
        /// <summary>
        /// Runs the whole Alpha waybill print for the given orders. isView limits the run to a
        /// preview of one group, isSingle picks the single-print views over the batch views, and
        /// isLogisticsAndDelivery picks the combined delivery view in single mode. The method
        /// returns with nothing printed when the province dialog is cancelled or no order survives
        /// the province filter.
        /// </summary>
        public void PrintAlphaDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            #region 先选销售员

            // The order list is replaced by what the salesperson step returns, so every later step
            // works on that list.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);

            #endregion

            Dictionary<string, IList<Bill_order>> newOrderDic = new Dictionary<string, IList<Bill_order>>();
            string needInputOrder = string.Empty;

            //拿到 根据省份分类的订单列表

            #region LogisticsAddressReachablePresenter
            if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true")))
            {
                // This check runs only when the MELLEDORCheckProvince user setting is true. The
                // default passed in for a missing setting is "true".
                object[] objOut = LogisticsAddressReachablePresenter.
                                SmartCheckProvinceWithBill(GetConvertOrder(billOrderList),
                                ShipTmpAndLogisticNoPresenter.ShipTemplate);
                // The check result is read by position: slots 0 to 2 are per-order dictionaries
                // keyed by Bill_orders, slot 3 is an order list and slot 4 is a count. The as
                // casts give null for a slot holding another type.
                Dictionary<Bill_orders, string> dicProvince = objOut[0] as Dictionary<Bill_orders, string>;
                Dictionary<Bill_orders, LogisticsPartner> dic = objOut[1] as Dictionary<Bill_orders, LogisticsPartner>;
                Dictionary<Bill_orders, bool> dicIsSpecial = objOut[2] as Dictionary<Bill_orders, bool>;
                IList<Bill_order> noDeliveryOrder = objOut[3] as IList<Bill_order>;
                int count = DataConvert.ToInt(objOut[4]);
                // ConvertDic rekeys the results from Bill_orders to Bill_order for the dialog; the
                // second and third calls also receive dicProvinceU.
                Dictionary<Bill_order, string> dicProvinceU = this.ConvertDic(dicProvince);
                Dictionary<Bill_order, LogisticsPartner> dicU = this.ConvertDic(dicProvinceU, dic);
                Dictionary<Bill_order, bool> dicIsSpecailU = this.ConvertDic(dicProvinceU, dicIsSpecial);

                // The dialog opens only when the count from slot 4 is positive; otherwise every
                // order goes on to grouping unchanged.
                if (count > 0)
                {

                    ProvincesOrderListView.showView(dicIsSpecailU, dicU, dicProvinceU, true);
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps every order, PRINTRIGHT removes the orders listed in
                    // ReturnDic, and any other return value cancels the whole print.
                    if (returnValue == "PRINTALL")
                    {
                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        // Orders are matched by Id, not by reference. For each ReturnDic key only
                        // the first order with that Id is removed, and the break stops enumerating
                        // the list right after it has changed.
                        foreach (Bill_order s in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order o in billOrderList)
                            {
                                if (o.Id == s.Id)
                                {
                                    billOrderList.Remove(o);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        //如果取消 则
                        return;
                    }
                }

                // Also reached when PRINTRIGHT removed every order. The message says no order fits
                // the rules and asks the user to pick other waybills or change the template's
                // reachable area; the method then ends without printing.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = noDeliveryOrder;
                    return;
                }
            }

            #endregion

            //得到按省份分好的订单 
            newOrderDic = new Dictionary<string, IList<Bill_order>>();
            needInputOrder = string.Empty;
            // The groups returned here drive every later step, and their keys are reused unchanged
            // in alphaOrderDic so the two dictionaries can be matched key by key.
            newOrderDic = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out needInputOrder);

            // A preview handles a single group: only the first key the dictionary enumerates is
            // kept, and an empty dictionary stays empty.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> dicnew = new Dictionary<string, IList<Bill_order>>();
                foreach (var key in newOrderDic.Keys)
                {
                    dicnew.Add(key, newOrderDic[key]);
                    break;
                }
                newOrderDic = dicnew;
            }

            // Builds the Bill_orders copy the waybill service works on, one list per group key.
            // IsCaiNiaoPrint is set on each Bill_order before GetConvertOrder is called on it, and
            // a group that yields no orders gets no entry.
            Dictionary<string, IList<Bill_orders>> alphaOrderDic = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in newOrderDic.Keys)
            {
                IList<Bill_orders> ordersList = new List<Bill_orders>();
                foreach (Bill_order value in newOrderDic[key])
                {
                    value.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders order = this.GetConvertOrder(value);
                    ordersList.Add(order);
                }
                if (ordersList.Count > 0)
                {
                    alphaOrderDic.Add(key, ordersList);
                }
            }
            #region 万嘉获取运单号--原先调用青龙的获取运单方法 修改为调用万嘉的获取运单方法

            // Waybill numbers are requested for every group in alphaOrderDic. The loop after the
            // timestamp bookkeeping copies the waybill fields from these Bill_orders back onto the
            // Bill_order rows by order code.
            WjWaybillCodeGetPresenter.JdAlphaPrint(alphaOrderDic, isCaiNiaoPrint, false, null);

            // JdAlphaPrintTime holds a comma-separated history of print times. Each timestamp is
            // 19 characters long, so the length test compares the part count plus 19 with 200.
            string jdTime = ConfigData.GetUserConfig("AppConfig", "JdAlphaPrintTime", "JdAlphaPrintTime", "");
            string[] timeParts = jdTime.Split(',');
            // Once there are more than five entries, the oldest is dropped before the new one is
            // appended, so the history stays at six. Example: t1,t2,t3,t4,t5 has five parts and
            // gets ,t6 appended; on the next run its six parts exceed five, t1 is skipped and the
            // result is t2,t3,t4,t5,t6,t7.
            if (timeParts.Length > 5 || timeParts.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                // isFirst skips only the first part. Every later part is written back followed by
                // a comma, ready for the new timestamp.
                bool isFirst = true;
                jdTime = "";
                foreach (string part in timeParts)
                {
                    if (!isFirst)
                    {
                        jdTime += part + ",";
                    }
                    else
                    {
                        isFirst = false;
                    }
                }

                jdTime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // With an empty setting, Split returns one empty part, so the first saved value is
                // a comma followed by the timestamp.
                jdTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            jdTime = jdTime.Trim();

            // This length guard runs after appending. It cuts everything before the first comma
            // and trims commas from both ends, which drops the oldest entry.
            if (jdTime.Length >= 200)
            {
                jdTime = jdTime.Substring(jdTime.IndexOf(',')).Trim(new char[] { ',' });
            }

            ConfigData.SetUserConfig("AppConfig", "JdAlphaPrintTime", "JdAlphaPrintTime", jdTime);

            #endregion

            // Matches each group key with the same key in alphaOrderDic. It copies the service
            // results onto every Bill_order whose Ordercode equals that of a Bill_orders, so
            // orders sharing an order code in a group get the same values. The break leaves the
            // inner key loop after the one match.
            foreach (string key1 in newOrderDic.Keys)
            {
                foreach (string key2 in alphaOrderDic.Keys)
                {
                    if (key2 == key1)
                    {

                        IList<Bill_orders> alphaOrders = alphaOrderDic[key2];
                        IList<Bill_order> groupOrders = newOrderDic[key1];
                        foreach (Bill_orders billOrders in alphaOrders)
                        {
                            foreach (Bill_order billOrder in groupOrders)
                            {
                                if (billOrder.Ordercode == billOrders.Ordercode)
                                {
                                    // Besides the waybill and package-center data, buyer fields,
                                    // route code, ErrorMsg and SiteName are also copied back;
                                    // ErrorMsg and SiteName drive the failure and delivery-area
                                    // checks below.
                                    billOrder.Logisticsno = billOrders.Logisticsno;
                                    billOrder.ShortAddress = billOrders.ShortAddress;
                                    billOrder.SellShopName = billOrders.SellShopName;
                                    billOrder.PackageCenterCode = billOrders.PackageCenterCode;
                                    billOrder.PackageCenterName = billOrders.PackageCenterName;
                                    billOrder.IsPackage = billOrders.IsPackage;
                                    billOrder.ShippingBranchName = billOrders.ShippingBranchName;
                                    billOrder.ShippingBranchCode = billOrders.ShippingBranchCode;
                                    billOrder.MonthAccount = billOrders.MonthAccount;
                                    billOrder.CardNumber = billOrders.CardNumber;
                                    billOrder.PrintBatchTime = billOrders.PrintBatchTime;
                                    billOrder.PrintPageIndex = billOrders.PrintPageIndex;

                                    billOrder.Buyernick = billOrders.Buyernick;
                                    billOrder.Buyermessage = billOrders.Buyermessage;
                                    billOrder.Orderremark = billOrders.Orderremark;
                                    billOrder.RouteCode = billOrders.RouteCode;
                                    billOrder.ErrorMsg = billOrders.ErrorMsg;
                                    billOrder.SiteName = billOrders.SiteName;
                                }
                            }
                        }
                        break;
                    }
                }
            }

            // Collects the error of every order whose waybill request reported one, separated by
            // full-width semicolons, and saves each such order's logistics state.
            string errorMsg = string.Empty;
            foreach (string key in newOrderDic.Keys)
            {
                IList<Bill_orders> ordersList = new List<Bill_orders>();
                IList<Bill_order> groupOrders = newOrderDic[key];
                if (groupOrders.Count > 0)
                {
                    foreach (Bill_order billOrder in groupOrders)
                    {
                        Bill_orders order = this.GetConvertOrder(billOrder);
                        ordersList.Add(order);
                        if (!string.IsNullOrEmpty(billOrder.ErrorMsg))
                        {
                            errorMsg += billOrder.ErrorMsg + "；";
                            // No waybill number came back: the logistics company name and id are
                            // cleared before saving, so the saved order carries no company.
                            if (string.IsNullOrEmpty(billOrder.Logisticsno))
                            {
                                billOrder.Logisticscompany = "";
                                billOrder.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(billOrder);
                            }
                            else
                            {
                                // PPCod is read as four semicolon-separated fields: company name,
                                // company id, print template name and template id. Example:
                                // "A;12;T;5" sets company A, id 12, template T and template id 5.
                                // Any other field count leaves these untouched, and the order is
                                // saved either way.
                                if (!string.IsNullOrEmpty(billOrder.PPCod) && billOrder.PPCod.Contains(";"))
                                {
                                    string[] strs = billOrder.PPCod.Split(';');

                                    if (strs.Length == 4)
                                    {
                                        billOrder.Logisticscompany = strs[0];
                                        billOrder.Logisticscompanyid = DataConvert.ToInt(strs[1]);
                                        billOrder.Logisticsprinttmpname = strs[2];
                                        billOrder.Logisticsprinttmpid = DataConvert.ToInt(strs[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(billOrder);
                            }

                        }
                    }
                }
            }

            // All collected failures are shown in one dialog before the delivery-area check runs.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                errorMsg = errorMsg.Trim(new char[] { ',' });

                string str = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + errorMsg;

                ShowLogisticsNoRecordView.Start(str);
                ShowLogisticsNoRecordView.ShowDialog();
            }

            StringBuilder BaseSendBull = new StringBuilder();
            StringBuilder UnArriveSendBull = new StringBuilder();
            IList<Bill_order> noLogicsList = new List<Bill_order>();

            // Sorts orders by SiteName. A site containing 人工处理 (manual handling) adds the order
            // code to the pre-sorting notice, and one containing 无法派送 (cannot deliver) adds it to
            // the out-of-range notice. An order matching both appears in both notices but enters
            // noLogicsList once.
            foreach (String LogisticCode in newOrderDic.Keys)
            {
                foreach (Bill_order billOrder in newOrderDic[LogisticCode])
                {
                    bool bsend = false;
                    if (billOrder.SiteName.Contains("人工处理"))
                    {
                        BaseSendBull.Append(billOrder.Ordercode + ",");
                        bsend = true;
                    }
                    if (billOrder.SiteName.Contains("无法派送"))
                    {
                        UnArriveSendBull.Append(billOrder.Ordercode + ",");
                        bsend = true;
                    }
                    if (bsend)
                    {
                        if (!noLogicsList.Contains(billOrder))
                        {
                            noLogicsList.Add(billOrder);
                        }
                    }
                }
            }

            // Each notice lists order codes, each followed by a comma. The first notice asks the
            // user to print again in 20 minutes; the second says the address is outside the
            // delivery range and cannot be printed.
            if (BaseSendBull.Length > 0 || UnArriveSendBull.Length > 0)
            {
                string tipMsg = string.Empty;

                if (BaseSendBull.Length > 0)
                {
                    tipMsg += "以下订单 暂未分配派件网点，进入人工预分拣，请您20分钟后再次进行打印!" + Environment.NewLine + BaseSendBull.ToString();
                }
                if (UnArriveSendBull.Length > 0)
                {
                    tipMsg +=  Environment.NewLine + "以下订单 收货地址超出众邮派送范围，不可打印；" + Environment.NewLine + UnArriveSendBull.ToString();
                }

                if (!string.IsNullOrEmpty(tipMsg))
                {
                    ShowLogisticsNoRecordView.Start(tipMsg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
            }

            // Orders from either notice are removed, by reference, from every group that holds
            // them, so they are neither previewed nor printed.
            foreach (Bill_order noked in noLogicsList)
            {
                foreach (string key1 in newOrderDic.Keys)
                {
                    IList<Bill_order> tempList = newOrderDic[key1];
                    if (tempList.Contains(noked))
                    {
                        tempList.Remove(noked);
                    }
                }
            }

            // Keys of emptied groups are gathered first and removed afterwards, because a
            // Dictionary cannot be changed while it is being enumerated. Each such key is dropped
            // from both newOrderDic and alphaOrderDic so the two stay keyed alike.
            List<string> emptyKeys = new List<string>();
            foreach (KeyValuePair<string, IList<Bill_order>> value in newOrderDic)
            {
                if (value.Value.Count == 0)
                {
                    emptyKeys.Add(value.Key);
                }
            }
            if (emptyKeys.Count > 0)
            {
                foreach (string key in emptyKeys)
                {
                    newOrderDic.Remove(key);
                    alphaOrderDic.Remove(key);
                }
            }

            string billMsg = string.Empty;
            // In single mode, a preview refreshes the grid and then calls LogisticsPrintedView;
            // otherwise LogisticsPrinted prints. Either call may return a message in billMsg.
            if (isSingle)
            {
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(newOrderDic);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(newOrderDic);

                    }

                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(
                        newOrderDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint,
                                    alphaOrderDic, ref billMsg);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(newOrderDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, alphaOrderDic, ref billMsg);
                }

                if (!string.IsNullOrEmpty(billMsg))
                {

                    //提示页面
                    if (billMsg.Contains("订单编号"))
                    {
                        ShowLogisticsNoRecordView.Start(billMsg);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(billMsg);
                    }
                }
            }
            else
            {
                // Batch mode only hands the groups to the views: a preview refreshes the print
                // setup grid, while printing closes that view and loads the batch print grid.
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(newOrderDic);
                }
                else
                {
                    LogisticsPrintSetView.Close();
                    LogisticsPluralityPrintView.RefDataGrid(newOrderDic);
                }

            }
        }

        /// <summary>
        /// Cancels the waybill numbers used by the given orders and returns the joined failure
        /// messages, or an empty string when every cancel succeeded. updatedOrderList receives the
        /// cleared orders only if at least one cancel succeeded; otherwise the caller's list is
        /// left as it was.
        /// </summary>
        public string JdAlphaWaybillUnbind(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Keeps the first order for each distinct Logisticsno, so a waybill shared by several
            // orders is cancelled once. Example: numbers A, A, B give two entries, the first A
            // order and the B order.
            IList<Bill_order> valueRes = new List<Bill_order>();

            foreach (Bill_order bill_order in _billOrderList)
            {
                bool isNewNumber = false;
                // isNewNumber ends true only when no kept order has the same number: a match sets
                // it false and stops the scan.
                if (valueRes.Count > 0)
                {
                    foreach (Bill_order order in valueRes)
                    {
                        if (order.Logisticsno == bill_order.Logisticsno)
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
                    valueRes.Add(bill_order);
                }
            }

            string returnMsg = "";

            string returnMsg2 = "";
            IList<Bill_order> updatedOrderListL = new List<Bill_order>();
            foreach (Bill_order bill_order in valueRes)
            {
                // All orders stored under this waybill number are fetched before the cancel call,
                // so every one of them is cleared, not only the order passed in.
                IList<Bill_order> billOrderList1 = _orderListService.GetOrderByLogisticNo(bill_order.Logisticsno);
                Bill_orders orders = GetConvertOrder(bill_order);

                string returnMsgtemp = WjWaybillCodeGetPresenter.JdAlphaWaybillUnbind(orders);

                // An empty reply means the cancel succeeded; a non-empty reply is collected as
                // failure text.
                if (string.IsNullOrEmpty(returnMsgtemp))
                {
                    foreach (Bill_order editOrder in billOrderList1)
                    {
                        // The old number is kept before the fields are cleared, because it is
                        // needed to strip the number from the count record.
                        string logistNoBef = editOrder.Logisticsno;
                        editOrder.Logisticsno = "";
                        editOrder.Logisticscompany = "";
                        editOrder.IsPackage = 0;
                        editOrder.Deliveryprintno = "";
                        updatedOrderListL.Add(editOrder);

                        Bill_LogisticsNoCount logisticsInfo = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(editOrder.Ordercode);
                        if (logisticsInfo != null)
                        {
                            string order1 = string.Empty;
                            // Removes the old number from the comma-separated history and rebuilds
                            // the history without empty items. Example: A,B,C with B cancelled
                            // becomes A,,C and then A,C. A history with no comma left after
                            // removal is stored as it is.
                            logisticsInfo.LogisticsNo = logisticsInfo.LogisticsNo.Replace(logistNoBef, "");

                            if (logisticsInfo.LogisticsNo.Contains(","))
                            {
                                string[] tempCodeArr = logisticsInfo.LogisticsNo.Split(',');
                                foreach (string temp in tempCodeArr)
                                {
                                    if (!string.IsNullOrEmpty(temp))
                                    {
                                        order1 += temp + ",";
                                    }
                                }
                                logisticsInfo.LogisticsNo = order1.Trim(new char[] { ',' });
                            }

                            logisticsInfo.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticsInfo);
                        }
                    }
                    // updatedOrderListL grows across waybill numbers, so each successful cancel
                    // passes every order cleared so far, and updatedOrderList ends up referring to
                    // that same list.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrderListL);
                    updatedOrderList = updatedOrderListL;
                    // Writes one count record per cancelled waybill number, for the order kept in
                    // valueRes.
                    SaveWaybillCountRecord(bill_order.Ordercode,
                      bill_order.Logisticsno,
                      bill_order.Logisticscompanyid,
                      bill_order.Logisticscompany,
                      0,
                      "京东Alpha接口", 2);
                }
                else
                {
                    // Each failure message is followed by a semicolon.
                    returnMsg2 = returnMsg2 + returnMsgtemp + ";";
                }
            }
            if (returnMsg2.Equals(""))
            {
                returnMsg = "";
            }
            else
            {
                returnMsg = returnMsg2;
            }
            return returnMsg;

        }

        public void ShowAlphaSetView()
        {
            // Opens the Alpha settings screen through SetAlphaInfoPresenter.
            SetAlphaInfoPresenter.Start(1);
        }

        /// <summary>
        /// Fetches JD express waybills for the orders and previews or prints them. isPrint chooses
        /// printing over preview, and isGetNewCode is passed on to GetLogisticsJD. Nothing is
        /// previewed or printed when any group reported an error.
        /// </summary>
        public void LogisticsPrintedViewJD(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode)
        {
            // A shop of the JD express system type is required. When none exists, the user may add
            // one; the method stops if the prompt is declined or the list is still empty
            // afterwards.
            int[] sysIds = new int[] { (int)OrderPrintSysType.京东快递 };
            IList<Renrafen.ToolBox.DbEntity.Sys_shop> jdshops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(sysIds);
            if (jdshops == null || jdshops.Count <= 0)
            {
                DialogResult dr = MessageBox.Show("抖音打印京东快递需先配置京东店铺，是否配置？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (dr.Equals(DialogResult.OK))
                {
                    LogisticsSinglePrintView.ShowJDShopTip();
                    jdshops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(sysIds);
                    if (jdshops == null || jdshops.Count <= 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            string errorMSG = string.Empty;
            #region 先选销售员

            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);

            #endregion

            Dictionary<string, IList<Bill_order>> dicT = new Dictionary<string, IList<Bill_order>>();

            string needInputOrder = string.Empty;

            // The shop id is read first, and the merchant settings are stored under keys prefixed
            // with that id. Example: a shop id of 12 reads 12-DY-JDMerchantCode and
            // 12-DY-JDMerchantPromiseType. The id is later passed on as an int through
            // DataConvert.ToInt.
            string jdShopName = ConfigData.GetUserConfig("AppConfig", "MerchantCode", "DY-JDShopId", "");
            string jdMerchantCode = ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopName + "-DY-JDMerchantCode", "");
            string promiseType = ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopName + "-DY-JDMerchantPromiseType", "");
            // An empty merchant code opens the editor once and then rereads the setting; the value
            // read then is used even if it is still empty.
            if (string.IsNullOrEmpty(jdMerchantCode))
            {
                EditMerchantCodePresenter.Start();
                jdMerchantCode = ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopName + "-DY-JDMerchantCode", "");
            }

            // CheckJD removes unreachable orders from billOrderList itself, so those orders never
            // reach grouping.
            CheckJD(billOrderList, jdMerchantCode, jdShopName, promiseType);

            //拿到 根据省份分类的订单列表
            dicT = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out needInputOrder);

            Dictionary<string, IList<Bill_order>> newOrderDic = new Dictionary<string, IList<Bill_order>>();

            Dictionary<string, IList<Bill_order>> newDicDict = new Dictionary<string, IList<Bill_order>>();
            foreach (string key in dicT.Keys)
            {
                IList<Bill_order> orders = new List<Bill_order>();
                IList<Bill_order> calLogist = dicT[key];

                // Any group's error is kept in errorMSG for the check before printing.
                string groupErrorMSG;
                // GetLogisticsJD returns the group's orders for the steps below and reports a
                // problem through groupErrorMSG.
                calLogist = GetLogisticsJD(calLogist, DataConvert.ToInt(jdShopName), jdMerchantCode, out groupErrorMSG, isPrint, isGetNewCode);
                // A later group's error replaces an earlier one, so errorMSG ends with the last
                // non-empty message.
                if (!string.IsNullOrEmpty(groupErrorMSG))
                {
                    errorMSG = groupErrorMSG;
                }
                // Numbers are saved and the send call is made only when the group has orders and
                // no error. Otherwise the error is shown, and for an empty group without an error
                // that message is empty.
                if (calLogist.Count > 0 && string.IsNullOrEmpty(groupErrorMSG))
                {
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(calLogist);

                    //调用青龙发货接口
                    foreach (Bill_order order in calLogist)
                    {
                        string msg = WaybillSend(order, jdMerchantCode, DataConvert.ToInt(jdShopName), promiseType);
                        if (!string.IsNullOrEmpty(msg) && !msg.Contains("运单号已使用")) //(2及以下)青龙已经调用过是调用这个，万嘉调用过是“运单号已使用”。要做兼容
                        {
                            string tipMsg = "订单编号" + order.Ordercode + "调用青龙发货接口失败,原因：" + msg;
                            Renrafen.CommonUtil.Log.WriteLog(tipMsg);
                            _logisticsSinglePrintView.ShowMsg(tipMsg);
                        }
                    }
                }
                else
                {
                    _logisticsSinglePrintView.ShowMsg(groupErrorMSG);
                }

                // Each order's Logisticsno becomes base-i-N-, where i is the parcel and N is the
                // package count, while JdLogisticsNo keeps the bare base number for printing.
                foreach (Bill_order each in calLogist)
                {
                    // Multi-parcel order: the base is the text before the first hyphen, so a
                    // number already suffixed by an earlier run is reduced first. Example: base
                    // JD1 with 3 packages sets the order to JD1-1-3- and 1/3, and adds clones
                    // JD1-2-3- (2/3) and JD1-3-3- (3/3) whose Ids are raised by 2002 and 2003.
                    if (each.PackageNum > 1)
                    {
                        //将单号存入JdLogisticsNo便于共用打印功能
                        string logtempNo = each.Logisticsno;
                        if (logtempNo.Contains("-"))
                        {
                            logtempNo = logtempNo.Substring(0, logtempNo.IndexOf("-"));
                            each.JdLogisticsNo = logtempNo;
                        }
                        else
                        {
                            each.JdLogisticsNo = logtempNo;
                        }
                        for (int i = 1; i <= each.PackageNum; i++)
                        {
                            if (i > 1)
                            {
                                Bill_order orderClone = each.Clone();
                                orderClone.Logisticsno = logtempNo + "-" + i.ToString() + "-" + each.PackageNum.ToString() + "-";
                                orderClone.JDPackgeNum = i.ToString() + "/" + each.PackageNum.ToString();
                                // Clone Ids are shifted by i + 2000, so each parcel row gets an Id
                                // apart from its source order's.
                                orderClone.Id = orderClone.Id + i + 2000;
                                orders.Add(orderClone);
                            }
                            else
                            {
                                each.Logisticsno = logtempNo + "-" + i.ToString() + "-" + each.PackageNum.ToString() + "-";
                                each.JDPackgeNum = i.ToString() + "/" + each.PackageNum.ToString();
                            }
                        }
                    }
                    else
                    {
                        // Single-parcel order: PackageNum is forced to 1, and the -1- test stops a
                        // number that already has the suffix from getting it twice. Example: 123
                        // becomes 123-1-1- with JDPackgeNum 1/1, while 123-1-1- keeps its number
                        // and gets JdLogisticsNo 123.
                        each.PackageNum = 1;
                        if (!each.Logisticsno.Contains("-1-"))
                        {
                            each.JdLogisticsNo = each.Logisticsno;
                            each.Logisticsno = each.Logisticsno + "-1-" + each.PackageNum.ToString() + "-";
                            each.JDPackgeNum = "1" + "/" + each.PackageNum.ToString();
                        }
                        else
                        {
                            each.JdLogisticsNo = each.Logisticsno.Substring(0, each.Logisticsno.IndexOf("-"));
                        }

                    }
                }

                // orders holds only the clones for parcels 2 and above, so newOrderDic has entries
                // only for groups containing multi-parcel orders.
                if (orders != null && orders.Count > 0)
                {
                    newOrderDic.Add(key, orders);
                }
            }

            // When clones exist, the groups are rekeyed into newDicDict with nine-digit
            // zero-padded numbers, so each clone becomes its own group placed right after its
            // source group.
            if (newOrderDic != null && newOrderDic.Count > 0)
            {
                long freeIndex = 0;
                foreach (string key in dicT.Keys)
                {
                    // Each group takes the first free key at or above its numeric value, and its
                    // clones take the next free keys. Example: group 000000005 with two clones
                    // fills 000000005, 000000006 and 000000007; a following group 000000006 then
                    // moves to 000000008.
                    long keyIndex = DataConvert.ToLong(key);
                    if (newOrderDic.ContainsKey(string.Format("{0:d9}", keyIndex)))
                    {
                        while (newDicDict.ContainsKey(string.Format("{0:d9}", keyIndex)))
                        {
                            keyIndex++;
                        }
                        newDicDict.Add(string.Format("{0:d9}", keyIndex), dicT[key]);
                        if (newOrderDic[key].Count > 0)
                        {
                            foreach (var d in newOrderDic[key])
                            {
                                IList<Bill_order> ordrs = new List<Bill_order>();
                                ordrs.Add(d);
                                while (newDicDict.ContainsKey(string.Format("{0:d9}", keyIndex)))
                                {
                                    keyIndex++;
                                }
                                newDicDict.Add(string.Format("{0:d9}", keyIndex), ordrs);
                            }
                        }
                    }
                    else
                    {
                        while (newDicDict.ContainsKey(string.Format("{0:d9}", keyIndex)))
                        {
                            keyIndex++;
                        }
                        newDicDict.Add(string.Format("{0:d9}", keyIndex), dicT[key]);
                    }
                }
                // Any original key string not present in newDicDict has its group added once more,
                // under the lowest free key counted from 000000000.
                foreach (string key in dicT.Keys)
                {
                    if (!newDicDict.ContainsKey(key))
                    {
                        while (newDicDict.ContainsKey(string.Format("{0:d9}", freeIndex)))
                        {
                            freeIndex++;
                        }
                        newDicDict.Add(string.Format("{0:d9}", freeIndex), dicT[key]);
                    }
                }
                // Clear empties the dictionary object that AutoSaveLogisticCompany returned,
                // before dicT is pointed at the rebuilt one.
                dicT.Clear();
                dicT = newDicDict;
            }

            // Builds the Bill_orders view of the final groups, keyed the same as dicT, for the
            // print service.
            Dictionary<string, IList<Bill_orders>> alphaOrderDic = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in dicT.Keys)
            {
                IList<Bill_orders> ordersList = new List<Bill_orders>();
                foreach (Bill_order value in dicT[key])
                {
                    Bill_orders order = this.GetConvertOrder(value);
                    ordersList.Add(order);
                }
                if (ordersList.Count > 0)
                {
                    alphaOrderDic.Add(key, ordersList);
                }
            }

            // The grid is refreshed even when an error was reported; the preview or print below
            // runs only when errorMSG is empty and at least one group remains.
            if (isLogisticsAndDelivery)
            {
                DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicT);
            }
            else
            {
                LogisticsSinglePrintView.RefDataGrid(dicT);

            }
            if (string.IsNullOrEmpty(errorMSG))
            {
                string out1 = string.Empty;
                if (dicT != null && dicT.Count > 0)
                {
                    // Preview and print both log the same action name through SaveLog.
                    if (!isPrint)
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicT, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, alphaOrderDic, ref out1);

                        string actionName = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(dicT, actionName);
                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(dicT, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, alphaOrderDic, ref out1);

                        string actionName = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(dicT, actionName);
                    }
                }
            }
        }

        public void ShowJDShop()
        {
            // Starts adding a shop of the JD express system type.
            Renrafen.ToolBox.Tool.ToolServer.ShopData.AddNewShopBySys(new int[] { (int)OrderPrintSysType.京东快递 });
        }

        /// <summary>
        /// 预警提醒订单
        /// 供行方法：CheckJD
        /// </summary>
        /// <param name="orderlist"></param>
        /// <param name="customercode"></param>
        private void CheckJD(IList<Bill_order> orderlist, string customercode, string selectedJdShopId, string promieseType)
        {
            // Builds the range-check request with fixed sale platform and goods type values, the
            // merchant code as customer code, and ToolServer.Taobao.TaobaoTime as send time. The
            // check then runs under a progress bar through the CheckJD overload that matches
            // ExcuteDelegate.
            Dictionary<Bill_order, string> removeOrder = new Dictionary<Bill_order, string>();
            BeltaRel.request.delivery.EtmsRangeCheckRequest etmsRange = new BeltaRel.request.delivery.EtmsRangeCheckRequest();
            etmsRange.SalePlat = "0010001";
            etmsRange.GoodsType = "1";
            etmsRange.CustomerCode = customercode;
            etmsRange.SendTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime;

            // The object array carries the request, the order list, the empty removeOrder
            // dictionary, the shop id and the promise type. Orders placed in removeOrder during
            // the run are then removed from orderlist, which is the caller's list object, and
            // passed to JdProvinceNoDeleveryView.
            ExcuteUseProgessBar.Excute("京东快递匹配", new ExcuteDelegate(CheckJD), new object[] { etmsRange, orderlist, removeOrder, selectedJdShopId, promieseType });
            foreach (var temp in removeOrder)
            {
                orderlist.Remove(temp.Key);
            }
            if (removeOrder != null && removeOrder.Count > 0)
            {
                JdProvinceNoDeleveryView.initView(removeOrder);
            }
        }
    }

}
