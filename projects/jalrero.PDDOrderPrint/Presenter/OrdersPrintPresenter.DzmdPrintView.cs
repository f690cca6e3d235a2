/*
 * Prints electronic waybills for a batch of orders, either as a preview or as a real print, in
 * single or batch mode. The orders are saved first, and the print time is logged to user config.
 * SF orders may be filtered by destination province. The addresses are decrypted, the orders are
 * grouped by logistics company, and waybill numbers are fetched. The results are copied back onto
 * the orders, failures are recorded and shown, and the groups are handed to the matching print
 * view or print service.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.SubPlatformModule;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IView;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.ToolEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter,IOrdersPrintPresenter
    {
        /// <summary>
        /// The flags choose the route at the end of the method: isSingle selects the single-print
        /// views and services, isView selects preview over printing, and isLogisticsAndDelivery
        /// chooses which single preview grid is refreshed. The list passed in is replaced by the
        /// saved list, which is the one the rest of the method works on.
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList,false);

            // The config value holds a comma-separated history of print times, and one new entry
            // is appended on each call.
            string MLSPrintTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");

            string[] times = MLSPrintTime.Split(',');

            // The history is trimmed when it has more than five entries, or when the entry count
            // plus the 19-character timestamp reaches 200. For example, "a,b,c,d,e,f" becomes
            // "b,c,d,e,f," plus the current time, while "a,b" simply becomes "a,b," plus the
            // current time.
            if (times.Length > 5 || (times.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200))
            {
                Boolean isFirst = true;
                MLSPrintTime = "";
                foreach (string time in times)
                {
                    // The first entry is skipped, which drops the oldest time. Every kept entry is
                    // followed by a comma, so the new timestamp can be appended directly.
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        MLSPrintTime += (time + ",");
                    }
                }
                MLSPrintTime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                MLSPrintTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            MLSPrintTime = MLSPrintTime.Trim();
            if (MLSPrintTime.Length >= 200)
            {
                // As a final length cap, everything up to the first comma is cut off, and the
                // leftover leading comma is trimmed away.
                MLSPrintTime = MLSPrintTime.Substring(MLSPrintTime.IndexOf(',')).Trim(',');
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime);

            // The province check only runs for SF, and only while the CheckProvince setting is
            // false. The key name is inverted relative to its section name "NotCheckProvince".
            if (kdName == "顺丰" && !Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                IList<Bill_order> order = null;
                IList<Bill_order> failOrder = null;

                // This fills order and failOrder through ref. failOrder is dereferenced right
                // away, so the filter is relied on to always assign it.
                GetOrderFilterResult(_billOrderList, ref order, ref failOrder);

                if (failOrder.Count > 0)
                {
                    // The dialog is modal. Its choice is read back afterwards from the view's
                    // static ReturnValue.
                    ProvincesOrderListView.showSFView(order, failOrder);

                    string result = ProvincesOrderListView.ReturnValue;
                    if (result == "PRINTALL")
                    {
                        // 打印全部
                    }
                    else if (result == "PRINTRIGHT")
                    {
                        // Each failed order is removed from the working list by matching Id. The
                        // inner break is needed, because Remove changes the list being enumerated
                        // and continuing the inner loop after it would throw.
                        Dictionary<Bill_order, bool> dicFail = ProvincesOrderListView.ReturnDic;
                        foreach (Bill_order odr in failOrder)
                        {
                            foreach (Bill_order result_order in _billOrderList)
                            {
                                if (result_order.Id == odr.Id)
                                {
                                    _billOrderList.Remove(result_order);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any other dialog result, such as closing the dialog, cancels the whole
                        // print.
                        return;
                    }
                }
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    return;
                }
            }

            // 得到加密前的星号全加密部分
            var fullStarDicdList = new Dictionary<string, string>(); // key:Ordercode; value:StarPart
            // Addresses are decrypted here. fullStarDicdList maps each order code to its masked
            // star part, which is later added to failure messages so the user can tell the orders
            // apart.
            _billOrderList = GatewayDecrypt(_billOrderList, 2, out fullStarDicdList);

            if (_billOrderList == null || _billOrderList.Count <= 0)
            {
                return;
            }

            Dictionary<string, IList<Bill_order>> _dicLogisticsOrders = new Dictionary<string, IList<Bill_order>>();
            string strErr = string.Empty;

            // Orders are grouped by logistics company and template. strErr collects a grouping
            // error, which later blocks printing and is shown instead.
            _dicLogisticsOrders = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out strErr);

            // A preview only shows one group. This keeps the first key that the dictionary
            // enumerates and discards the rest.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> logisticsView = new Dictionary<string, IList<Bill_order>>();
                foreach (string _strR in _dicLogisticsOrders.Keys)
                {
                    logisticsView.Add(_strR, _dicLogisticsOrders[_strR]);
                    break;
                }
                _dicLogisticsOrders = logisticsView;
            }

            // Each group is converted to Bill_orders, which the waybill presenters take as input.
            // Groups whose converted list is empty are left out, so dicOrders can have fewer keys
            // than _dicLogisticsOrders.
            Dictionary<string, IList<Bill_orders>> dicOrders = new Dictionary<string, IList<Bill_orders>>();
            foreach (string _strD in _dicLogisticsOrders.Keys)
            {
                IList<Bill_orders> billOs = new List<Bill_orders>();
                foreach (Bill_order _b in _dicLogisticsOrders[_strD])
                {
                    Bill_orders bil = this.GetConvertOrder(_b);
                    billOs.Add(bil);
                }
                if (billOs.Count > 0)
                {
                    dicOrders.Add(_strD, billOs);
                }
            }

            // 0 获取物流单号
            if (kdName == "中通" || kdName=="顺丰")
            {
                KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, isLogisticsAndDelivery, dicOrders, 26, isView,false, null);
            }
            else
            {
                WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, dicOrders, 26, isView,false);
            }

            // The waybill results are copied back onto the original Bill_order objects. Groups are
            // matched by key and orders by Ordercode. Because every later step reads
            // _dicLogisticsOrders, skipping this copy would lose the waybill numbers and errors.
            foreach (string _strD in _dicLogisticsOrders.Keys)
            {
                foreach (string _strN in dicOrders.Keys)
                {
                    if (_strN == _strD)
                    {
                        IList<Bill_orders> bilOs = dicOrders[_strN];
                        IList<Bill_order> bilOsc = _dicLogisticsOrders[_strD];
                        foreach (Bill_orders posr in bilOs)
                        {
                            foreach (Bill_order post in bilOsc)
                            {
                                if (post.Ordercode == posr.Ordercode)
                                {
                                    post.Logisticsno = posr.Logisticsno;
                                    post.ShortAddress = posr.ShortAddress;
                                    post.PackageCenterName = posr.PackageCenterName;
                                    post.PackageCenterCode = posr.PackageCenterCode;
                                    post.ErrorMsg = posr.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }

            string strLogistics = string.Empty;
            foreach (string _strF in _dicLogisticsOrders.Keys)
            {
                IList<Bill_order> lss = _dicLogisticsOrders[_strF];

                if (lss.Count > 0)
                {
                    //var fullStarDicdList加密前的星号全加密部分
                    foreach (Bill_order odr in lss)
                    {
                        // A non-empty ErrorMsg marks a failed waybill fetch. The message and the
                        // star part are collected for the failure dialog and joined with
                        // full-width semicolons.
                        if (!string.IsNullOrEmpty(odr.ErrorMsg))
                        {
                            string strStarPart = string.Empty;
                            if (fullStarDicdList.ContainsKey(odr.Ordercode))
                            {
                                strStarPart = fullStarDicdList[odr.Ordercode];
                            }
                            strLogistics += odr.ErrorMsg + strStarPart + "；";
                            // If no waybill number was issued, the assigned logistics company is
                            // cleared and saved, so the order no longer appears bound to that
                            // company.
                            if (string.IsNullOrEmpty(odr.Logisticsno))
                            {
                                odr.Logisticscompany = "";
                                odr.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(odr);
                            }
                            else
                            {
                                // PPCod can carry four fields separated by semicolons: company
                                // name, company id, template name and template id. When it has
                                // exactly four parts, they are restored onto the order before
                                // saving. With any other shape, the order is saved unchanged.
                                if (!string.IsNullOrEmpty(odr.PPCod))
                                {
                                    if (odr.PPCod.Contains(";"))
                                    {
                                        string[] strPPCod = odr.PPCod.Split(';');
                                        if (strPPCod.Length==4)
                                        {
                                            odr.Logisticscompany = strPPCod[0];
                                            odr.Logisticscompanyid = DataConvert.ToInt(strPPCod[1]);
                                            odr.Logisticsprinttmpname = strPPCod[2];
                                            odr.Logisticsprinttmpid = DataConvert.ToInt(strPPCod[3]);
                                        }
                                    }
                                }

                                _orderListService.SaveOrderDetail(odr);
                            }
                        }
                        else
                        {
                            // A successful order gets a "WD" split record for its order code and
                            // waybill number, marked as single-printed. A new record is inserted
                            // only if the lookup finds none, so repeated prints don't create
                            // duplicates.
                            Bill_SplitRecord splitrecord = _orderListService.GetSplitRecord(odr.Ordercode, odr.Logisticsno, "WD");

                            if (splitrecord == null)
                            {
                                splitrecord = new Bill_SplitRecord();
                                splitrecord.OrderCode = odr.Ordercode;
                                splitrecord.WaybillCode = odr.Logisticsno;
                                splitrecord.PrintType = "WD";
                                splitrecord.IsSinglePrinted = 1;
                                splitrecord.CreateTime = System.DateTime.Now;
                                _orderListService.InsertOrUpdate(splitrecord);
                            }
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(strLogistics))
            {
                // The trailing separator is removed before the failed orders are listed in the
                // dialog. Those orders will not be printed.
                strLogistics = strLogistics.Trim('；');
                string content = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + strLogistics;
                ShowLogisticsNoRecordView.Start(content);
                ShowLogisticsNoRecordView.ShowDialog();
            }

            if (isSingle)
            {
                // In single-print preview, the grid matching isLogisticsAndDelivery is refreshed
                // and the preview service is called. The method returns in every case, so the
                // batch views below are never touched.
                if (isView)
                {
                    if (string.IsNullOrEmpty(strErr))
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(_dicLogisticsOrders);
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(_dicLogisticsOrders);
                        }

                        string strMsg = string.Empty;
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(
                            _dicLogisticsOrders,
                            this.ShipTmpAndLogisticNoPresenter.ShipTemplate,
                            true,dicOrders,
                            ref strMsg);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(strErr);
                    }

                    return;
                }

                // Actual single printing is skipped for Yunda. When the grouping reported an
                // error, nothing is printed or uploaded, and the error is shown on the
                // single-print view.
                if (kdName != "韵达")
                {
                    if (string.IsNullOrEmpty(strErr))
                    {
                        string strMsg = string.Empty;
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(_dicLogisticsOrders, 
                            this.ShipTmpAndLogisticNoPresenter.ShipTemplate, true, dicOrders, ref strMsg);
                        this.UpLogisticsNosFunction(_billOrderList);

                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(strErr);
                    }
                    // The printed count is uploaded using the full order count, even when strErr
                    // stopped the print.
                    this.UploadPrintedNums(_billOrderList.Count, true);
                }
                return;
            }

            // In batch mode, a preview refreshes the print-settings grid. A real print closes that
            // view and passes the groups to the plurality print view.
            if (isView)
            {
                if (string.IsNullOrEmpty(strErr))
                {
                    LogisticsPrintSetView.RefDataGrid(_dicLogisticsOrders);
                    return;
                }
                else
                {
                    LogisticsPrintSetView.ShowMsg(strErr);
                    return;
                }
            }
            this.LogisticsPrintSetView.Close();
            LogisticsPluralityPrintView.RefDataGrid(_dicLogisticsOrders);
        }
    }
}
