/*
 * Prepares and prints courier waybills for order lists. Both print methods save the orders,
 * decrypt them, optionally let the user drop orders that fail an address check, and group the rest
 * under string keys before passing them to print views and services. The electronic waybill path
 * converts each group to Bill_orders copies and hands them to one of two waybill presenters,
 * chosen by courier name. It then copies the returned waybill data back onto the Bill_order
 * objects, saves orders that carry an error, and previews or prints. GetOrderFilterResult builds a
 * receiver address per order and sorts orders by a remote filter reply. GetAccount reads
 * per-courier credentials from user config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Tool;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.View;
using Renrafen.ToolBox.Service.Common;
using Renrafen.View.Common.Utility;
using IdentitySearchSdk;
using System.Collections;
using Jalrero.OrderCommon.SmsTmp.Enums;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.SQLite;
using Renrafen.CommonUtil;
using Renrafen.Plugin.Kdn.Dal;
using Top.Api.Domain;
using Jalrero.OrderCommon.Common.Enums;
using jalrero.KSOrderPrint.Presenter.Common;
using Jalrero.OrderCommon.CityLink.Bus.Common;
using jalrero.KSOrderPrint.DbUpdateScript;
using Renrafen.CommonUtil;
namespace jalrero.KSOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Runs save, decrypt, optional reachability check, logistics number assignment, then grid
        /// refresh and service print, in that order. Every later step works on the list returned by
        /// the step before, so the orders removed in the dialog never get numbers or print.
        /// </summary>
        public void LogisticsPrintedView(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            // The saved list replaces the argument, and decryption then runs on that saved list.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            _billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);
          
            _logisticsSinglePrintView = new LogisticsSinglePrintView();
            // The check runs unless the NotCheckProvince/CheckProvince user setting converts to
            // true; a missing setting falls back to "false", so the check runs by default.
            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                // The result array is read by position: 0 holds wrong-order reasons, 1 logistics
                // partners, 2 choice flags, 3 an order list and 4 an exit code. Each `as` cast
                // yields null if its slot holds another type.
                object[] obj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                var dicWrong = obj[0] as Dictionary<Bill_orders, string>;
                var dicPartner = obj[1] as Dictionary<Bill_orders, LogisticsPartner>;
                var dicChoose = obj[2] as Dictionary<Bill_orders, bool>;
                var tmpOrderList = obj[3] as IList<Bill_order>;
                int exCode = DataConvert.ToInt(obj[4]);
                // The partner and choice maps are rekeyed with dic1WrongOrder as their first
                // argument, so they must be built after it.
                Dictionary<Bill_order, string> dic1WrongOrder = this.ConvertDic(dicWrong);
                Dictionary<Bill_order, LogisticsPartner> dic1LogisticsPartner = ConvertDic(dic1WrongOrder, dicPartner);
                Dictionary<Bill_order, bool> dic1Choose = ConvertDic(dic1WrongOrder, dicChoose);
                // The dialog opens only when the exit code is positive. Otherwise the list goes
                // straight to the empty check below.
                if (exCode > 0)
                {
                    ProvincesOrderListView.showView(dic1Choose, dic1LogisticsPartner, dic1WrongOrder, true);
                    string retValue = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps every order. PRINTRIGHT drops the orders the dialog returned.
                    // Any other return value ends the method, with no numbers assigned and nothing
                    // printed.
                    if (retValue == "PRINTALL")
                    {

                    }
                    else if (retValue == "PRINTRIGHT")
                    {

                        foreach (Bill_order order in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            // Orders are matched by Id, not by reference, because the dialog keys
                            // may be other objects with the same Id. Only the first order with a
                            // given Id is removed.
                            foreach (Bill_order tmpOrder in _billOrderList)
                            {
                                if (tmpOrder.Id == order.Id)
                                {
                                    // The break straight after Remove leaves the inner foreach
                                    // before it advances over the changed list; advancing a
                                    // changed List<T> enumerator throws InvalidOperationException.
                                    _billOrderList.Remove(tmpOrder);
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
                // Reached when every order was removed, or when the saved list came back null or
                // empty. The user sees a message box and nothing prints.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = tmpOrderList;
                    return;
                }
            }

            Dictionary<string, IList<Bill_order>> DataSource = new Dictionary<string, IList<Bill_order>>();
            string msg = string.Empty;
            // Orders come back grouped under string keys. Any text in msg stops printing and is
            // shown to the user instead.
            DataSource = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, false,out msg);
            foreach (string key in DataSource.Keys)
            {
                IList<Bill_order> innerOrderList = DataSource[key];
            }

            if (string.IsNullOrEmpty(msg))
            {
                // Only one grid is refreshed: the combined logistics-and-delivery grid if the flag
                // is set, otherwise the plain logistics grid.
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(DataSource);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(DataSource);
                }

              
                string strErrorMsg = string.Empty;
                // This path passes false and null. The electronic waybill path passes true and its
                // converted Bill_orders groups.
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(DataSource, ShipTmpAndLogisticNoPresenter.ShipTemplate,false,null,ref strErrorMsg);
            }
            else
            {
                // Uses the view instance created at the top of this method.
                _logisticsSinglePrintView.ShowMsg(msg);
            }
        }


        /// <summary>
        /// 电子面单打印
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView,bool isSingle)
        {
            // Same save-then-decrypt order as LogisticsPrintedView; everything below uses the
            // decrypted list.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            _billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);
            //记录打印时间的数组
            string printLogListStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            // The MLSPrintTime setting holds comma-separated print times. An empty setting splits
            // to one empty entry, so the first append produces a value that starts with a comma.
            string[] maxPrintLogArr = printLogListStr.Split(',');
            // Every timestamp is 19 characters long. The second condition adds the entry count to
            // those 19, so it is true only at 181 or more entries. Trace: with "a,b,c,d,e" stored
            // there are 5 entries, so the first entry is dropped and the result is
            // "b,c,d,e,<now>".
            if (maxPrintLogArr.Length >= 5 || (maxPrintLogArr.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                bool isFirst = true;
                printLogListStr = "";
                foreach (string item in maxPrintLogArr)
                {
                    // The isFirst flag skips only the oldest entry; every other entry is re-added
                    // with a trailing comma, ahead of the new time.
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        printLogListStr += item + ",";
                    }
                }
                printLogListStr += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // With fewer entries, the new time is simply appended after a comma.
                printLogListStr += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            printLogListStr=printLogListStr.Trim();
            // Trim removes only whitespace. If the string is still 200 characters or longer,
            // everything before the first comma goes and the edge commas are trimmed, which drops
            // the oldest entry.
            if (printLogListStr.Length >= 200)
            {
                printLogListStr = printLogListStr.Substring(printLogListStr.IndexOf(',')).Trim(',');//去除首尾逗号
            }
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", printLogListStr);

                // The filter dialog runs only for this one kdName, and only when the same
                // NotCheckProvince setting leaves the check on.
                if(kdName=="顺丰")
                {
                    if (!Renrafen.CommonUtil.DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
                    {
                        IList<Bill_order> rightOrderList = null;
                        IList<Bill_order> wrongOrderList = null;
                        // Orders whose filter call failed, or whose reply had no body, land in
                        // neither list. They stay in _billOrderList and are never shown as wrong.
                        GetOrderFilterResult(_billOrderList, ref rightOrderList, ref wrongOrderList);
                        if (wrongOrderList.Count > 0)
                        {
                            // The dialog is only shown when at least one order failed the filter.
                            ProvincesOrderListView.showSFView(rightOrderList, wrongOrderList);
                            string retValue = ProvincesOrderListView.ReturnValue;
                            if (retValue == "PRINTALL")
                            {
                            }
                            else if (retValue == "PRINTRIGHT")
                            {
                                Dictionary<Bill_order, bool> dic = ProvincesOrderListView.ReturnDic;
                                // Under PRINTRIGHT every wrong-list order is removed by Id. The
                                // break right after Remove ends enumeration of the changed list.
                                foreach (Bill_order order in wrongOrderList)
                                {
                                    foreach (Bill_order tmpOrder in _billOrderList)
                                    {
                                        if (tmpOrder.Id == order.Id)
                                        {
                                            _billOrderList.Remove(tmpOrder);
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
                        // If the save step returned null, or nothing is left after removal, the
                        // method stops here with a message box.
                        if (_billOrderList == null || _billOrderList.Count == 0)
                        {
                            XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                            return;
                        }
                    }
                }
            
            
            Dictionary<string, IList<Bill_order>> DataSource = new Dictionary<string, IList<Bill_order>>();
            string msg = string.Empty;
            // Unlike the plain path, this calls AutoSaveLogisticCompany with true. Any message it
            // returns is only shown later, in the print branches.
            DataSource = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true,out msg);


            // Preview keeps only the first group the dictionary yields; every other group is
            // dropped before any waybill is requested.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> newDataSource = new Dictionary<string, IList<Bill_order>>();
                foreach (string key in DataSource.Keys)
                {
                    newDataSource.Add(key, DataSource[key]);
                    break;
                }

                DataSource = newDataSource;
                
            }

            // Each group is converted to Bill_orders for the waybill presenters. Groups left empty
            // are not added, so they get no waybill request and nothing is copied back to them.
            Dictionary<string, IList<Bill_orders>> tempDataSource = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in DataSource.Keys)
            {
                IList<Bill_orders> innerOrderList1 = new List<Bill_orders>();
                foreach (Bill_order order in DataSource[key])
                {
                    Bill_orders LogisticsOrderList = GetConvertOrder(order);
                    innerOrderList1.Add(LogisticsOrderList);
                }
                if (innerOrderList1.Count > 0)
                {
                    tempDataSource.Add(key, innerOrderList1);
                }
            }

            //调用新接口
            if (kdName == "中通" || kdName == "顺丰")
            {
                KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, isLogisticsAndDelivery, tempDataSource, SysHelper.CurrSysId, isView, false, new Dictionary<string, bool>());
            }
            else //其他
            {
                WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, tempDataSource, SysHelper.CurrSysId, isView, false);
            }

            //将其信息绑回
            foreach (string key1 in DataSource.Keys)
            {
                foreach (string key in tempDataSource.Keys)
                {
                    if (key == key1)
                    {
           
                        var dsbill = tempDataSource[key];
                        IList<Bill_order> innerOrderList = DataSource[key];
                        foreach (Bill_orders bill in dsbill)
                        {
                            foreach (Bill_order order in innerOrderList)
                            {
                                if (order.Ordercode == bill.Ordercode)
                                {
                                    order.Logisticsno = bill.Logisticsno;
                                    order.ShortAddress = bill.ShortAddress;
                                    order.PackageCenterName = bill.PackageCenterName;
                                    order.PackageCenterCode = bill.PackageCenterCode;
                                    order.ErrorMsg = bill.ErrorMsg;


                                }
                            }
                      
                        }
                        // Keys are unique, so the search stops once the matching key has been
                        // handled.
                        break;
                    }
                }
            }

            string errorMsg = string.Empty;

            foreach (string key in DataSource.Keys)
            {
                IList<Bill_order> orderInner = DataSource[key];
                if (orderInner.Count > 0)
                {
                    foreach (Bill_order orderTemp in orderInner)
                    {
                        // Only orders that carry an error are saved here; orders without one are
                        // left as they are.
                        if (!string.IsNullOrEmpty(orderTemp.ErrorMsg))
                        {
                            // Errors are joined with a full-width semicolon, and the trailing one
                            // is trimmed before display.
                            errorMsg += orderTemp.ErrorMsg + "；";
                          
                                // With no waybill number, the courier name and id are cleared
                                // before saving, so the order no longer shows a courier.
                                if (string.IsNullOrEmpty(orderTemp.Logisticsno))
                                {
                                    orderTemp.Logisticscompany = "";
                                    orderTemp.Logisticscompanyid = 0;
                                    _orderListService.SaveOrderDetail(orderTemp);
                                
                                }
                                else
                                {
                                    // PPCod must split on ';' into exactly four parts: company,
                                    // company id, template name, template id. For example
                                    // "A;3;T;7" sets company "A", id 3, template "T" and template
                                    // id 7. Any other shape leaves the fields unchanged, but the
                                    // order is still saved.
                                    if (!string.IsNullOrEmpty(orderTemp.PPCod) && orderTemp.PPCod.Contains(";"))
                                    {
                                        string[] ppodArr = orderTemp.PPCod.Split(';');
                                        if (ppodArr.Length == 4)
                                        {
                                            orderTemp.Logisticscompany = ppodArr[0];
                                            orderTemp.Logisticscompanyid = DataConvert.ToInt(ppodArr[1]);
                                            orderTemp.Logisticsprinttmpname = ppodArr[2];
                                            orderTemp.Logisticsprinttmpid = DataConvert.ToInt(ppodArr[3]);

                                        }
                                    }
                                    _orderListService.SaveOrderDetail(orderTemp);
                                
                                }
                        }

                       
                    }
                    
                }
            }

            if (!string.IsNullOrEmpty(errorMsg))
            {
                errorMsg = errorMsg.Trim('；');
                var str = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + errorMsg;
                // The dialog is modal, so printing below continues only after the user closes it.
                ShowLogisticsNoRecordView.Start(str);
                ShowLogisticsNoRecordView.ShowDialog();
            }

            // isSingle picks the single-print views and service. Otherwise only the print-set grid
            // is refreshed, and only in preview mode.
            if(isSingle)
            {
                if (isView)
                {
                    if (string.IsNullOrEmpty(msg))
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(DataSource);
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(DataSource);
                        }

                        string strErrorMsg = string.Empty;
                        // Preview passes true and the converted groups, so the service has the
                        // waybill data.
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(DataSource, ShipTmpAndLogisticNoPresenter.ShipTemplate,true, tempDataSource, ref strErrorMsg);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(msg);
                    }
                }
                else
                {
                    // For this one kdName, non-preview single printing does nothing more, and no
                    // printed count is uploaded.
                    if (kdName != "韵达")
                    {
                        if (string.IsNullOrEmpty(msg))
                        {
                            string strErrorMsg = string.Empty;
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(DataSource, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, tempDataSource, ref strErrorMsg);
                          
                        }
                        else
                        {
                            _logisticsSinglePrintView.ShowMsg(msg);
                        }
                        // The upload uses the count after filtering and runs even when msg stopped
                        // the print.
                        UploadPrintedNums(_billOrderList.Count, true);
                    }
                }
            }
            else
            {
                // In non-single, non-preview mode the method ends after waybills are fetched and
                // errors handled, and nothing is printed here.
                if (isView)
                {
                    if (string.IsNullOrEmpty(msg))
                    {
                        LogisticsPrintSetView.RefDataGrid(DataSource);
                    }
                    else
                    {
                        LogisticsPrintSetView.ShowMsg(msg);
                    }
                }
            }
        }
        #region "丰桥电子面单专用方法"
       
        /// <summary>
        /// Splits orders into rightList (filter result "2") and wrongList (any other result, with
        /// Remark copied into ErrorMsg). Both lists are always replaced with new lists, so the
        /// values the caller passes in are ignored.
        /// </summary>
        public void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList)
        {
            rightList = new List<Bill_order>();
            wrongList = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                // Used only to build the user-config key that holds the account code sent with
                // each request.
                string KdName = "SF";
                string shortAddress = string.Empty;
                string jsProvince = string.Empty;
                string jsCity = string.Empty;
                string jsTow = string.Empty;
          

                Renrafen.ToolBox.DbEntity.Sys_sysDistrict district = null;
                // The lookup starts from the order's district id. If the parent record's own
                // Parentid is 0, the parent is top level and only two levels exist: city and
                // province come from pDistrict. Otherwise pDistrict is the lowest level, its
                // parent is the city, and the grandparent name becomes the province.
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict pDistrict = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                string shopCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", KdName + "KDNClientCodeValue", "");

                if (pDistrict != null)
                {

                    district = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(pDistrict.Parentid);
                    if (district != null)
                    {
                        if (district.Parentid == 0)
                        {
                            //没有区
                            jsCity = pDistrict.District;
                            jsProvince = pDistrict.Parent;
                        }
                        else
                        {
                            jsCity = pDistrict.Parent;
                            jsTow = pDistrict.District;
                            jsProvince = district.Parent;
                        }
                    }
                }
                else if (order != null)//如果上面的详情里面没有省市区，则取订单里面的值，在这种做法下订单里面省市区是拼接在一起的“省 市 区”这里需要分离.
                {
                    string[] strArr = order.Receiverdistrict.Split(' ');
                    if (strArr.Length == 3)
                    {
                        jsProvince = strArr[0];
                        jsCity = strArr[1];
                        jsTow = strArr[2];
                    }
                    else if (strArr.Length == 2)
                    {
                        jsProvince = strArr[0];
                        jsCity = strArr[1];
                    }
                }
                shortAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress;
              
                // The parts are joined with no separators, and an empty street address adds
                // nothing.
                string DAddress =  jsProvince + jsCity + jsTow + shortAddress;

                FQSDK.OrderFilterRequest req = new FQSDK.OrderFilterRequest();  //筛选前请求
                req.FilterType = 1;
                req.Orderid = order.Ordercode;
                req.DAddress = DAddress ;
                //产品接入
                string result = FQSDK.FQClient.OrderFilter(req, shopCode, "YOUR_SF_CHECK_WORD"); //shopCode为商家的月结账号，第三个参数为商家对应的校验码
                // The same XML reply is parsed twice: first as a head to check for "OK", then as a
                // body holding the filter result.
                FQSDK.OrderFilterResponseHead head = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseHead), result) as FQSDK.OrderFilterResponseHead;
                if (head != null && head.Head == "OK")
                {
                    //筛选成功
                    FQSDK.OrderFilterResponseBody resp = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseBody), result) as FQSDK.OrderFilterResponseBody;
                    if (resp != null)
                    {
                        FQSDK.OrderFilterResponse body = resp.Body;
                        if(body!=null)
                        {
                            FQSDK.OrderFilter orderfiter = body.OrderFilter;
                            //满足筛选条件：FilterResult=2，表示这个订单需要到仓取件;FilterResult=3 表示这个订单不需要到仓取件;
                            if (orderfiter.FilterResult == "2")
                            {
                                rightList.Add(order);

                            }
                            else
                            {
                                order.ErrorMsg = orderfiter.Remark;
                                wrongList.Add(order);
                            }
                        }
                        
                    }
                }
                else
                {
                    // On a failed head, the reply is parsed as an error, which is logged and
                    // stored on the order. The order joins neither list, so the caller's
                    // wrong-order dialog never lists it.
                    FQSDK.OrderFilterResponseError error = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseError), result) as FQSDK.OrderFilterResponseError;
                    if (error != null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("筛选丰桥订单接口报错，错误原因：" + error.Error);
                        order.ErrorMsg = error.Error;
                    }
                }
            }
            
            

         
        }
        #endregion


        /// <summary>
        /// 获取授权接口账号
        /// </summary>
        public string GetAccount(string kdName)
        {
            // Each known kdName has its own config prefix. A kdDefaultInfo value of "1" or "0"
            // selects the unsuffixed keys. Any other value is left-padded to two digits and
            // appended as a suffix: "3" reads ytAccount03 and ytPassword03, and an empty value
            // reads ytAccount00. An unknown kdName returns "/".
            string AccountStr = string.Empty;
            string PwdStr = string.Empty;
            string CusCode = string.Empty;
            if (kdName == "圆通")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1"||Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");

                }
                else
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2,'0'), "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");

                }
            }
            else if (kdName == "中通")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "1"||Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "0")
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");

                }
                else
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");

                }
            }
            else if (kdName == "申通")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "1"||Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "0")
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");

                }
                else
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");

                }
            }
            else if (kdName == "韵达")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "1" || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "0")
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");

                }
                else
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");

                }
            }
            else if (kdName == "安能")
            {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "1"||Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "0")
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");

                }
                else
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");

                }
            }
            else if (kdName == "百世")
            {
                // These two branches default the selector to "0", so a missing setting picks the
                // unsuffixed keys. The other branches default to an empty string, which reads the
                // 00 keys instead.
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    CusCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    // The customer-code suffix comes from kdDefaultInfo/bsCustomerCode, not from
                    // the bsAccount selector used for the account and password.
                    CusCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsCustomerCode", "").PadLeft(2, '0'), "");

                }
            }
            else if (kdName == "百世供应链") {
                if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1" || Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    CusCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");
                }
                else
                {
                    AccountStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    PwdStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    CusCode = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode" + Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");

                }
            }
            // One courier name returns account/password/customer code. Every other name, including
            // names with no branch, returns account/password only.
            if (kdName == "百世供应链")
                return AccountStr + "/" + PwdStr + "/" + CusCode;
            else
                return AccountStr + "/" + PwdStr;
        }

        /// <summary>
        /// Ignores orderIdList and returns an empty string for any input.
        /// </summary>
        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }
    }
}
