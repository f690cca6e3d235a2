/*
 * Drives waybill (electronic shipping label) printing for the selected orders. Each path first
 * saves the orders through _ChooseSalerPresenter. It can then check whether the shipping company
 * reaches each address and let the user drop unreachable orders. Next,
 * ShipTmpAndLogisticNoPresenter groups the orders, the receiver data is decrypted, and the groups
 * go to the print views and the print service. LogisticsPrintedViewDzmd also converts each group
 * into Bill_orders for a channel presenter, copies the waybill answers back onto the Bill_order
 * objects and saves them before printing. GetOrderFilterResult is the per-order reachability check
 * used by its "顺丰" branch. ShipTmpAndLogisticNoPresenter.ShipTemplate is read on both print paths,
 * so it has to be set before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.AliC2MOrderPrint.Common;
namespace jalrero.AliC2MOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 打印相关方法
        /// <summary>
        /// Creates a new Bill_orders by copying the listed fields one by one. Fields not copied
        /// here, such as ErrorMsg, PackageCenterName and PackageCenterCode, are read back from the
        /// converted object after the waybill request and copied onto the Bill_order in
        /// LogisticsPrintedViewDzmd.
        /// </summary>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            Bill_orders orderFilter = new Bill_orders();
            orderFilter.Id = bill_order.Id;
            orderFilter.Shopid = bill_order.Shopid;
            orderFilter.Buyernick = bill_order.Buyernick;
            orderFilter.Buyername = bill_order.Buyername;
            orderFilter.Receiverdistrictid = bill_order.Receiverdistrictid;
            orderFilter.Deliveryaddressid = bill_order.Deliveryaddressid;
            orderFilter.Receivermobile = bill_order.Receivermobile;
            orderFilter.Receiverphone = bill_order.Receiverphone;
            orderFilter.Logisticscompanyid = bill_order.Logisticscompanyid;
            orderFilter.Logisticscompany = bill_order.Logisticscompany;
            orderFilter.Logisticsno = bill_order.Logisticsno;
            orderFilter.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            orderFilter.Receivername = bill_order.Receivername;
            orderFilter.JoinProvince = bill_order.JoinProvince;
            orderFilter.JoinCity = bill_order.JoinCity;
            orderFilter.JoinArea = bill_order.JoinArea;
            orderFilter.JoinDetailAddress = bill_order.JoinDetailAddress;
            orderFilter.Ordercode = bill_order.Ordercode;
            orderFilter.TemplateUrl = bill_order.TemplateUrl;
            orderFilter.DealType = bill_order.DealType;
            orderFilter.Islogisticsprinted = bill_order.Islogisticsprinted;
            orderFilter.Productname = bill_order.Productname;
            orderFilter.Logisticsprinter = bill_order.Logisticsprinter;
            orderFilter.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            orderFilter.Logisticsprinttime = bill_order.Logisticsprinttime;
            orderFilter.TemplateUrl = bill_order.TemplateUrl;
            orderFilter.Nums = bill_order.Nums;
            orderFilter.Buyermessage = bill_order.Buyermessage;
            orderFilter.Orderremark = bill_order.Orderremark;
            orderFilter.Receiverdistrict = bill_order.Receiverdistrict;
            orderFilter.IsPackage = bill_order.IsPackage;
            orderFilter.PrintedShopId = bill_order.PrintedShopId;
            orderFilter.ShortAddress = bill_order.ShortAddress;
            orderFilter.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            orderFilter.Buyernick = bill_order.Buyernick;
            orderFilter.Buyermessage = bill_order.Buyermessage;
            orderFilter.Orderremark = bill_order.Orderremark;
            orderFilter.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            orderFilter.Tradetime = bill_order.Tradetime;
            orderFilter.JdLogisticsNo = bill_order.JdLogisticsNo;
            orderFilter.Road = bill_order.Road;
            orderFilter.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
            orderFilter.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
            orderFilter.JDPackgeNum = bill_order.JDPackgeNum;
            orderFilter.StartStation = bill_order.StartStation;
            orderFilter.EndStation = bill_order.EndStation;
            orderFilter.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            orderFilter.Logisticsprinttime = bill_order.Logisticsprinttime;
            orderFilter.PrintCount = bill_order.PrintCount;
            orderFilter.EncryptedData = bill_order.EncryptedData;
            orderFilter.Signature = bill_order.Signature;
            orderFilter.Ver = bill_order.Ver;
            orderFilter.JdPromiseType = bill_order.JDPromiseType;
            orderFilter.SiteName = bill_order.SiteName;
            orderFilter.JDTransType = bill_order.JDTransType;
            orderFilter.BaseCode = bill_order.BaseCode;
            orderFilter.ExtCode = bill_order.ExtCode;
            orderFilter.OAID = bill_order.OAID;
            return orderFilter;
        }
        /// <summary>
        /// 顺丰 韵达的常规批量打印电子面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void LogisticsPrintedView(IList<Bill_order> _billOrderList,bool isUnite,bool isLogisticsAndDelivery)
        {
            // The list SaveOrder returns replaces the caller's list, so every later step works on
            // the saved orders.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList);
            #region 6、省市LOGO提示界面显示
            // The reachability check is on unless the user config AliC2MCheckProvince holds false;
            // "true" is the default used when the key is absent.
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "AliC2MCheckProvince", "AliC2MCheckProvince", "true")))
            {
                // The result array is positional: [0] a message per order, [1] a logistics partner
                // per order, [2] whether the order uses the default company, [3] the original
                // order list, [4] the count of unreachable orders. The ConvertDic calls rekey the
                // first three dictionaries by Bill_order.
                object[] obj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                var messageList = ConvertDic(obj[0] as Dictionary<Bill_orders, string>);
                var LogisticsPartnerList = ConvertDic(messageList, obj[1] as Dictionary<Bill_orders, Top.Api.Domain.LogisticsPartner>);
                var IsDefaultLogisticsList = ConvertDic(messageList, obj[2] as Dictionary<Bill_orders, bool>);
                var OriBillOrderList = obj[3] as IList<Bill_order>;
                // The dialog appears only when at least one order is unreachable; with a count of
                // 0 every order goes straight on to grouping.
                if (DataConvert.ToInt(obj[4]) > 0)//跳过未到达的省市订单
                {
                    ProvincesOrderListView.showView(IsDefaultLogisticsList, (Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>)LogisticsPartnerList, messageList, true);//是否显示省市快递公司
                    string ReturnValue = ProvincesOrderListView.ReturnValue;
                    // PRINTALL keeps every order, PRINTRIGHT drops the orders whose flag in
                    // ReturnDic is false, and any other return value ends the method without
                    // printing.
                    switch (ReturnValue)
                    {
                        case "PRINTALL"://打印所有订单，有未到达的订单，则更改快递模板
                            break;
                        case "PRINTRIGHT"://只打印默认快递公司订单
                            var LogisticsPartnerList1 = ProvincesOrderListView.ReturnDic;
                            foreach (var item in LogisticsPartnerList1.Keys)
                            {
                                foreach (var item1 in _billOrderList)
                                {
                                    if (item1.Id == item.Id)
                                    {
                                        if (LogisticsPartnerList1[item])//默认的快递公司
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            // Removing from the list inside its own foreach works
                                            // only because the loop breaks immediately afterwards;
                                            // continuing to enumerate a modified List would throw.
                                            _billOrderList.Remove(item1);//将不符合默认的快递公司的丢弃
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        default://取消
                            return;
                    }
                }
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = OriBillOrderList;
                    return;
                }
            }
            #endregion

            #region 7、自动分配单号
            var splitGroup = new Dictionary<string, IList<Bill_order>>();
            string errBillOrderCodes = string.Empty;

            // Returns the print groups keyed by string and reports failing order codes through
            // errBillOrderCodes; isUnite is passed through and the third argument is false.
            splitGroup = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, false, out errBillOrderCodes);
                #endregion
                #region 8、数据解密
            // The decrypt scene depends on the template's shipping company name. The decrypted
            // list replaces _billOrderList, but splitGroup, built just before, is what gets
            // printed below.
            string decryptScene = GetDecryptScene(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyname);
            _billOrderList = GetOrderListDecryptData(_billOrderList, decryptScene);
                #endregion
            #region 9、外层的包有才异常或渠道错误
            // Any grouping error blocks the whole batch: the error text is shown and nothing is
            // printed. The chosen view's grid is refreshed before the print service runs.
            if (String.IsNullOrEmpty(errBillOrderCodes))
            {
                if (isLogisticsAndDelivery)
                {
                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(splitGroup);//先去打印基本控件，然后开始打印
                }
                else
                {
                    LogisticsSinglePrintView.RefDataGrid(splitGroup);//先去打印基本控件，然后开始打印
                }

                //电子面单的打印
                string msg = string.Empty;
                _ordersPrintLogisticsSingleService.LogisticsPrintedView(splitGroup, ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref msg);
            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(errBillOrderCodes);
            }
            #endregion

        }
        /// <summary>
        /// This is the callback for the progress-bar runner, so its arguments arrive positionally:
        /// [0] order list, [1] isUnite, [2] override. On an exception the error is logged and
        /// returned as the error text, with the groups or an empty set, so the caller never has to
        /// handle a throw.
        /// </summary>
        public object[] SaveLogisticCompany(params object[] parms)
        {
            string errBillOrderCodes = string.Empty;
            Dictionary<string, IList<Bill_order>> splitGroup = null;
            try
            {
                var billOrderList = parms[0] as IList<Bill_order>;
                bool isUnite = DataConvert.ToBoolean(parms[1]);
                bool override_ = DataConvert.ToBoolean(parms[2]);
                // override_ is forwarded as the third argument of AutoSaveLogisticCompany;
                // LogisticsPrintedViewDzmd passes true.
                splitGroup = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, override_, out errBillOrderCodes);
                return new object[] { splitGroup, errBillOrderCodes };
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                // If AutoSaveLogisticCompany threw, splitGroup was never assigned, so an empty
                // dictionary is returned instead of null.
                if (splitGroup == null) splitGroup = new Dictionary<string, IList<Bill_order>>();
                // errBillOrderCodes is an out argument, so any text the callee wrote before
                // throwing is kept; the exception message is used only when that text is empty.
                if (string.IsNullOrEmpty(errBillOrderCodes)) errBillOrderCodes = ex.Message;
                return new object[] { splitGroup, errBillOrderCodes };
            }
        }

        /// <summary>
        /// 得物的常规打印 中通的常规打印
        /// </summary>
        /// <param name="kdName"></param>
        /// <param name="_billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <param name="isLogisticsAndDelivery"></param>
        /// <param name="isView">常规打印vs测试打印</param>
        /// <param name="isSingle">高级打印vs低级打印</param>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList);
            #region 每分钟10个限制，控制丰桥的
            //现在在处理上只有丰桥有限制，点通常打印，丰桥打印的时候会执行下面的方法。因为丰桥是参照该视图进行改版的
            //其他渠道都是直接被重写的，所以这是有效的

            string date = ToolServer.ConfigData.GetUserConfig(
                    "AppConfig", "MLSPrintTime",
                    "MLSPrintTime", ""
                    );
            // The stored value is a comma-separated list of print timestamps. An empty value
            // splits into one empty entry, so the first append produces a leading comma followed
            // by the current time.
            var dates = date.Split(',');
            // The formatted time always has 19 characters, so the second test holds only at 181 or
            // more entries. Below that, more than five entries is what triggers the rolling trim.
            if (dates.Length > 5 || (dates.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                bool flag = true;
                date = "";
                // Skips the first entry and re-joins the rest with trailing commas. With six
                // stored entries, the oldest is dropped and the new time is appended, leaving six
                // again.
                foreach (var itdate in dates)
                {
                    if (flag)
                    {
                        flag = false;
                        continue;
                    }
                    date += itdate + ",";
                }
                date += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                date += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Trim() removes only whitespace, so a leading comma from an empty start stays in the
            // stored value.
            date = date.Trim();
            if (date.Length >= 200)
            {
                // Past 200 characters, everything before the first comma is cut and the outer
                // commas are trimmed, which drops the oldest entry.
                date = date.Substring(date.IndexOf(',')).Trim(',');
            }
            // This block only records print times in user config; it does not stop or delay the
            // print.
            ToolServer.ConfigData.SetUserConfig(
                "AppConfig", "MLSPrintTime", "MLSPrintTime", date
                );
            #endregion
            #region 6、省市LOGO提示界面显示
            // Only kdName "顺丰" gets the reachability check on this path, and the same
            // AliC2MCheckProvince switch gates it.
            if (kdName == "顺丰" && DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "AliC2MCheckProvince", "AliC2MCheckProvince", "true")))
            {
                IList<Bill_order> rightList = null;
                IList<Bill_order> wrongList = null;
                // GetOrderFilterResult always creates both lists, so wrongList is never null here.
                // Orders whose filter call failed land in neither list and stay in the batch.
                GetOrderFilterResult(_billOrderList, ref rightList, ref wrongList);
                if (wrongList.Count > 0)//跳过未到达的省市订单
                {
                    ProvincesOrderListView.showSFView(rightList, wrongList);//客户只能选择定制的物流公司
                    string ReturnValue = ProvincesOrderListView.ReturnValue;
                    // PRINTRIGHT removes every wrongList order from the batch by Id, PRINTALL
                    // keeps all orders, and any other value returns without printing.
                    switch (ReturnValue)
                    {
                        case "PRINTALL"://打印所有订单，因为如果是测试打印没用，如果是实际打印也没用，因为必现配置账户才能打印
                            break;
                        case "PRINTRIGHT"://只打印默认快递公司订单
                            var dic = ProvincesOrderListView.ReturnDic;
                            foreach (var item in wrongList)
                            {
                                foreach (var item1 in _billOrderList)
                                {
                                    if (item1.Id == item.Id)
                                    {
                                        // As above, breaking right after Remove keeps the
                                        // enumeration from continuing over the modified list.
                                        _billOrderList.Remove(item1);//将不符合默认的快递公司的丢弃
                                        break;
                                    }
                                }
                            }
                            break;
                        default://取消
                            return;
                    }
                }
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    return;
                }
            }
            #endregion

            #region 7、自动分配单号
            //解决修改后 重新获取电子面单 导致数量为0
            object[] values = ExcuteUseProgessBar.Excute("处理订单信息", SaveLogisticCompany, _billOrderList, isUnite, true) as object[];
            var splitGroup = values[0] as Dictionary<string, IList<Bill_order>>;
            var errBillOrderCodes = DataConvert.ToString(values[1]);

            string decryptScene = GetDecryptScene(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyname);
            _billOrderList = GetOrderListDecryptData(_billOrderList, decryptScene);//先解密
            // A test print keeps only the first group the dictionary enumerates, so just one group
            // is requested and printed.
            if (isView)
            {
                var dic = new Dictionary<string, IList<Bill_order>>();
                foreach (var item in splitGroup.Keys)
                {
                    dic.Add(item, splitGroup[item]);
                    break;
                }
                splitGroup = dic;
            }
            #endregion
            //变换很重要一步
            #region //都变为Bill_orders类型，为了请求获取不同的面单
            var DzmdSplitGroup = new Dictionary<string, IList<Bill_orders>>();
            // Each group is converted into new Bill_orders objects. Empty groups are left out of
            // DzmdSplitGroup but stay in splitGroup.
            foreach (var key in splitGroup.Keys)
            {
                IList<Bill_orders> tempList = new List<Bill_orders>();
                foreach (var item in splitGroup[key])
                {
                    Bill_orders entity = GetConvertOrder(item);
                    tempList.Add(entity);
                }
                if (tempList.Count > 0)
                { DzmdSplitGroup.Add(key, tempList); }
            }
            #endregion
            //德邦电子面单
            if (kdName == "中通" || kdName == "顺丰")
            {
                // "中通" and "顺丰" request waybills through the KDN presenter; every other kdName
                // goes through the WD presenter. Both receive DzmdSplitGroup, and the results are
                // read back from its Bill_orders objects below.
                KdnWaybillCodeGetPresenter.LogisticsPrintKdn(isUnite, isLogisticsAndDelivery, DzmdSplitGroup, 51, isView, false, null);
            }
            else
            {
                WdWaybillCodeGetPresenter.LogisticsPrintedViewDzmd(kdName, isUnite, isLogisticsAndDelivery, DzmdSplitGroup, 51, isView, false);
            }
            #region 4、将返回的单号信息填补到实体中
            // GetConvertOrder produced separate objects, so this copy is the only way the answers
            // reach the Bill_order instances that are saved and printed. Matching is by group key,
            // then by Ordercode rather than Id, so every order in a group that shares an Ordercode
            // gets the same waybill number, short address, package centre and error.
            foreach (var key in splitGroup.Keys)
            {
                foreach (var key1 in DzmdSplitGroup.Keys)
                {
                    if (key1 == key)
                    {
                        var tempOrderList = DzmdSplitGroup[key1];
                        var orderList = splitGroup[key];
                        foreach (var item in tempOrderList)
                        {
                            foreach (var item1 in orderList)
                            {
                                if (item1.Ordercode == item.Ordercode)
                                {
                                    item1.Logisticsno = item.Logisticsno;
                                    item1.ShortAddress = item.ShortAddress;
                                    item1.PackageCenterName = item.PackageCenterName;
                                    item1.PackageCenterCode = item.PackageCenterCode;
                                    item1.ErrorMsg = item.ErrorMsg;//解决打印失败没有提示错误信息
                                }
                            }
                        }
                        break;
                    }
                }
            }
            #endregion
            #region 5、保存单号信息
            // errBillOrderCodes1 collects per-order waybill failures, kept apart from
            // errBillOrderCodes, which holds the grouping errors from step 7.
            string errBillOrderCodes1 = string.Empty;
            foreach (var key in splitGroup.Keys)
            {
                IList<Bill_order> orderList = splitGroup[key];
                if (orderList.Count > 0)
                {
                    foreach (var item in orderList)
                    {
                        // An order with an ErrorMsg is saved but gets no split record. Without a
                        // waybill number, its company name is cleared and its company id set to 0
                        // before saving.
                        if (!string.IsNullOrEmpty(item.ErrorMsg))
                        {
                            errBillOrderCodes1 += item.ErrorMsg + "；";
                            if (string.IsNullOrEmpty(item.Logisticsno))
                            {
                                item.Logisticscompany = "";
                                item.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(item);
                            }
                            else
                            {
                                //如果获取面单失败，但是有单号返回，就更新

                                if (!string.IsNullOrEmpty(item.PPCod) && item.PPCod.Contains(";"))
                                {
                                    // A PPCod such as "A;12;T;34", with exactly four parts, sets
                                    // company A, company id 12, template name T and template id
                                    // 34. Any other part count leaves these fields unchanged.
                                    string[] tempStr = item.PPCod.Split(';');
                                    if (tempStr.Length == 4)
                                    {
                                        item.Logisticscompany = tempStr[0];
                                        item.Logisticscompanyid = DataConvert.ToInt(tempStr[1]);
                                        item.Logisticsprinttmpname = tempStr[2];
                                        item.Logisticsprinttmpid = DataConvert.ToInt(tempStr[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(item);
                            }
                            continue;
                        }
                        // A split record keyed by order code, waybill number and type "WD" is
                        // inserted only when none exists, so reprinting the same waybill adds no
                        // duplicate. "WD" is used for every kdName on this path.
                        Bill_SplitRecord splitRecord = _orderListService.GetSplitRecord(item.Ordercode, item.Logisticsno, "WD");
                        if (splitRecord == null)
                        {
                            splitRecord = new Bill_SplitRecord();
                            splitRecord.OrderCode = item.Ordercode;
                            splitRecord.WaybillCode = item.Logisticsno;
                            splitRecord.PrintType = "WD";
                            splitRecord.IsSinglePrinted = 1;

                            splitRecord.CreateTime = DateTime.Now;
                            _orderListService.InsertOrUpdate(splitRecord);
                        }
                    }
                }
            }
            #endregion
            #region 5.1、获取单号信息出错信息弹窗显示
            // Per-order failures only inform the user: after the dialog closes, the method goes on
            // to print. Only grouping errors in errBillOrderCodes stop printing below.
            if (!string.IsNullOrEmpty(errBillOrderCodes1))
            {
                //优化点21 批量取号出错提示界面
                errBillOrderCodes1 = errBillOrderCodes1.Trim('；');
                string tempMsg = "以下电子面单获取失败，将不会打印出纸，请查看错误后重新打印\n" + errBillOrderCodes1;
                ShowLogisticsNoRecordView.Start(tempMsg);
                ShowLogisticsNoRecordView.ShowDialog();
            }
            #endregion
            #region 6.1、电子面单的常规打印
            if (isSingle)
            {
                // With isSingle and isView, the grid is refreshed and the print service gets
                // isView and the converted groups. The method then returns, so no printed count is
                // uploaded for a test print.
                if (isView)
                {
                    if (String.IsNullOrEmpty(errBillOrderCodes))//小于3万没有错误的打印方式
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(splitGroup);//先去打印基本控件，然后开始打印
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(splitGroup);//先去打印基本控件，然后开始打印
                        }

                        //电子面单的打印
                        string msg = string.Empty;
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(splitGroup, ShipTmpAndLogisticNoPresenter.ShipTemplate, isView, DzmdSplitGroup, ref msg);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(errBillOrderCodes);
                    }
                    return;
                }

                //韵达的快递，先暂时不能采用自建的物流模板，不能生成物流打印单
                if (kdName != "韵达")
                {
                    // The printed count after this if/else is uploaded whether or not grouping
                    // errors blocked printing. It uses the full decrypted list, including orders
                    // whose waybill request failed.
                    if (String.IsNullOrEmpty(errBillOrderCodes))//小于3万没有错误的打印方式
                    {
                        string msg = string.Empty;
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(splitGroup, ShipTmpAndLogisticNoPresenter.ShipTemplate,true, DzmdSplitGroup, ref msg);
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(errBillOrderCodes);
                    }
                    //参数作用：是否统计 单价 总价
                    UploadPrintedNums(_billOrderList.Count, true);
                    //到这里就完成了物流单生成的任务
                }
            }
            #endregion
            #region 6.2电子面的批量打印设置
            else if (isView)
            {
                // Without isSingle, only a test print opens the batch print settings grid. A call
                // with isSingle and isView both false ends once the waybill data has been saved.
                if (String.IsNullOrEmpty(errBillOrderCodes))
                {
                    LogisticsPrintSetView.RefDataGrid(splitGroup);
                }
                else
                {
                    LogisticsPrintSetView.ShowMsg(errBillOrderCodes);
                }
            }
            #endregion
        }
        /// <summary>
        /// 获取订单筛选结果
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public void GetOrderFilterResult(IList<Bill_order> _billOrderList, ref IList<Bill_order> rightList, ref IList<Bill_order> wrongList)
        {
            // Both lists are always replaced with new ones, so callers may pass null. An order
            // goes to rightList only for FilterResult "2", to wrongList for any other result, and
            // to neither when the head is not OK or the body is missing.
            rightList = new List<Bill_order>();
            wrongList = new List<Bill_order>();
            foreach (Bill_order item in _billOrderList)
            {
                string logisticsType = "SF";
                string address = string.Empty;
                string provinces = string.Empty;
                string cities = string.Empty;
                string area = string.Empty;
                string detailAddress = string.Empty;

                #region 1、获取地址对象

                //1.1、收件市区的父ID进行分解，有三种情况：0省份 大于0市	大于0区
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict city = null;
                Renrafen.ToolBox.DbEntity.Sys_sysDistrict districtObj = ToolServer.BaseData.GetDistrictById(item.Receiverdistrictid);
                // logisticsType is prefixed to the config value names, giving
                // "SFKDNClientCodeValue" and "SFKDNCheckWordValue", the credentials sent with each
                // filter request.
                string ClientCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNClientCode", logisticsType + "KDNClientCodeValue", "");
                string KDNCheckWord = ToolServer.ConfigData.GetUserConfig("AppConfig", "KDNCheckWord", logisticsType + "KDNCheckWordValue", "");
                if (districtObj != null)
                {
                    // If the district's parent has Parentid 0, area takes the district name and
                    // provinces its parent's name. Otherwise area takes the parent's name, cities
                    // the district name and provinces the grandparent's name.
                    city = ToolServer.BaseData.GetDistrictById(districtObj.Parentid);
                    if (city != null)
                    {
                        if (city.Parentid == 0)//有二层结果
                        {
                            area = districtObj.District;//市
                            provinces = districtObj.Parent;//省
                        }
                        else
                        {
                            area = districtObj.Parent;
                            cities = districtObj.District;
                            provinces = city.Parent;//省
                        }
                    }
                }
                else if (item != null)
                {

                    // Without a district record, the space-separated Receiverdistrict is used
                    // instead. "X Y Z" gives provinces X, area Y and cities Z; two parts fill
                    // provinces and area; any other count leaves all three empty.
                    string[] orderJionProvince = item.Receiverdistrict.Split(' ');
                    if (orderJionProvince.Length == 3)
                    {
                        provinces = orderJionProvince[0];
                        area =  orderJionProvince[1];
                        cities = orderJionProvince[2];
                    }
                    else if (orderJionProvince.Length == 2)
                    {
                        provinces = orderJionProvince[0];
                        area = orderJionProvince[1];
                    }
                }

                detailAddress = string.IsNullOrEmpty(item.Receiverstreetaddress) ? string.Empty : item.Receiverstreetaddress;
                // The parts are joined without separators in the order provinces, area, cities,
                // street: X, Y, Z and street S give "XYZS".
                address = provinces + area + cities + detailAddress;
                #endregion

                #region 2、订单筛选接口
                // One filter request is made per order, with FilterType 1, the order code and the
                // joined address, so a large batch makes that many calls before any dialog
                // appears.
                string filterResponse = FQSDK.FQClient.OrderFilter(new FQSDK.OrderFilterRequest
                {
                    FilterType = 1,
                    Orderid = item.Ordercode,DAddress = address

                }, ClientCode, KDNCheckWord);
                #endregion

                #region 3、解析筛选是否成功
                var orderFilterResponseHead = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseHead), filterResponse) as FQSDK.OrderFilterResponseHead;
                // The same XML response is parsed up to three times: first as a head to read the
                // status, then as a body on "OK" or as an error otherwise.
                if (orderFilterResponseHead != null && orderFilterResponseHead.Head == "OK")
                {
                    var orderFilterResponseBody = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseBody), filterResponse) as FQSDK.OrderFilterResponseBody;
                    if (orderFilterResponseBody != null)
                    {
                        var orderFilterResponse = orderFilterResponseBody.Body;
                        if (orderFilterResponse != null)
                        {
                            var orderFilter = orderFilterResponse.OrderFilter;
                            if (orderFilter.FilterResult == "2")//这个是可以正常投递
                            {
                                rightList.Add(item);//任务是物流单生成
                            }
                            else
                            {
                                // The filter's Remark is stored in ErrorMsg on the order itself.
                                item.ErrorMsg = orderFilter.Remark;
                                wrongList.Add(item);//任务是物流单生成
                            }

                        }
                    }
                }
                else
                {
                    // A failed call is logged and its error text set on the order, but the order
                    // joins neither list. The caller's PRINTRIGHT step therefore leaves it in the
                    // batch.
                    var orderFilterResponseError = FQSDK.FQClient.Xml2Object(typeof(FQSDK.OrderFilterResponseError), filterResponse) as FQSDK.OrderFilterResponseError;
                    if (orderFilterResponseError != null)
                    {
                        Log.WriteLog("筛选丰桥订单接口报错，错误原因：" + orderFilterResponseError.Error);
                        item.ErrorMsg = orderFilterResponseError.Error;
                    }
                }
                #endregion
            }

        }
        #endregion
    }
}
