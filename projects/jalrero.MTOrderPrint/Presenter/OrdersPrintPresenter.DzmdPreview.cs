/*
 * Prints or previews electronic waybills for a batch of orders, and cancels printed waybills.
 * LogisticsPrintedViewDzmd records the print time and, for one courier name, screens addresses
 * through GetOrderFilterResult. It then groups the orders by shipping template, converts them for
 * the waybill presenters and copies the returned numbers and errors back onto the Bill_order
 * objects. Last, it hands the groups to a preview or print view. Cancel deduplicates orders by
 * waybill number, cancels each number once, then clears every order sharing it and calls
 * SaveWaybillCountRecord. GetAccount builds a slash-joined credential string from per-courier user
 * config.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Web;
using System.Drawing.Printing;
using System.Windows.Forms;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IView;
using jalrero.MTOrderPrint.View;
using jalrero.MTOrderPrint.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.SmsTmp;

namespace jalrero.MTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        #region 公共

        /// <summary>
        /// Main entry for waybill printing and preview. isView selects preview over printing,
        /// isSingle selects the single-waybill views over the batch views, and isUnite and
        /// isLogisticsAndDelivery are passed through to the template and waybill presenters. The
        /// method returns early, with nothing printed, when the address-check dialog is cancelled
        /// or no orders are left after filtering.
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            // Every later step works on the list returned here, not on the list the caller passed
            // in.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);

            #region 打印间隔操作

            // MLSPrintTime is a comma-separated history of print timestamps kept in user config.
            // Each call appends the current time.
            string MLSPrintTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string[] timelist = MLSPrintTime.Split(new char[] { ',' });
            // With more than five stored entries, the oldest is dropped before the new time is
            // appended. For example, t1,t2,t3,t4,t5,t6 becomes t2,t3,t4,t5,t6,now, so the list
            // stays at six entries.
            if (timelist.Length > 5 || (timelist.Length + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                // The flag skips only the first split element; every later element is copied back
                // with a trailing comma.
                bool Isfirst = true; //去掉第一个时间
                MLSPrintTime = "";
                foreach (string t in timelist)
                {
                    if (Isfirst)
                    {
                        Isfirst = false;
                    }
                    else
                    {
                        MLSPrintTime += t + ",";
                    }
                }
                MLSPrintTime += System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                MLSPrintTime = MLSPrintTime + "," + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            MLSPrintTime = MLSPrintTime.Trim();
            // Length guard: drops everything before the first comma, then trims leftover commas,
            // so the oldest timestamp goes and the stored string stays below 200 characters.
            if (MLSPrintTime.Length >= 200)
            {
                MLSPrintTime = MLSPrintTime.Substring(MLSPrintTime.IndexOf(',')).Trim(new char[] { ',' });
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", MLSPrintTime);

            #endregion

            IList<Bill_orders> _ordersList;
            IList<Bill_order> _billOrdersList;
            Bill_orders _billOrders;
            IList<Bill_orders> _tempOrdersList; IList<Bill_order> _printOrdersList;

            #region 丰桥订单筛选接口

            // The address pre-check runs only for this one courier name. A missing
            // NotCheckProvince key reads as "false", so the check is on by default and is skipped
            // only when the key holds true.
            if (kdName == "顺丰")
            {
                bool isCheckProvince = !DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
                if (isCheckProvince)
                {
                    IList<Bill_order> rightList = null;
                    IList<Bill_order> wrongList = null;
                    // Both lists are always created by GetOrderFilterResult, so wrongList.Count is
                    // defined here. An order whose filter call failed lands in neither list.
                    GetOrderFilterResult(_billOrderList, ref rightList, ref wrongList);
                    if (wrongList.Count > 0)
                    {
                        // The dialog lists accepted and rejected orders. Its ReturnValue picks the
                        // path: print everything, drop the rejected ones, or, for any other value,
                        // abort the whole print.
                        ProvincesOrderListView.showSFView(rightList, wrongList);
                        string strResult = ProvincesOrderListView.ReturnValue;
                        switch (strResult)
                        {
                            case "PRINTALL":
                                //直接下单；
                                break;
                            case "PRINTRIGHT":
                                //去掉不符合规则的订单
                                Dictionary<Bill_order, bool> resultDic = ProvincesOrderListView.ReturnDic;
                                // Rejected orders are matched by Id and removed from the working
                                // list. The inner loop breaks right after Remove, so the list is
                                // not enumerated after it changes. Orders in neither list stay in
                                // and are printed.
                                foreach (var wrong in wrongList)
                                {
                                    foreach (var bill in _billOrderList)
                                    {
                                        if (bill.Id == wrong.Id)
                                        {
                                            _billOrderList.Remove(bill);
                                            break;
                                        }
                                    }

                                }
                                break;
                            default:
                                //取消
                                return;
                        }
                    }

                    // This also catches an empty input list when no order was rejected, so nothing
                    // below runs on zero orders.
                    if (_billOrderList == null || _billOrderList.Count == 0)
                    {
                        XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                        return;
                    }
                }
            }

            #endregion
            Dictionary<string, IList<Bill_order>> _saveShipTmpDic = new Dictionary<string, IList<Bill_order>>();
            string ErrBillNo = string.Empty;
            {
                //自动保存快递公司和单号
                _saveShipTmpDic = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out ErrBillNo);

                // Preview keeps only the first group that the dictionary enumeration yields, so a
                // preview never spans more than one group.
                if (isView)
                {
                    Dictionary<string, IList<Bill_order>> _tempSaveShipTmpDic = new Dictionary<string, IList<Bill_order>>();
                    foreach (var saveShipTmpKey in _saveShipTmpDic.Keys)
                    {
                        _tempSaveShipTmpDic.Add(saveShipTmpKey, _saveShipTmpDic[saveShipTmpKey]);
                        break;
                    }
                    _saveShipTmpDic = _tempSaveShipTmpDic;
                }

                Dictionary<string, IList<Bill_orders>> _waybillOrders = new Dictionary<string, IList<Bill_orders>>();
                // Each Bill_order is converted to a Bill_orders for the waybill presenters. Groups
                // that convert to nothing get no key in _waybillOrders.
                foreach (var shiptmp in _saveShipTmpDic.Keys)
                {
                    _ordersList = new List<Bill_orders>();
                    _billOrdersList = _saveShipTmpDic[shiptmp];
                    foreach (var _billOrder in _billOrdersList)
                    {
                        _billOrders = GetConvertOrder(_billOrder);
                        _ordersList.Add(_billOrders);
                    }
                    if (_ordersList.Count > 0)
                    {
                        _waybillOrders.Add(shiptmp, _ordersList);
                    }
                }

                #region 获取快递单

                // Two courier names use KdnWaybillCodeGetPresenter and every other name uses
                // WdWaybillCodeGetPresenter. Both receive the same grouped Bill_orders dictionary
                // that the next loop reads results from.
                if (kdName == "中通" || kdName == "顺丰")
                {
                    KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, isLogisticsAndDelivery, _waybillOrders, 49, isView, false, null);
                }
                else
                {
                    WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, _waybillOrders, 49, isView, false);
                }

                #endregion

                // Copies the waybill number, short address, package-centre fields and error text
                // back onto the matching Bill_order, matched by group key and then by Ordercode. A
                // group missing from _waybillOrders keeps its orders unchanged.
                foreach (var shiptmp in _saveShipTmpDic.Keys)
                {
                    //更新返回的物流单号
                    foreach (string WaybillCodekey in _waybillOrders.Keys)
                    {
                        if (WaybillCodekey == shiptmp)
                        {
                            _tempOrdersList = _waybillOrders[WaybillCodekey];
                            _printOrdersList = _saveShipTmpDic[shiptmp];
                            foreach (var _returnOrders in _tempOrdersList)
                            {
                                foreach (var _printOrders in _printOrdersList)
                                {
                                    if (_printOrders.Ordercode == _returnOrders.Ordercode)
                                    {
                                        _printOrders.Logisticsno = _returnOrders.Logisticsno;
                                        _printOrders.ShortAddress = _returnOrders.ShortAddress;
                                        _printOrders.PackageCenterName = _returnOrders.PackageCenterName;
                                        _printOrders.PackageCenterCode = _returnOrders.PackageCenterCode;
                                        _printOrders.ErrorMsg = _returnOrders.ErrorMsg;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                #region 显示数组
                string ErrMsg = string.Empty;
                // Builds one combined error message. Failed orders are saved with their corrected
                // logistics fields, and each successful one gets a split record.
                foreach (string _shipAndWaybillOrder in _saveShipTmpDic.Keys)
                {
                    IList<Bill_order> _shipAndWaybillOrders = _saveShipTmpDic[_shipAndWaybillOrder];
                    if (_shipAndWaybillOrders.Count > 0)
                    {
                        foreach (var _waybillOrder in _shipAndWaybillOrders)
                        {
                            if (!string.IsNullOrEmpty(_waybillOrder.ErrorMsg))
                            {
                                ErrMsg += _waybillOrder.ErrorMsg + "；";
                                // No waybill number came back, so the courier link is cleared
                                // before saving. This keeps an order that printed nothing from
                                // showing a courier.
                                if (string.IsNullOrEmpty(_waybillOrder.Logisticsno))
                                {
                                    _waybillOrder.Logisticscompany = string.Empty;
                                    _waybillOrder.Logisticscompanyid = 0;
                                    _orderListService.SaveOrderDetail(_waybillOrder);
                                }
                                else
                                {
                                    #region 解决同一物流公司不同快递单物流信息没有记录问题
                                    // PPCod is read as four semicolon-separated fields: company
                                    // name, company id, template name, template id. Any other
                                    // field count leaves the order's logistics fields as they
                                    // were, and the order is still saved.
                                    if (!string.IsNullOrEmpty(_waybillOrder.PPCod) && _waybillOrder.PPCod.Contains(";"))
                                    {
                                        string[] strs = _waybillOrder.PPCod.Split(new char[] { ';' });
                                        if (strs.Length == 4)
                                        {
                                            _waybillOrder.Logisticscompany = strs[0];
                                            _waybillOrder.Logisticscompanyid = DataConvert.ToInt(strs[1]);
                                            _waybillOrder.Logisticsprinttmpname = strs[2];
                                            _waybillOrder.Logisticsprinttmpid = DataConvert.ToInt(strs[3]);
                                        }
                                    }

                                    _orderListService.SaveOrderDetail(_waybillOrder);
                                    #endregion
                                }
                            }
                            else
                            {
                                #region 记录打印记录做批量验货增量
                                // A "WD" split record is inserted only when none exists for this
                                // order code and waybill number, so printing the same waybill
                                // again adds no duplicate.
                                Bill_SplitRecord split = _orderListService.GetSplitRecord(_waybillOrder.Ordercode, _waybillOrder.Logisticsno, "WD");
                                if (split == null)
                                {
                                    //记录打印记录做批量验货增量
                                    split = new Bill_SplitRecord();
                                    split.OrderCode = _waybillOrder.Ordercode;
                                    split.WaybillCode = _waybillOrder.Logisticsno;
                                    split.PrintType = "WD";
                                    split.IsSinglePrinted = 1;
                                    split.CreateTime = DateTime.Now;
                                    _orderListService.InsertOrUpdate(split);
                                }
                                #endregion
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(ErrMsg))
                {
                    // Removes the trailing full-width separator added after each message before
                    // the text is shown in the modal error dialog.
                    ErrMsg = ErrMsg.Trim(new char[] { '；' });
                    string errMsgreCordViewMsg = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + ErrMsg;
                    //打印物流异常记录窗体
                    ShowLogisticsNoRecordView.Start(errMsgreCordViewMsg);
                    ((Form)ShowLogisticsNoRecordView).ShowDialog();
                }
                #endregion

                #region 物流订单打印
                // Single mode refreshes the single-print grid and previews or prints through the
                // single-print service. Batch mode hands the groups to the batch views.
                if (isSingle)//打印单个快递单
                {
                    if (isView)
                    {
                        // A non-empty ErrBillNo from template saving replaces the preview with a
                        // message, so the grid is not refreshed.
                        if (string.IsNullOrEmpty(ErrBillNo))
                        {
                            if (isLogisticsAndDelivery)
                            {
                                DeliveryAndLogisticsSinglePrintView.RefDataGrid(_saveShipTmpDic);
                            }
                            else
                            {
                                LogisticsSinglePrintView.RefDataGrid(_saveShipTmpDic);
                            }

                            string _Msg = string.Empty;
                            _ordersPrintLogisticsSingleService.LogisticsPrintedView(_saveShipTmpDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, _waybillOrders, ref _Msg);
                        }
                        else
                        {
                            _logisticsSinglePrintView.ShowMsg(ErrBillNo);
                        }
                    }
                    else
                    {
                        // For this courier name, the non-preview single path does nothing: no
                        // print, no upload and no printed-count update.
                        if (kdName != "韵达")
                        {
                            if (string.IsNullOrEmpty(ErrBillNo))
                            {
                                //正常打印
                                string msg = string.Empty;
                                _ordersPrintLogisticsSingleService.LogisticsPrinted(_saveShipTmpDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, _waybillOrders, ref msg);
                                // Waybill numbers are uploaded only after a normal print. The
                                // printed count below is sent even when ErrBillNo stopped the
                                // print.
                                UpLogisticsNosFunction(_billOrderList);//上传物流单号到jalrero
                            }
                            else
                            {
                                _logisticsSinglePrintView.ShowMsg(ErrBillNo);
                            }
                            UploadPrintedNums(_billOrderList.Count, true);
                        }
                    }
                }
                else//批量打印
                {
                    if (isView)
                    {
                        if (string.IsNullOrEmpty(ErrBillNo))
                        {
                            LogisticsPrintSetView.RefDataGrid(_saveShipTmpDic);
                        }
                        else
                        {
                            LogisticsPrintSetView.ShowMsg(ErrBillNo);
                        }
                    }
                    else
                    {
                        //传递打印内容
                        ((Form)LogisticsPrintSetView).Close();

                        LogisticsPluralityPrintView.RefDataGrid(_saveShipTmpDic);
                    }
                }
                #endregion
            }
        }

        //订单筛选接口
        public void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList)
        {
            // Sorts orders by the courier's address filter: FilterResult "2" goes to rightList,
            // and any other result goes to wrongList with its Remark stored in ErrorMsg. When the
            // response head is not "OK", the error text goes into ErrorMsg and the log, and the
            // order joins neither list. One request is made per order.
            rightList = new List<Bill_order>();
            wrongList = new List<Bill_order>();
            foreach (var _billOrder in _billOrderList)
            {
                string platform = "SF";
                string strRequestDelerveAdress = string.Empty;
                string provinceName = string.Empty;
                string cityName = string.Empty;
                string countyName = string.Empty;
                string streetAdress = string.Empty;

                Sys_sysDistrict _distrist = null;
                Sys_sysDistrict _sysDistrict1 = ToolServer.BaseData.GetDistrictById(_billOrder.Receiverdistrictid);
                // The client code and check word are read from the "SF"-prefixed config keys on
                // each loop pass.
                string clientCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", platform + "KDNClientCodeValue", "");
                string checkword = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", platform + "KDNCheckWordValue", "");//验证码
                if (_sysDistrict1 != null)
                {
                    _distrist = ToolServer.BaseData.GetDistrictById(_sysDistrict1.Parentid);
                    if (_distrist != null)
                    {
                        // If the parent district has no parent of its own, the receiver district
                        // is taken as city level: city is its own name and province is its parent
                        // name. Otherwise it is county level, and the grandparent name supplies
                        // the province.
                        if (_distrist.Parentid == 0)
                        {
                            cityName = _sysDistrict1.District;

                            provinceName = _sysDistrict1.Parent;
                        }
                        else
                        {
                            cityName = _sysDistrict1.Parent;
                            countyName = _sysDistrict1.District;
                            provinceName = _distrist.Parent;
                        }
                    }
                }
                else if (_billOrder != null)
                {
                    // When the district id is not found, the space-separated district text is
                    // used: three parts give province, city and county, two parts give province
                    // and city, and any other count leaves all three empty.
                    string[] strRev = _billOrder.Receiverdistrict.Split(new char[] { ' ' });
                    if (strRev.Length == 3)
                    {
                        provinceName = strRev[0];
                        cityName = strRev[1];
                        countyName = strRev[2];
                    }
                    else if (strRev.Length == 2)
                    {
                        provinceName = strRev[0];
                        cityName = strRev[1];
                    }
                }
                streetAdress = string.IsNullOrEmpty(_billOrder.Receiverstreetaddress) ? string.Empty : _billOrder.Receiverstreetaddress;
                // The parts are joined with no separator, and empty parts simply drop out.
                // Province "A", city "B", no county and street "C" give "ABC".
                strRequestDelerveAdress = provinceName + cityName + countyName + streetAdress;
                FQSDK.OrderFilterRequest request = new FQSDK.OrderFilterRequest();
                request.FilterType = 1;
                request.Orderid = _billOrder.Ordercode;
                request.DAddress = strRequestDelerveAdress;
                string _result = FQSDK.FQClient.OrderFilter(request, clientCode, checkword);

                // The same response XML is deserialized twice: first as a head to check for "OK",
                // then as a body to read the filter result.
                FQSDK.OrderFilterResponseHead Head = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseHead), _result) as FQSDK.OrderFilterResponseHead;
                if (Head.Head == "OK")
                {
                    FQSDK.OrderFilterResponseBody responseBody = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseBody), _result) as FQSDK.OrderFilterResponseBody;
                    if (responseBody != null)
                    {
                        FQSDK.OrderFilterResponse OrderFilter = responseBody.Body;
                        if (OrderFilter != null)
                        {
                            FQSDK.OrderFilter filterResponse = OrderFilter.OrderFilter;
                            if (filterResponse.FilterResult == "2")
                            {
                                rightList.Add(_billOrder);
                            }
                            else
                            {
                                _billOrder.ErrorMsg = filterResponse.Remark;
                                wrongList.Add(_billOrder);
                            }
                        }
                    }
                }
                else
                {
                    FQSDK.OrderFilterResponseError Error = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseError), _result) as FQSDK.OrderFilterResponseError;
                    if (Error != null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("筛选丰桥订单接口报错，错误原因：" + Error.Error);
                        _billOrder.ErrorMsg = Error.Error;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 拿到快递账号和密码
        /// </summary>
        /// <param name="kdName"></param>
        /// <returns></returns>
        public string GetAccount(string kdName)
        {
            string userKdAccount = string.Empty;
            string userKdAccountPassword = string.Empty;
            string bsCustomerCode = string.Empty;
            // Each courier name reads its credentials the same way. A default index of "1" or "0"
            // uses the unsuffixed keys. Any other value is left-padded to two digits and appended,
            // so "3" reads ytAccount03 and ytPassword03, and an empty value reads ytAccount00.
            if (kdName == "圆通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "") == "0")
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount", "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword", "");
                }
                else
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ytPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ytAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "中通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "") == "0")
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount", "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword", "");
                }
                else
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ztPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ztAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "申通")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "") == "0")
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount", "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword", "");
                }
                else
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "stPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "stAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "韵达")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "") == "0")
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount", "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword", "");
                }
                else
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "ydPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "ydAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "安能")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "") == "0")
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount", "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword", "");
                }
                else
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "anPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "anAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世")
            {
                // The last two courier names default the index to "0", so a missing index uses the
                // unsuffixed keys. They also read a customer code.
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "0") == "0")
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount", "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword", "");
                    bsCustomerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode", "");
                }
                else
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                    bsCustomerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "bsCustomerCode" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "bsAccount", "").PadLeft(2, '0'), "");
                }
            }
            else if (kdName == "百世供应链")
            {
                if (ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "1" || ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "0") == "0")
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount", "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword", "");
                    bsCustomerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode", "");
                }
                else
                {
                    userKdAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylAccount" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    userKdAccountPassword = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylPassword" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                    bsCustomerCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "kdInfo", "gylCustomerCode" + ToolServer.ConfigData.GetUserConfig("AppConfig", "kdDefaultInfo", "gylAccount", "").PadLeft(2, '0'), "");
                }
            }

            // Only this courier name returns three slash-separated parts. All others return
            // "account/password", and an unmatched kdName returns just "/".
            if (kdName == "百世供应链")
            {
                return userKdAccount + "/" + userKdAccountPassword + "/" + bsCustomerCode;
            }

            return userKdAccount + "/" + userKdAccountPassword;
        }

        public string CreateBSOrder(IList<int> orderIdList)
        {
            return string.Empty;
        }

        #region 记录面单统计
        public void SaveWaybillCountRecord(string ordercode, string logisticsno, int logisticscompanyid, string logisticscompany, int sysId, string sourceFrom, int operationType)
        {
            // The count is on unless the config holds exactly "true" under a different value. Any
            // other value, including "True", turns it off. The "jalrero" prefix on the number is
            // used both to check for duplicates and as the stored key, so one number with one
            // operation type is recorded only once.
            string isOpenCountConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoCount", 49 + "IsOpenCount", "true");
            // The count is enabled only when the stored value is exactly "true", and a missing key
            // falls back to "true". GetWaybillCount is checked with the prefixed number and
            // operation type, so a repeat call with the same pair saves nothing.
            if (isOpenCountConfig == "true" && !_ordersPrintLogisticsSingleService.GetWaybillCount("jalrero" + logisticsno, operationType, ""))
            {
                //存储打印记录
                Bill_waybillCount billWaybillCount = new Bill_waybillCount();
                billWaybillCount.OrderCode = ordercode; //订单编号
                billWaybillCount.LogiscticsNo = "jalrero" + logisticsno; //快递单号
                billWaybillCount.ShipCompanyId = logisticscompanyid; //快递公司id
                billWaybillCount.ShipCompanyName = logisticscompany; //快递公司名称
                billWaybillCount.SysId = sysId; //软件id
                billWaybillCount.OperationType = operationType; //操作类型
                billWaybillCount.OperationTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); //操时间
                billWaybillCount.SourceFrom = sourceFrom; //来源
                billWaybillCount.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); //创建时间
                billWaybillCount.ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); //修改时间
                _ordersPrintLogisticsSingleService.SaveWaybillCount(billWaybillCount);
            }
        }
        #endregion

        /// <summary>
        /// 取消打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            IList<Bill_order> _billOrderTemp = new List<Bill_order>();
            bool Isfirst = false;
            // Keeps the first order for each waybill number. For orders with numbers A, A, B,
            // _billOrderTemp holds the first A order and the B order, so each waybill is cancelled
            // once.
            foreach (Bill_order O in _billOrderList)
            {
                Isfirst = false;
                if (_billOrderTemp.Count > 0)
                {
                    foreach (Bill_order OT in _billOrderTemp)
                    {
                        if (OT.Logisticsno == O.Logisticsno)
                        {
                            Isfirst = false;
                            break;
                        }
                        else
                        {
                            Isfirst = true;
                        }
                    }
                }
                else
                {
                    Isfirst = true;
                }
                if (Isfirst)
                {
                    _billOrderTemp.Add(O);
                }
            }
            IList<Bill_order> _detailsListIsPackage;
            int i;
            string ordercodes = string.Empty;
            string Msg = string.Empty;
            IList<Bill_order> _newListIsPackage = new List<Bill_order>();
            foreach (Bill_order order in _billOrderTemp)
            {
                ordercodes = string.Empty;
                // Loads every order sharing this waybill number and joins their order codes with
                // commas, e.g. "X1,X2", for the local cancel call. With no match, ordercodes stays
                // empty.
                _detailsListIsPackage = _orderListService.GetOrderByLogisticNo(order.Logisticsno);
                if (_detailsListIsPackage.Count > 0)
                {
                    for (i = 0; i < _detailsListIsPackage.Count; i++)
                    {
                        if (i == _detailsListIsPackage.Count - 1)
                        {
                            ordercodes += _detailsListIsPackage[i].Ordercode;
                        }
                        else
                        {
                            ordercodes = ordercodes + _detailsListIsPackage[i].Ordercode + ",";
                        }
                    }
                }

                //判断用戏哪种方式取消订单
                string isShare = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                string _msg = string.Empty;
                // The share setting is compared case-insensitively. "true" cancels through the
                // shared presenter, and any other value uses the local presenter with the package
                // flag, order codes and shop id.
                if (isShare.ToLower() == "true")//菜鸟共享下单模式
                {
                    _msg = CNWaybillCodeGetPresenter.CancelPrintedOrder(order.Logisticsno, order.Logisticscompanyid);
                }
                else   //菜鸟本地下单模式
                {
                    _msg = OrderPrintByCaiNiaoPresenter.CancelPrintedOrder(order.IsPackage, order.Ordercode, order.Logisticsno, order.Logisticscompanyid, ordercodes, order.PrintedShopId);
                }

                // An empty message means the cancel succeeded. Only then are the sharing orders
                // cleared and saved, and a failure message is collected instead.
                if (string.IsNullOrEmpty(_msg))
                {
                    foreach (Bill_order _order in _detailsListIsPackage)
                    {
                        string delLogisticsno = _order.Logisticsno;
                        _order.Logisticsno = "";
                        _order.Logisticscompany = "";
                        _order.IsPackage = 0;
                        _order.Deliveryprintno = "";
                        _newListIsPackage.Add(_order);

                        Bill_LogisticsNoCount lnoCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(_order.Ordercode);
                        if (lnoCount != null)
                        {
                            string strLogisticsNoCount = string.Empty;
                            // Removes the cancelled number from the order's stored number list,
                            // then rebuilds it without empty pieces. "A,B,C" minus B becomes
                            // "A,,C", which becomes "A,C". A list that holds no comma after the
                            // removal is saved as it is.
                            lnoCount.LogisticsNo = lnoCount.LogisticsNo.Replace(delLogisticsno, "");
                            if (lnoCount.LogisticsNo.Contains(","))
                            {
                                string[] strLogltnoCount = lnoCount.LogisticsNo.Split(new char[] { ',' });
                                foreach (string s in strLogltnoCount)
                                {
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        strLogisticsNoCount = strLogisticsNoCount + s + ",";
                                    }
                                }
                                lnoCount.LogisticsNo = strLogisticsNoCount.Trim(new char[] { ',' });
                            }
                            lnoCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(lnoCount);
                        }
                    }

                    #region 更新订单物流并保存订单日志
                    // _newListIsPackage is declared outside the loop, so each successful cancel
                    // passes every order cleared so far. updatedOrderList ends up referring to
                    // that accumulated list.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(_newListIsPackage);
                    updatedOrderList = _newListIsPackage;
                    #endregion

                    #region 记录操作统计和操作日志
                    // Operation type 2 is recorded with the deduplicated order's code and waybill
                    // number. The 49 matches the value used in SaveWaybillCountRecord's config
                    // key.
                    SaveWaybillCountRecord(order.Ordercode, order.Logisticsno, order.Logisticscompanyid, order.Logisticscompany, 49, "淘宝菜鸟接口", 2);
                    #endregion
                }
                else
                {
                    Msg += _msg + ";";
                }
            }
            // Each failure message ends with ";". An empty return means every waybill was
            // cancelled.
            return Msg;
        }
    }
}
