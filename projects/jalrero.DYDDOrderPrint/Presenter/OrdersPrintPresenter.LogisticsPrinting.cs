/*
 * Implements the courier-waybill printing actions of the print window's presenter: direct
 * printing, preview, and electronic-waybill preview or printing. Each action first passes the
 * selected orders through _ChooseSalerPresenter.SaveOrder. It may then run an address-reachability
 * check and show the results in ProvincesOrderListView, where the user can print all orders, drop
 * the flagged ones, or stop. The remaining orders are grouped into a string-keyed dictionary by
 * ShipTmpAndLogisticNoPresenter, and that dictionary is what the print service and the grid views
 * receive. Print paths also append the current time to the MLSPrintTime user setting and report
 * the printed count through UploadPrintedNums.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Top.Api.Domain;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.PrintInfo.DbEntity;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.Presenter {
    /// <summary>
    /// 打印主窗口控制器
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter {

        /// <summary>
        /// 快递单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void LogisticsPrinted(IList<Bill_order> billOrderList,bool isUnite)
        {
            //获取所有订单ID，完成匹配分销商信息
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList,true);
            // The reachability check runs only when the MELLEDORCheckProvince user setting
            // converts to true; its default "true" means a missing setting still turns the check
            // on.
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true").ToBoolean() == true)
            {
                // SmartCheckProvinceWithBill takes the orders converted to Bill_orders plus the
                // current ship template and returns a positional array: reach text per order,
                // logistics partner per order, a bool flag per order, a Bill_order list, and a
                // count at index 4. The casts below depend on that order.
                object[] ret = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                var listIsReach = ret[0] as Dictionary<Bill_orders, string>;
                var listLogisticsPartner = ret[1] as Dictionary<Bill_orders, LogisticsPartner>;
                var listIsSales = ret[2] as Dictionary<Bill_orders, bool>;
                var billOrders = ret[3] as IList<Bill_order>;
                // iCount decides whether the dialog is shown at all; when it is 0 the method goes
                // on with every order.
                int iCount = Renrafen.CommonUtil.DataConvert.ToInt(ret[4]);
                // ConvertDic re-keys the results by Bill_order for the dialog; the partner and
                // flag maps are converted together with listIsBillReach.
                Dictionary<Bill_order, string> listIsBillReach = ConvertDic(listIsReach);
                var LogisticsPartnerlistIsBillReach = ConvertDic(listIsBillReach, listLogisticsPartner);
                var isSalesListIsBillReach = ConvertDic(listIsBillReach, listIsSales);
                if (iCount > 0)
                {
                    // The user's choice is read from ProvincesOrderListView.ReturnValue and
                    // ReturnDic after showView returns.
                    ProvincesOrderListView.showView(isSalesListIsBillReach, LogisticsPartnerlistIsBillReach, listIsBillReach,true);
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    // "PRINTALL" keeps every order, "PRINTRIGHT" removes the orders listed in
                    // ReturnDic, and any other value ends the method without printing.
                    if (returnValue == "PRINTALL")
                    {
                       
                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        // Matching is by Id rather than by reference, so each key removes the
                        // first order in billOrderList with the same Id.
                        foreach (Bill_order bill_Order in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order order in billOrderList)
                            {
                                if (order.Id == bill_Order.Id)
                                {
                                    billOrderList.Remove(order);
                                    // Leaving the inner loop right after Remove stops the foreach
                                    // from moving on over a list that has just changed, which a
                                    // List would reject with an exception.
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // Reached when the dialog choice removed every order; the message tells the user
                // no order fits the rule, and nothing is printed.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = billOrders;
                    return;
                }
            }
            
            // Each order is reloaded by Id through _orderListService, one call per order, and only
            // those whose Islogisticsprinted is 0 go into billOrderAll.
            IList<Bill_order> billOrderAll = new List<Bill_order>();
            foreach (Bill_order order in billOrderList)
            {
                Bill_order orderAll = _orderListService.GetOrder(order.Id);
                if (orderAll.Islogisticsprinted == 0)
                {
                    billOrderAll.Add(orderAll);
                }
            }

            Dictionary<string, IList<Bill_order>> orderPara = new Dictionary<string, IList<Bill_order>>();
            string errorInfo = string.Empty;
            // AutoCreateLogisticNo groups billOrderList into the dictionary the print service
            // takes and reports problems through errorInfo. Printing happens only when errorInfo
            // comes back empty. The third argument is true here and false in the preview method.
            orderPara = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite,true, out errorInfo);
            foreach (string item in orderPara.Keys)
            {
                IList<Bill_order> order = orderPara[item];
            }
            if (String.IsNullOrEmpty(errorInfo))
            {
                // MLSPrintTime holds comma-separated timestamps of past prints; the block below
                // appends the current time and keeps the list short.
                string printTmpTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                string[] printTmpTimeArray = printTmpTime.Split(',');
                // Having more than five stored entries drops the oldest. Example:
                // "t1,t2,t3,t4,t5,t6" becomes "t2,t3,t4,t5,t6," plus now, still six entries. Five
                // entries take the else branch and grow to six, so the list stays at six entries
                // at most. The timestamp format is 19 characters long.
                if (printTmpTimeArray.Length > 5 || printTmpTimeArray.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
                {
                    // firstItem makes the loop skip the first, oldest entry and re-add the rest,
                    // each followed by a comma.
                    bool firstItem = true;
                    printTmpTime = "";
                    foreach (string tmp in printTmpTimeArray)
                    {
                        if (firstItem)
                            firstItem = false;
                        else
                            printTmpTime = printTmpTime + tmp + ",";
                    }
                    printTmpTime = printTmpTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else printTmpTime = printTmpTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Trim removes only whitespace. An empty setting, which Split turns into one empty
                // entry, therefore leaves a value that starts with a comma.
                printTmpTime = printTmpTime.Trim();
                // Keeps the setting under 200 characters: cutting at the first comma and trimming
                // commas drops the leading entry.
                if (printTmpTime.Length >= 200)
                {
                    printTmpTime = printTmpTime.Substring(printTmpTime.IndexOf(',')).Trim(',');
                }

                // The setting is written before the print call, so the attempt is recorded even if
                // printing then fails.
                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", printTmpTime);

                String rtnMsg = string.Empty;
                // The direct path passes false and no Bill_orders map; the electronic-waybill
                // method below passes true with clickPrintOrderPara.
                _ordersPrintLogisticsSingleService.LogisticsPrinted(orderPara, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref rtnMsg);
            }
            else
            {
                // On a grouping error nothing is sent to the print service, and the message goes
                // to the single-print view.
                _logisticsSinglePrintView.ShowMsg(errorInfo);
            }
            // Runs whether or not errorInfo was set, using the count of orders left after the
            // reachability dialog.
            UploadPrintedNums(billOrderList.Count,true);

        }
        /// <summary>
        /// 快递单打印（预览）
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isLogisticsAndDelivery">送货单与快递单是否联合打印</param>
        public void LogisticsPrintedView(IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // Same flow as LogisticsPrinted, except that SaveOrder gets false and nothing is
            // printed. The groups are loaded into a grid and handed to the service's preview
            // method, and the print-time setting is not updated.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList,false);
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true").ToBoolean() == true)
            {
                // Same positional result array as in LogisticsPrinted, read with the same indexes.
                object[] ret = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                var listIsReach = ret[0] as Dictionary<Bill_orders, string>;
                var listLogisticsPartner = ret[1] as Dictionary<Bill_orders, LogisticsPartner>;
                var listIsSales = ret[2] as Dictionary<Bill_orders, bool>;
                var billOrders = ret[3] as IList<Bill_order>;
                int iCount = Renrafen.CommonUtil.DataConvert.ToInt(ret[4]);
                Dictionary<Bill_order, string> listIsBillReach = ConvertDic(listIsReach);
                var LogisticsPartnerlistIsBillReach = ConvertDic(listIsBillReach, listLogisticsPartner);
                var isSalesListIsBillReach = ConvertDic(listIsBillReach, listIsSales);
                if (iCount > 0)
                {
                    ProvincesOrderListView.showView(isSalesListIsBillReach, LogisticsPartnerlistIsBillReach, listIsBillReach,true);
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    if (returnValue == "PRINTALL")
                    {

                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        foreach (Bill_order bill_Order in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order order in billOrderList)
                            {
                                if (order.Id == bill_Order.Id)
                                {
                                    billOrderList.Remove(order);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = billOrders;
                    return;
                }
            }
            
            Dictionary<string, IList<Bill_order>> orderPara = new Dictionary<string, IList<Bill_order>>();
            string errorInfo = string.Empty;
            // The third argument is false here, where LogisticsPrinted passes true.
            orderPara = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite,false, out errorInfo);
            foreach (string item in orderPara.Keys)
            {
                IList<Bill_order> order = orderPara[item];
            }
            if (String.IsNullOrEmpty(errorInfo))
            {
                // isLogisticsAndDelivery picks which view's grid shows the groups: the combined
                // delivery-and-courier view or the courier-only view.
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderPara);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(orderPara);
                }

                String rtnMsg = string.Empty;
                // The preview call comes after the grid refresh; no printed count is uploaded for
                // previews.
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderPara, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref rtnMsg);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(errorInfo);
            }
        }

        /// <summary>
        /// 快递单打印（预览，电子面单）
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isLogisticsAndDelivery">送货单与快递单是否联合打印</param>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery,bool isView,bool isSingle)
        {
            // Electronic-waybill flow: waybill numbers are fetched per group from a courier
            // presenter and written back onto the orders. Failures are listed next, and only then
            // do isSingle and isView choose between preview, print and grid refresh.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList,false);
            //打印时间
            string printTmpTime = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            // Same MLSPrintTime rotation as in LogisticsPrinted, but done up front, for previews
            // as well as prints and before any filtering or cancel.
            string[] printTmpTimeArray = printTmpTime.Split(',');
            if (printTmpTimeArray.Length > 5 || printTmpTimeArray.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
            {
                bool firstItem = true;
                printTmpTime = "";
                foreach (string tmp in printTmpTimeArray)
                {
                    if (firstItem)
                        firstItem = false;
                    else
                        printTmpTime = printTmpTime + tmp + ",";
                }
                printTmpTime = printTmpTime + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else printTmpTime = printTmpTime + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            printTmpTime = printTmpTime.Trim();
            if (printTmpTime.Length >= 200)
            {
                printTmpTime = printTmpTime.Substring(printTmpTime.IndexOf(',')).Trim(',');
            }

            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", printTmpTime);
          
            // For electronic waybills, the per-order filter runs only for "顺丰" and only when the
            // MELLEDORCheckProvince setting is on. Other couriers skip it.
            if (kdName == "顺丰" && Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MELLEDORCheckProvince", "MELLEDORCheckProvince", "true").ToBoolean() == true)
            {
                IList<Bill_order> successList = null;
                IList<Bill_order> failList = null;
                // GetOrderFilterResult fills the two lists through ref; the next line reads
                // failList.Count directly, so it relies on failList having been assigned.
                GetOrderFilterResult(billOrderList, ref successList, ref failList);
                if (failList.Count > 0)
                {
                    // showSFView shows the passing and failing lists; the choice is then read from
                    // ReturnValue as in the other methods.
                    ProvincesOrderListView.showSFView(successList, failList);
                    string returnValue = ProvincesOrderListView.ReturnValue;
                    if (returnValue == "PRINTALL")
                    {

                    }
                    else if (returnValue == "PRINTRIGHT")
                    {
                        var isSalesListIsBillReach = ProvincesOrderListView.ReturnDic;
                        // Here the orders to drop come from failList rather than from ReturnDic;
                        // each one is removed from billOrderList by Id.
                        foreach (Bill_order order in failList)
                        {
                            foreach (Bill_order order1 in billOrderList)
                            {
                                if (order1.Id == order.Id)
                                {
                                    billOrderList.Remove(order1);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // Unlike in the other two methods, the print time has already been saved when this
                // return happens.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    return;
                }


            }
            
            Dictionary<string, IList<Bill_order>> orderPara = new Dictionary<string, IList<Bill_order>>();
            string errorInfo = string.Empty;
            // AutoSaveLogisticCompany groups the orders by a string key. errorInfo is not checked
            // here; it is checked later, once the preview or print path is chosen.
            orderPara = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out errorInfo);


            // For a preview, only the first key the dictionary enumerates is kept, so a single
            // courier group is previewed.
            if (isView) //如果选择的是一个预览，只取1个快递公司做预览
            {
                Dictionary<string, IList<Bill_order>> tmpClickPrintOrderPara = new Dictionary<string, IList<Bill_order>>();
                foreach (string item in orderPara.Keys)
                {
                    tmpClickPrintOrderPara.Add(item, orderPara[item]);
                    break;
                }
                orderPara = tmpClickPrintOrderPara;
            }

            var clickPrintOrderPara = new Dictionary<string, IList<Bill_orders>>();

            // Each group is converted to Bill_orders for the waybill presenters. A group that ends
            // up empty is left out of clickPrintOrderPara, so orderPara can hold keys that this
            // map lacks.
            foreach (string item in orderPara.Keys)
            {
                IList<Bill_orders> newOrderList = new List<Bill_orders>();
                foreach (Bill_order bill_order in orderPara[item])
                {
                    Bill_orders newOrder = GetConvertOrder(bill_order);
                    newOrderList.Add(newOrder);
                }
                if(newOrderList.Count>0)
                    clickPrintOrderPara.Add(item, newOrderList);
            }
            // "中通" and "顺丰" go through KdnWaybillCodeGetPresenter and every other courier name
            // through WdWaybillCodeGetPresenter; both receive the Bill_orders map and the current
            // system id.
            if (kdName == "中通" || kdName == "顺丰")
            {
                KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, isLogisticsAndDelivery, clickPrintOrderPara, SysHelper.CurrSysId, isView, false, null);
            }
            else
            {
                WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, clickPrintOrderPara, SysHelper.CurrSysId, isView, false);
            }
            // Results are read from the Bill_orders copies and copied back to the Bill_order with
            // the same Ordercode under the same key: waybill number, short address, package center
            // and error text. Example: if key "A" holds orders X and Y and the copy of Y carries
            // an ErrorMsg, order Y in orderPara["A"] receives it.
            foreach (string keyItem in orderPara.Keys)
            {
                foreach (string orderItem in clickPrintOrderPara.Keys)
                {
                    if (orderItem == keyItem)
                    {
                        IList<Bill_orders> listOrder = clickPrintOrderPara[orderItem];
                        IList<Bill_order> listOrder1 = orderPara[keyItem];
                        foreach (Bill_orders orders in listOrder)
                        {
                            foreach (Bill_order order in listOrder1)
                            {
                                if (order.Ordercode == orders.Ordercode)
                                {
                                    order.Logisticsno = orders.Logisticsno;
                                    order.ShortAddress = orders.ShortAddress;
                                    order.PackageCenterName = orders.PackageCenterName;
                                    order.PackageCenterCode = orders.PackageCenterCode;
                                    order.ErrorMsg = orders.ErrorMsg;
                                }
                            }
                        }
                        // Only one key can match, so the search over clickPrintOrderPara stops
                        // there.
                        break;
                    }
                }
            }
           
            // errorList gathers the ErrorMsg of every order that has one, each followed by a
            // full-width semicolon.
            string errorList = string.Empty;
            foreach (string item in orderPara.Keys)
            {
                IList<Bill_order> listBill_order = orderPara[item];
                if (listBill_order.Count > 0)
                {
                    foreach (Bill_order order in listBill_order)
                    {
                        if (!string.IsNullOrEmpty(order.ErrorMsg))
                        {
                            errorList = errorList + order.ErrorMsg + "；";

                            // An order with an error but no waybill number has its company name
                            // and id cleared before it is saved.
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {

                                //清空原托运信息
                                order.Logisticscompany = "";
                                order.Logisticscompanyid = 0;
                                //保存打印预览信息
                                _orderListService.SaveOrderDetail(order);
                            }
                            else
                            {

                                // An order with an error and a waybill number gets its company,
                                // company id, template name and template id from PPCod when PPCod
                                // splits on ';' into exactly four parts, in that order. Any other
                                // shape leaves those fields unchanged before saving. Example:
                                // "c;12;t;34" sets company "c", id 12, template "t", template id
                                // 34.
                                if (!string.IsNullOrEmpty(order.PPCod))
                                {
                                    if (order.PPCod.Contains(";"))
                                    {
                                        string[] codeInfo = order.PPCod.Split(';');
                                        if (codeInfo.Length == 4)
                                        {
                                            order.Logisticscompany = codeInfo[0];
                                            order.Logisticscompanyid = codeInfo[1].ToInt();
                                            order.Logisticsprinttmpname = codeInfo[2];
                                            order.Logisticsprinttmpid = codeInfo[3].ToInt();
                                        }

                                    }
                                }
                                //保存打印预览信息
                                _orderListService.SaveOrderDetail(order);
                            }
                        }
                    }
                }
            }

            // The trailing semicolon is trimmed and the list is shown in a dialog before any
            // preview or print below, so the user sees the failed waybills first.
            if (!string.IsNullOrEmpty(errorList))
            {
                errorList = errorList.Trim('；');
                string noTips = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + errorList;
                ShowLogisticsNoRecordView.Start(noTips);
                ShowLogisticsNoRecordView.ShowDialog();
            }

            
            // isSingle and isView choose the last step. A single preview refreshes a grid and
            // calls the preview service. A single print calls the print service and uploads the
            // count, except for "韵达". A non-single preview refreshes LogisticsPrintSetView, and a
            // non-single print does nothing further here.
            if (isSingle)
            {
                if (isView)
                {
                    if (string.IsNullOrEmpty(errorInfo))
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderPara);
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(orderPara);
                        }

                        String rtnMsg = string.Empty;
                        // Unlike LogisticsPrintedView, this passes true and clickPrintOrderPara,
                        // giving the service the orders along with their fetched waybill data.
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderPara, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, clickPrintOrderPara, ref rtnMsg);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(errorInfo);
                    }
                }
                else
                {
                    // For "韵达", the single print path makes neither the print call nor the count
                    // upload.
                    if (kdName != "韵达")//直接打印直接分配
                    {
                        if (string.IsNullOrEmpty(errorInfo))
                        {
                            //调用打印接口
                            String rtnMsg = string.Empty;
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(orderPara, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, clickPrintOrderPara, ref rtnMsg);
                        }
                        else
                        {
                            _logisticsSinglePrintView.ShowMsg(errorInfo);
                        }
                        // The count is the number of orders left after the 顺丰 filter, not the
                        // number that received a waybill.
                        UploadPrintedNums(billOrderList.Count,true);
                    }
                }
            }
            else if (isView)
            {
               
                if (string.IsNullOrEmpty(errorInfo))
                {
                    // Errors from AutoSaveLogisticCompany go to LogisticsPrintSetView here, not to
                    // _logisticsSinglePrintView.
                    LogisticsPrintSetView.RefDataGrid(orderPara);
                }
                else
                {
                    LogisticsPrintSetView.ShowMsg(errorInfo);
                }
            }
               
        }
    }
}
