/*
 * Drives batch printing of courier slips and electronic waybills for selected orders, and sends a
 * per-order trade-trace message after printing. Both print entry points first let the split-goods
 * chooser rewrite the selection, then may filter orders by destination through a dialog that can
 * print all, print only the reachable ones or cancel. The selection is then grouped into a
 * dictionary keyed by string. For electronic waybills, each order is copied into the common
 * Bill_orders type by GetConvertOrder and sent to a waybill presenter, and the returned numbers
 * and errors are copied back by order code. Failed orders are saved with their courier cleared or
 * restored, and successful ones get a split record before the groups are shown or printed
 * according to the view and batch flags.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using Jalrero.OrderCommon.Common.DbEntity;
using FQSDK;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 转换订单
        /// <summary>
        /// Builds a new common-library Bill_orders from an order of this project's Bill_order type
        /// by copying fields one by one, so the waybill presenters, which take Bill_orders, can
        /// work on it. Only the listed properties are carried over; anything not assigned here
        /// keeps the Bill_orders default. Because a new object is returned, reassigning a property
        /// on the copy leaves the source order's property unchanged. That is why
        /// LogisticsPrintedViewDzmd copies the waybill results back to the source orders
        /// afterwards.
        /// </summary>
        public Jalrero.OrderCommon.Common.DbEntity.Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            Jalrero.OrderCommon.Common.DbEntity.Bill_orders _orders = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
            _orders.Id = bill_order.Id;
            _orders.Shopid = bill_order.Shopid;
            _orders.Receiverdistrictid = bill_order.Receiverdistrictid;
            _orders.Deliveryaddressid = bill_order.Deliveryaddressid;
            _orders.Receivermobile = bill_order.Receivermobile;
            _orders.Receiverphone = bill_order.Receiverphone;
            _orders.Logisticscompanyid = bill_order.Logisticscompanyid;
            _orders.Logisticsno = bill_order.Logisticsno;
            _orders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            _orders.Receivername = bill_order.Receivername;
            _orders.JoinProvince = bill_order.JoinProvince;
            _orders.Buyernick = bill_order.Buyernick;
            _orders.Buyername = bill_order.Buyername;
            _orders.Logisticscompany = bill_order.Logisticscompany;
            _orders.JoinCity = bill_order.JoinCity;
            _orders.JoinArea = bill_order.JoinArea;
            _orders.JoinDetailAddress = bill_order.JoinDetailAddress;
            _orders.Ordercode = bill_order.Ordercode;
            _orders.TemplateUrl = bill_order.TemplateUrl;
            _orders.DealType = bill_order.DealType;
            _orders.Islogisticsprinted = bill_order.Islogisticsprinted;
            _orders.Productname = bill_order.Productname;
            _orders.Logisticsprinter = bill_order.Logisticsprinter;
            _orders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            _orders.Logisticsprinttime = bill_order.Logisticsprinttime;
            _orders.TemplateUrl = bill_order.TemplateUrl;
            _orders.Nums = bill_order.Nums;
            _orders.Buyermessage = bill_order.Buyermessage;
            _orders.Orderremark = bill_order.Orderremark;
            _orders.Receiverdistrict = bill_order.Receiverdistrict;
            _orders.IsPackage = bill_order.IsPackage;
            _orders.PrintedShopId = bill_order.PrintedShopId;
            _orders.ShortAddress = bill_order.ShortAddress;
            _orders.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            _orders.Buyernick = bill_order.Buyernick;
            _orders.Buyermessage = bill_order.Buyermessage;
            _orders.Orderremark = bill_order.Orderremark;
            _orders.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            _orders.Tradetime = bill_order.Tradetime;
            _orders.JdLogisticsNo = bill_order.JdLogisticsNo;
            _orders.Road = bill_order.Road;
            _orders.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
            _orders.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
            _orders.JDPackgeNum = bill_order.JDPackgeNum;
            _orders.StartStation = bill_order.StartStation;
            _orders.EndStation = bill_order.EndStation;
            _orders.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            _orders.Logisticsprinttime = bill_order.Logisticsprinttime;
            _orders.EncryptedData = bill_order.EncryptedData;
            _orders.Signature = bill_order.Signature;
            _orders.Ver = bill_order.Ver;
            // The property names differ in case between the two types (JdPromiseType on the
            // target, JDPromiseType on the source).
            _orders.JdPromiseType = bill_order.JDPromiseType;
            _orders.SiteName = bill_order.SiteName;
            _orders.JDTransType = bill_order.JDTransType;
            return _orders;
        }
        #endregion


        /// <summary>
        /// Sends one trade-trace message per order, marking it as logistics-printed. The list
        /// arrives as object and is cast with as, so it must really be an IList&lt;Bill_order&gt;.
        /// Any exception, including a missing shop or a failed cast, is only logged and stops the
        /// loop for the remaining orders.
        /// </summary>
        public void logisticsPrintedResponse(object _billOrderList)
        {
            try
            {
                IList<Bill_order> orders = _billOrderList as IList<Bill_order>;
                foreach (Bill_order order in orders)
                {
                    // The shop record supplies the seller nick placed in the message, and its id
                    // selects the shop whose credentials send the request.
                    Sys_shop sys_shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    TmcMessageProduceRequest req = new TmcMessageProduceRequest();
                    req.Topic = "taobao_jds_TradeTrace";
                    // The JSON is built by concatenation: tid is inserted without quotes, so
                    // Ordercode must be a bare number. The status is fixed, and the action time is
                    // the local clock in yyyy-MM-dd HH:mm:ss format.
                    req.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + sys_shop.Name + "\",\"status\":\"X_LOGISTICS_PRINTED\",\"action_time\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " \"}";
                    TmcMessageProduceResponse rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                    // A response that came back but reports failure is logged with its error text.
                    // A null response is logged as a call failure. Success is not logged.
                    if (rsp != null && !rsp.IsSuccess)
                    {
                        Log.WriteLog("订单全链路回传失败" + rsp.ErrMsg);
                    }
                    else if (rsp == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            finally{
                thread.Abort();
            }
        }

        /// <summary>
        /// 批量打印快递单的入口
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="isLogisticsAndDelivery">是否打印快递单带发货单模板</param>
        public void LogisticsPrintedView(IList<jalrero.AmazonOrderPrint.DbEntity.Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            //如果手动选中拆分商品的订单，那么重新赋值选中的订单和商品数据
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);

            //如果登录账号在后台设置了检验省份就走这个if，根据快递模板到达地判断标记不走的订单
            bool isCheckProvince = !ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false").ToBoolean();
            if (isCheckProvince)
            {
                // The reachability check returns an object array with fixed slots: 0 holds the
                // wrong-order reasons, 1 the logistics partner per order, 2 the check flags, 3 the
                // order list as it stood, and 4 the count of wrong orders.
                object[] ssss = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);

                Dictionary<Bill_orders, string> wrongDic = ssss[0] as Dictionary<Bill_orders, string>;
                Dictionary<Bill_orders, LogisticsPartner> show = ssss[1] as Dictionary<Bill_orders, LogisticsPartner>;
                Dictionary<Bill_orders, bool> checkDic = ssss[2] as Dictionary<Bill_orders, bool>;
                IList<Bill_order> old_billOrderList = ssss[3] as IList<Bill_order>;
                int wrongCount = DataConvert.ToInt(ssss[4]);

                // The check's dictionaries are keyed by the common Bill_orders type. They are
                // rebuilt keyed by this project's Bill_order for the dialog, and the partner and
                // check maps are converted against the converted wrong-order map.
                Dictionary<Bill_order, string> wrongDic_con = ConvertDic(wrongDic);
                Dictionary<Bill_order, LogisticsPartner> show_con = ConvertDic(wrongDic_con, show);
                Dictionary<Bill_order, bool> checkDic_con = ConvertDic(wrongDic_con, checkDic);
                // The dialog appears only when at least one order failed the check. Otherwise the
                // whole list goes on to printing.
                if (wrongCount > 0)
                {
                    ProvincesOrderListView.showView(checkDic_con, show_con, wrongDic_con, true);
                    string result = ProvincesOrderListView.ReturnValue;
                    // "PRINTALL" keeps every order, including unreachable ones. "PRINTRIGHT"
                    // removes the orders listed in the dialog's ReturnDic. Any other return value,
                    // such as closing the dialog, ends the method without printing.
                    if (result == "PRINTALL")
                    {

                    }
                    else if (result == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, bool> getDic = ProvincesOrderListView.ReturnDic;
                        // Orders are matched by Id rather than by reference, because the dialog's
                        // keys are converted objects. The break after Remove leaves the inner
                        // foreach before the list change is enumerated again.
                        foreach (Bill_order key in getDic.Keys)
                        {
                            foreach (Bill_order order in _billOrderList)
                            {
                                if (order.Id == key.Id)
                                {
                                    _billOrderList.Remove(order);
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
                // After filtering, an empty selection shows a message and stops, so no logistics
                // numbers are requested for nothing.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = old_billOrderList;
                    return;
                }
            }

            //拆分订单和获取单号生成箱单标记信息
            Dictionary<string, IList<Bill_order>> resultDic = new Dictionary<string, IList<Bill_order>>();
            string showMsg = string.Empty;

            // Splits or merges the orders according to isUnite and obtains logistics numbers. It
            // returns the groups to print, and through showMsg a message that, when non-empty,
            // replaces printing.
            resultDic = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, false, out showMsg);


            if (string.IsNullOrEmpty(showMsg))
            {
                // isLogisticsAndDelivery picks the grid for the template that combines the courier
                // slip and the delivery note. Either grid is refreshed before the print service
                // runs on the same groups.
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(resultDic);
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(resultDic);
                }

                string errorStr = string.Empty;
                // The false flag and null converted-order map mark this as the plain courier-slip
                // path. The electronic-waybill path below passes true and its converted orders.
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(resultDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, false,null, ref errorStr);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(showMsg);
            }
        }

        //批量打印电子面单的入口
        public void LogisticsPrintedViewDzmd(string kdName, IList<jalrero.AmazonOrderPrint.DbEntity.Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            //如果手动选中拆分商品的订单，那么重新赋值选中的订单和商品数据
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);

            //记录打印时间
            string times = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            // Keeps a rolling comma-separated list of print timestamps in user config. With more
            // than five entries, the first one is dropped before the new timestamp is appended, so
            // the list settles at six entries. For example, six stored entries give six again, and
            // five stored entries grow to six.
            string[] getTimes = times.Split(',');

            if (getTimes.Length > 5 || (getTimes.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                bool first = true;
                times = "";
                foreach (string time in getTimes)
                {
                    if (first)
                    {
                        first = false;
                        continue;
                    }
                    times += time + ",";

                }
                times += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                times += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Trim removes only whitespace. If the list still reaches 200 characters, everything
            // up to the first comma is cut off and surrounding commas are trimmed, which drops the
            // oldest entry.
            times = times.Trim();
            if (times.Length >= 200)
            {
                times = times.Substring(times.IndexOf(',')).Trim(',');
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", times);

            //如果登录账号在后台设置了检验省份就走这个if，根据快递模板到达地判断标记不走的订单
            bool isCheckProvince = !ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false").ToBoolean();
            // Only this courier name gets the reachability filter on this path, and only when the
            // user config has not disabled province checking. The config default "false" means
            // checking is on.
            if (kdName == "顺丰")
            {
                if (isCheckProvince)
                {
                    //调用筛选订单接口
                    IList<Bill_order> rightList = null;
                    IList<Bill_order> wrongList = null;
                    // GetOrderFilterResult always assigns new lists to both refs, so wrongList is
                    // non-null here. Orders whose query failed are in neither list.
                    GetOrderFilterResult(_billOrderList, ref rightList, ref wrongList);
                    if (wrongList.Count > 0)
                    {
                        ProvincesOrderListView.showSFView(rightList, wrongList);
                        string result = ProvincesOrderListView.ReturnValue;
                        if (result == "PRINTALL")
                        {

                        }
                        else if (result == "PRINTRIGHT")
                        {
                            Dictionary<Bill_order, bool> getDic = ProvincesOrderListView.ReturnDic;
                            // Unlike the courier-slip path, removal here is driven by wrongList
                            // itself, so "PRINTRIGHT" drops every order the filter rejected, again
                            // matched by Id.
                            foreach (Bill_order key in wrongList)
                            {
                                foreach (Bill_order order in _billOrderList)
                                {
                                    if (order.Id == key.Id)
                                    {
                                        _billOrderList.Remove(order);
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
                    if (_billOrderList == null || _billOrderList.Count == 0)
                    {
                        XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                        return;
                    }
                }
            }

            //拆分订单和获取单号生成箱单标记信息
            Dictionary<string, IList<Bill_order>> resultDic = new Dictionary<string, IList<Bill_order>>();
            string showMsg = string.Empty;
            // Groups the orders and saves their logistics company for electronic waybills. As
            // before, a non-empty showMsg later blocks printing.
            resultDic = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out showMsg);
            // In view mode only the first group the dictionary enumeration yields is kept, so a
            // preview requests and shows a single group.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> resultDic_copy = new Dictionary<string, IList<Bill_order>>();
                foreach (var i in resultDic.Keys)
                {
                    resultDic_copy.Add(i, resultDic[i]);
                    break;
                }
                resultDic = resultDic_copy;
            }

            // Each group is converted into Bill_orders under the same key. Empty groups are left
            // out of the request map, so the two dictionaries may differ in keys.
            Dictionary<string, IList<Bill_orders>> requestIConvertOrders = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in resultDic.Keys)
            {
                IList<Bill_orders> iConvertOrders = new List<Bill_orders>();
                IList<Bill_order> orders = resultDic[key];
                foreach (Bill_order order in orders)
                {
                    Bill_orders _iconorder = GetConvertOrder(order) as Bill_orders;
                    iConvertOrders.Add(_iconorder);
                }
                if (iConvertOrders.Count > 0)
                    requestIConvertOrders.Add(key, iConvertOrders);
            }
            if (kdName == "中通" || kdName == "顺丰")
            {
                // The two courier names tested here go through the KDN presenter, and all others
                // through the WD presenter. Both receive the converted map and the fixed value 5.
                KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, isLogisticsAndDelivery, requestIConvertOrders, 5, isView, false, null);
            }
            else
            {
                WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, requestIConvertOrders, 5, isView, false);
            }

            //将获取的单号赋值给订单对象
            foreach (string key in resultDic.Keys)
            {
                foreach (string iBillKey in requestIConvertOrders.Keys)
                {
                    if (iBillKey == key)
                    {
                        var iConvertOrders = requestIConvertOrders[iBillKey];
                        var orders = resultDic[key];
                        foreach (Bill_orders iorder in iConvertOrders)
                        {
                            foreach (Bill_order order in orders)
                            {
                                if (order.Ordercode == iorder.Ordercode)
                                {
                                    order.Logisticsno = iorder.Logisticsno;
                                    order.ShortAddress = iorder.ShortAddress;
                                    order.PackageCenterName = iorder.PackageCenterName;
                                    order.PackageCenterCode = iorder.PackageCenterCode;
                                    order.ErrorMsg = iorder.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }

            //循环，将获取失败的订单单号清空保存到数据库里面
            string errMsg = string.Empty;
            // Collects the error text of every failed order, joined with full-width semicolons,
            // and persists each order according to whether it got a waybill number.
            foreach (string key in resultDic.Keys)
            {
                var orders = resultDic[key];
                if (orders.Count > 0)
                {
                    foreach (var order in orders)
                    {
                        if (!string.IsNullOrEmpty(order.ErrorMsg))
                        {
                            errMsg += order.ErrorMsg + "；";
                            //删除清空快递单号
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {
                                order.Logisticscompany = string.Empty;
                                order.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(order);
                            }
                            else
                            {
                                // PPCod, when it holds exactly four semicolon-separated parts,
                                // restores the company name, company id, template name and
                                // template id in that order. For example, "A;12;T;7" sets company
                                // A, id 12, template T, id 7. With any other shape, only the order
                                // as it stands is saved.
                                if (!string.IsNullOrEmpty(order.PPCod) && order.PPCod.Contains(";"))
                                {
                                    string[] _balanit = order.PPCod.Split(';');
                                    if (_balanit.Length == 4)
                                    {
                                        order.Logisticscompany = _balanit[0];
                                        order.Logisticscompanyid = _balanit[1].ToInt();
                                        order.Logisticsprinttmpname = _balanit[2];
                                        order.Logisticsprinttmpid = _balanit[3].ToInt();
                                    }
                                }
                                _orderListService.SaveOrderDetail(order);
                            }
                        }
                        else
                        {
                            // Successful orders get a "WD" split record keyed by order code and
                            // waybill number, marked as single-printed. The record is only created
                            // when none exists, so repeated runs do not duplicate it.
                            Bill_SplitRecord splitRecord = _orderListService.GetSplitRecord(order.Ordercode, order.Logisticsno, "WD");
                            if (splitRecord == null)
                            {
                                splitRecord = new Bill_SplitRecord();
                                splitRecord.OrderCode = order.Ordercode;
                                splitRecord.WaybillCode = order.Logisticsno;
                                splitRecord.PrintType = "WD";
                                splitRecord.IsSinglePrinted = 1;
                                splitRecord.CreateTime = DateTime.Now;
                                _orderListService.InsertOrUpdate(splitRecord);
                            }
                        }
                    }
                }

            }

            // The trailing separator is trimmed, and the failures are shown in a modal dialog
            // before printing goes on for the rest.
            if (!string.IsNullOrEmpty(errMsg))
            {
                errMsg = errMsg.Trim('；');
                string searchRecord1 = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + errMsg;
                ShowLogisticsNoRecordView.Start(searchRecord1);
                ShowLogisticsNoRecordView.ShowDialog();
            }

            //isSingle则是批量打印，走正常打印逻辑
            if (isSingle)
            {
                // With isSingle and isView, the chosen grid is refreshed and the print service
                // gets the groups, the ship template and the converted orders.
                if (isView)
                {
                    if (string.IsNullOrEmpty(showMsg))
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(resultDic);
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(resultDic);
                        }

                        string errorStr = string.Empty;
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(resultDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, requestIConvertOrders, ref errorStr);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(showMsg);
                    }
                }
                else
                {
                    // Without view mode, only these three courier names print directly. Each calls
                    // the same print service and then uploads the count of orders in the
                    // selection, even when showMsg blocked printing. Other couriers print nothing
                    // here.
                    if (kdName == "中通")
                    {
                        //中通
                        if (string.IsNullOrEmpty(showMsg))
                        {
                            string errorStr = string.Empty;
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(resultDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, requestIConvertOrders, ref errorStr);
                        }
                        else
                        {
                            _logisticsSinglePrintView.ShowMsg(showMsg);
                        }
                        UploadPrintedNums(_billOrderList.Count, true);
                    }
                    else if (kdName == "圆通")
                    {
                        //圆通
                        if (string.IsNullOrEmpty(showMsg))
                        {
                            string errorStr = string.Empty;
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(resultDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, requestIConvertOrders, ref errorStr);
                        }
                        else
                        {
                            _logisticsSinglePrintView.ShowMsg(showMsg);
                        }
                        UploadPrintedNums(_billOrderList.Count, true);
                    }
                    else if (kdName == "安能")
                    {
                        //安能
                        if (string.IsNullOrEmpty(showMsg))
                        {
                            string errorStr = string.Empty;
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(resultDic, ShipTmpAndLogisticNoPresenter.ShipTemplate, true, requestIConvertOrders, ref errorStr);
                        }
                        else
                        {
                            _logisticsSinglePrintView.ShowMsg(showMsg);
                        }
                        UploadPrintedNums(_billOrderList.Count, true);
                    }
                }
            }
            //不是批量打印，走电子面单设置打印的逻辑
            else
            {
                // When isSingle is false, the groups only refresh the waybill-settings view, and
                // only in view mode. Nothing is printed on this path.
                if (isView)
                {
                    if (string.IsNullOrEmpty(showMsg))
                    {
                        LogisticsPrintSetView.RefDataGrid(resultDic);
                    }
                    else
                    {
                        LogisticsPrintSetView.ShowMsg(showMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Splits orders into those the courier's order-filter service accepts and those it
        /// rejects, querying once per order. Rejected orders get the service's remark as ErrorMsg.
        /// When the response head is not "OK", the error is logged and stored on the order, which
        /// then goes into neither list.
        /// </summary>
        public void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList)
        {
            //新版的快递公司的编码
            string kdName = "SF";
            //筛选的订单结果
            rightList = new List<Bill_order>();
            wrongList = new List<Bill_order>();
            foreach (var order in _billOrderList)
            {
                string txtAddress = string.Empty;
                string Province = string.Empty;
                string City = string.Empty;
                string Area = string.Empty;
                string Detail = string.Empty;

                Sys_sysDistrict district2 = null;
                Sys_sysDistrict district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                // The client code is read per order from user config under a key built from the
                // courier code, and is passed with the check word to the filter request.
                string _kdnClientCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", kdName + "KDNClientCodeValue", "");

                #region 省-市-区-详细
                // When the district id resolves, its parent decides the level. If the parent's own
                // parent id is 0, the district is a city under a province. Otherwise it is an
                // area, its parent is the city, and the grandparent's parent name is the province.
                // An unresolved parent leaves all three empty.
                if (district != null)
                {
                    district2 = ToolServer.BaseData.GetDistrictById(district.Parentid);
                    if (district2 != null)
                    {
                        if (district2.Parentid == 0)
                        {
                            City = district.District;
                            Province = district.Parent;
                        }
                        else
                        {
                            City = district.Parent;
                            Area = district.District;
                            Province = district2.Parent;
                        }
                    }
                }
                else
                {
                    if (order != null)
                    {
                        // Without a district record, the space-separated Receiverdistrict text is
                        // used. Three parts give province, city and area, and two parts give
                        // province and city. Any other count leaves them empty, and the address is
                        // then only the street.
                        string[] _balanit = order.Receiverdistrict.Split(' ');
                        if (_balanit.Length == 3)
                        {
                            Province = _balanit[0];
                            City = _balanit[1];
                            Area = _balanit[2];
                        }
                        else if (_balanit.Length == 2)
                        {
                            Province = _balanit[0];
                            City = _balanit[1];
                        }
                    }
                }
                Detail = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress;
                // The parts are joined with no separator into the destination address sent to the
                // filter.
                txtAddress = Province + City + Area + Detail;
                #endregion

                OrderFilterRequest request = new OrderFilterRequest();
                request.FilterType = 1;
                request.Orderid = order.Ordercode;
                request.DAddress = txtAddress;
                string xml = FQClient.OrderFilter(request, _kdnClientCode, "YOUR_FQ_CHECKWORD");
                OrderFilterResponseHead head = (FQSDK.FQClient.Xml2Object(typeof(OrderFilterResponseHead), xml)) as OrderFilterResponseHead;

                if (head != null && head.Head == "OK")
                {
                    OrderFilterResponseBody body = (FQSDK.FQClient.Xml2Object(typeof(OrderFilterResponseBody), xml)) as OrderFilterResponseBody;
                    if (body != null)
                    {
                        OrderFilterResponse response = body.Body;
                        if (response != null)
                        {
                            OrderFilter filterInfo = response.OrderFilter;
                            // A FilterResult of "2" counts as accepted, and any other value counts
                            // as rejected, with the service remark kept as the error.
                            if (filterInfo.FilterResult == "2")
                            {
                                rightList.Add(order);
                            }
                            else
                            {
                                order.ErrorMsg = filterInfo.Remark;
                                wrongList.Add(order);
                            }
                        }
                    }
                }
                else
                {
                    OrderFilterResponseError body = (FQSDK.FQClient.Xml2Object(typeof(OrderFilterResponseError), xml)) as OrderFilterResponseError;
                    if (body != null)
                    {
                        Log.WriteLog("筛选丰桥订单接口报错，错误原因：" + body.Error);
                        // This error text is what LogisticsPrintedViewDzmd later collects if the
                        // order is still printed.
                        order.ErrorMsg = body.Error;
                    }
                }
            }
        }
    }
}
