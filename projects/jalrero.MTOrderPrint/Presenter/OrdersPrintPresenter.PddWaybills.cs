/*
 * Runs the Pinduoduo e-waybill workflow for the order-print presenter: printing, cancelling,
 * fetching a new waybill number, and re-printing or re-viewing a single order. PddWaybillPrint
 * works in stages. It saves the orders and can check address reachability. It then groups the
 * orders, requests waybill numbers through PddWaybillCodeGetPresenter on converted Bill_orders
 * copies, and copies the results back onto the Bill_order objects. Finally it records successes
 * and failures and hands the groups to the single or multi print views. Cancelling and new-number
 * fetching first reduce the input to one order per waybill number, then call the same code-get
 * presenter per order.
 */
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.IView;
using jalrero.MTOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.Model;
using Jalrero.OrderCommon.SmsTmp.Data;
using FQSDK.Argument;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Interface;
using Renrafen.ToolBox.Data;
using Renrafen.ToolBox.Data.QueryTmp;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Top.Api.Domain;
using jalrero.Tool;
using jalrero.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using System.Drawing.Printing;
namespace jalrero.MTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 智能检测结果实体
        /// <summary>
        /// Holds the outcome of a reachability check: each order mapped to whether it is reachable,
        /// its logistics partner details, its failure reason, and the total count of failing
        /// orders.
        /// </summary>
        public class SmartCheckEntity
        {
            /// <summary>
            /// 订单列表
            /// </summary>
            public IList<Bill_order> billOrderList { get; set; }
            /// <summary>
            /// 订单列表子项，true为可达
            /// </summary>
            public Dictionary<Bill_order, bool> DicList { get; set; }
            /// <summary>
            /// 订单列表子项详细信息
            /// </summary>
            public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }
            /// <summary>
            /// 订单列表子项不可达原因
            /// </summary>
            public Dictionary<Bill_order, string> DicReason { get; set; }
            /// <summary>
            /// 错误订单数
            /// </summary>
            public int wrongNums { get; set; }
        }
        #endregion

        #region 京东打印服务
        /// <summary>
        /// Bundles the order list with the print options (merge, combined logistics and delivery
        /// print, print, Cainiao mode, fetch a new number) so they can travel as one object.
        /// </summary>
        public class PirntJDEntity
        {
            /// <summary>
            /// 订单列表
            /// </summary>
            public IList<Bill_order> billOrderList { get; set; }
            /// <summary>
            /// 是否合并订单
            /// </summary>
            public bool isUnite { get; set; }
            /// <summary>
            /// 是否打物流单+发货单联合打印
            /// </summary>
            public bool isLogisticsAndDelivery { get; set; }
            /// <summary>
            /// 是否打印
            /// </summary>
            public bool isPrint { get; set; }
            /// <summary>
            /// 是否菜鸟模式打印
            /// </summary>
            public bool isCainiaoPrint { get; set; }
            /// <summary>
            /// 是否重新取号
            /// </summary>
            public bool isGetNewCode { get; set; }
        }
        #endregion

        #region 拼多多电子面单相关

        /// <summary>
        /// 拼多多电子面单打印服务
        /// </summary>
        /// <param name="_billOrderList">待打印订单</param>
        /// <param name="isUnite">是否合并</param>
        /// <param name="isSF"></param>
        /// <param name="isCaiNiaoPrint">是否菜鸟打印</param>
        /// <param name="isView"></param>
        public void PddWaybillPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            // Runs SaveOrder under a progress bar and replaces the caller's list with the returned
            // one, so every later step works on the saved orders.
            _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", new ExcuteDelegate(SaveOrder), _billOrderList) as IList<Bill_order>;
            // The setting is named NotCheckProvince and defaults to "false", so the reachability
            // check runs unless the user has set it to true.
            bool isCheckProvince = !DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));

            if (isCheckProvince)
            {
                #region 智能检查收件人省市地址可达性，将不可达的弹出来让用户选择不打印或继续打印
                object[] objArr = null;
                Dictionary<Bill_order, string> dicInfo = null;
                IList<Bill_order> list = null;
                Dictionary<Bill_order, bool> dicList = null;
                int wrongNums = 0;
                Dictionary<Bill_order, LogisticsPartner> dicLogisticsPartner = null;

                bool isjtOrders = false;
                #region 是否为QFKD快递
                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    // The ship company of the current ship template decides which reachability
                    // check runs. Code "QFKD" uses this presenter's own
                    // SmartCheckProvinceWithBill; any other code uses the shared
                    // LogisticsAddressReachablePresenter.
                    string shipCompanyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (shipCompanyCode == "QFKD")
                    {
                        isjtOrders = true;
                    }
                }
                #endregion
                if (isjtOrders)
                {
                    // Both checks return the same object array layout: [0] reason per order, [1]
                    // logistics partner per order, [2] reachable flag per order, [3] an order
                    // list, [4] the number of failing orders.
                    objArr = SmartCheckProvinceWithBill(_billOrderList);
                    dicInfo = objArr[0] as Dictionary<Bill_order, string>;
                    dicLogisticsPartner = objArr[1] as Dictionary<Bill_order, LogisticsPartner>;
                    dicList = objArr[2] as Dictionary<Bill_order, bool>;
                    list = objArr[3] as IList<Bill_order>;
                    wrongNums = DataConvert.ToInt(objArr[4]);
                }
                else
                {
                    // The shared checker works on converted Bill_orders and returns dictionaries
                    // keyed by them. ConvertDic maps those back to Bill_order keys so the dialog
                    // below gets the same types as in the QFKD branch.
                    objArr = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Bill_orders, string> dicReason = objArr[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, LogisticsPartner> dicPartner = objArr[1] as Dictionary<Bill_orders, LogisticsPartner>;
                    Dictionary<Bill_orders, bool> dicDefaultList = objArr[2] as Dictionary<Bill_orders, bool>;

                    list = objArr[3] as IList<Bill_order>;
                    wrongNums = DataConvert.ToInt(objArr[4]);

                    dicInfo = ConvertDic(dicReason);
                    dicLogisticsPartner = ConvertDic(dicInfo, dicPartner);
                    dicList = ConvertDic(dicInfo, dicDefaultList);
                }
                if (wrongNums > 0)
                {
                    #region 弹窗显示错误数据
                    // Shows the unreachable orders and waits for the user's choice. "PRINTALL"
                    // keeps every order, "PRINTRIGHT" keeps only orders marked true in ReturnDic,
                    // and any other return value abandons the whole print.
                    ProvincesOrderListView.showView(dicList, dicLogisticsPartner, dicInfo, true);
                    string str = ProvincesOrderListView.ReturnValue;
                    if (str == "PRINTALL")
                    {

                    }
                    else if (str == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, bool> dic = ProvincesOrderListView.ReturnDic;
                        // For each order the user left unchecked, the matching order is removed
                        // from the working list by Id. The break right after Remove stops the
                        // inner foreach before it would enumerate the list it has just changed.
                        foreach (var key in dic.Keys)
                        {
                            if (!dic[key])
                            {
                                foreach (var item in _billOrderList)
                                {
                                    if (item.Id == key.Id)
                                    {
                                        if (dic[key])
                                        {
                                            break;
                                        }
                                        _billOrderList.Remove(item);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                    #endregion
                }
                // If nothing is left after the user's filtering, the method warns and stops before
                // any waybill number is requested.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = list;
                    return;
                }
                #endregion
            }
            #region 获取单号
            Dictionary<string, IList<Bill_order>> dicListOrders = new Dictionary<string, IList<Bill_order>>();
            string partnerCode = string.Empty;//物流服务商Code
            // AutoSaveLogisticCompany returns the orders grouped under string keys, taking the
            // merge flag into account. These groups drive every later step, including waybill
            // requests, copy-back and display.
            dicListOrders = ExcuteUseProgessBar.Excute("获取打印编号", new ExcuteDelegate(AutoSaveLogisticCompany), _billOrderList, isUnite) as Dictionary<string, IList<Bill_order>>;
            string share = ConfigData.GetUserConfig("AppConfig", "Share", "26_ShareOpenValue", "false");
            string mtPrintType = ConfigData.GetUserConfig("AppConfig", "MTCaiNiaoPrintType", "MTCaiNiaoPrintTypeValue", "ByShop");
            // The quota check runs only in the "ByPDD" print-type mode and only when the share
            // option is off. In that case it gathers the distinct shop ids of the batch and asks
            // for the remaining waybill count per shop.
            if (mtPrintType == "ByPDD" && share.ToLower() != "true")
            {
                IList<int> shopList = new List<int>();
                foreach (var item in _billOrderList)
                {
                    if (!shopList.Contains(item.Shopid))
                    {
                        shopList.Add(item.Shopid);
                    }
                }
                PddWaybillDelivery pwr = null;
                // The logistics company and shop of the first order are used for the check,
                // together with the full list of distinct shops. partnerCode is filled by
                // reference.
                Dictionary<int, PddWaybillDelivery> dic = PddWaybillCodeGetPresenter.PddWaybillPrintCheck(_billOrderList[0].Logisticscompanyid, _billOrderList[0].Shopid, ref partnerCode, shopList);
                if (dic != null)
                {
                    foreach (int id in dic.Keys)
                    {
                        pwr = dic[id];
                        // When the batch holds more orders than a shop's remaining count, the user
                        // is asked through CountRecommand. A false answer stops the print before
                        // any number is requested. For example, with 30 orders and a remaining
                        // count of 20, the user is prompted.
                        if (pwr != null && _billOrderList.Count > pwr.count)
                        {
                            bool isCountRecommand = LogisticsSinglePrintView.CountRecommand(pwr.count);
                            if (!isCountRecommand)
                            {
                                return;
                            }
                        }
                    }

                }
            }

            bool isFhr = false;
            //发货人默认为原审核模板中的发货人
            Bill_order orderTmp = new Bill_order();
            // The first order of the first group supplies the shipper address id for the whole
            // batch.
            foreach (var item in dicListOrders.Keys)
            {
                orderTmp = dicListOrders[item][0];
                break;
            }
            var shipperid = orderTmp.Deliveryaddressid;

            // With no shipper chosen on the order, the print continues only if at most one local
            // shipper exists or one of several is marked as default. Otherwise the user is told to
            // choose a shipper and the method returns.
            if (shipperid == 0)     //订单收货人信息处未选择发货人，无法获取电子面单
            {
                #region 订单收货人信息处未选择发货人，无法获取电子面单
                IList<Bill_deliveryAddress> listdelivery = GetBillDeliveryAddressesList();
                if (listdelivery != null && listdelivery.Count > 1) //发货人大于1条数据
                {
                    foreach (Bill_deliveryAddress item in listdelivery)//发货人优先显示设置为默认的发货人
                    {
                        if (item.Isdefault)
                        {
                            isFhr = true;
                            break;
                        }
                    }
                    if (!isFhr)
                    {
                        MessageBox.Show("发货人信息无效，请重新选择本地发货人！");
                        return;
                    }
                }
                #endregion
            }

            #region 查看打印单据时
            // In view mode only the first group is kept, so the preview covers a single batch.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> dicListOrders2 = new Dictionary<string, IList<Bill_order>>();
                foreach (var item in dicListOrders.Keys)
                {
                    dicListOrders2.Add(item, dicListOrders[item]);
                    break;
                }
                dicListOrders = dicListOrders2;
            }
            #endregion


            // Each group is converted to Bill_orders for the code-get presenter. IsCaiNiaoPrint is
            // set on the source order before conversion so the copy carries it. Empty groups get
            // no entry in dicNew.
            Dictionary<string, IList<Bill_orders>> dicNew = new Dictionary<string, IList<Bill_orders>>();

            foreach (var key in dicListOrders.Keys)
            {
                IList<Bill_orders> orderList = new List<Bill_orders>();
                IList<Bill_order> list1 = dicListOrders[key];
                foreach (var item in list1)
                {
                    item.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders _orderTmp = GetConvertOrder(item);
                    orderList.Add(_orderTmp);
                }
                if (orderList.Count > 0)
                    dicNew.Add(key, orderList);
            }
            //调用接口获取物流取号并打印
            PddWaybillCodeGetPresenter.PddWaybillPrint(dicNew, isCaiNiaoPrint, sysId, false, null);
            // Keeps a comma-separated history of print times in user config, bounded by entry
            // count and length. For example, with six stored entries the Split gives more than
            // five parts, so the first entry is dropped and the current time is appended.
            string mlsPrintTimes = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
            string mlsPrintTime = mlsPrintTimes;
            if (mlsPrintTime.Split(',').Length > 5 || (mlsPrintTime.Split(',').Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200)
            {
                var isFirst = true;
                mlsPrintTime = "";
                // The first element of the split is skipped and the remaining ones are rebuilt
                // with trailing commas, so the new timestamp lands after them.
                foreach (var item in mlsPrintTimes.Split(','))
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        continue;
                    }
                    mlsPrintTime += item + ",";
                }
                mlsPrintTime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                mlsPrintTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            //获取打印数量，控制文件存储的字节数
            mlsPrintTime = mlsPrintTime.Trim();
            // If the joined history still reaches 200 characters, everything up to the first comma
            // is cut and the leading separator trimmed, which drops the oldest entry.
            if (mlsPrintTime.Length >= 200)
            {
                mlsPrintTime = mlsPrintTime.Substring(mlsPrintTime.IndexOf(",")).Trim(',');
            }
            ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", mlsPrintTime);

            // The waybill request filled its results into the Bill_orders copies. This loop copies
            // them back onto the Bill_order objects with the same group key and Ordercode, because
            // the bookkeeping and the print views below read only Bill_order.
            foreach (var key in dicListOrders.Keys)
            {
                foreach (var k in dicNew.Keys)
                {
                    if (k == key)
                    {
                        IList<Bill_orders> list12 = dicNew[k];
                        IList<Bill_order> list13 = dicListOrders[key];
                        foreach (Bill_orders LL in list12)
                        {
                            foreach (Bill_order l in list13)
                            {
                                if (l.Ordercode == LL.Ordercode)
                                {
                                    l.Logisticsno = LL.Logisticsno;
                                    l.ShortAddress = LL.ShortAddress;
                                    l.SellShopName = LL.SellShopName;

                                    l.PackageCenterCode = LL.PackageCenterCode;
                                    l.PackageCenterName = LL.PackageCenterName;
                                    l.IsPackage = LL.IsPackage;
                                    l.ShippingBranchName = LL.ShippingBranchName;
                                    l.ShippingBranchCode = LL.ShippingBranchCode;
                                    l.MonthAccount = LL.MonthAccount;
                                    l.CardNumber = LL.CardNumber;
                                    l.PrintBatchTime = LL.PrintBatchTime;
                                    l.PrintPageIndex = LL.PrintPageIndex;

                                    l.Buyernick = LL.Buyernick;
                                    l.Buyermessage = LL.Buyermessage;
                                    l.Orderremark = LL.Orderremark;
                                    l.RouteCode = LL.RouteCode;
                                    // ErrorMsg is copied as well; the next loop uses it to tell
                                    // failed orders from successful ones.
                                    l.ErrorMsg = LL.ErrorMsg;
                                }
                            }
                        }
                        break;
                    }
                }
            }
            string msg = string.Empty;
            int count = 0;
            foreach (var key in dicListOrders.Keys)
            {
                #region
                IList<Bill_order> list1 = dicListOrders[key];
                if (list1.Count > 0)
                {
                    foreach (Bill_order _billOrder in list1)
                    {
                        // An order with an error message counts as failed. Its message is
                        // collected for the summary dialog, and it is never counted or given a
                        // split record.
                        if (!string.IsNullOrEmpty(_billOrder.ErrorMsg))//调用物流公司打印服务失败后的日志记录
                        {
                            msg += _billOrder.ErrorMsg + "；";
                            // A failed order that has no waybill number has its logistics company
                            // cleared, is saved, and is skipped.
                            if (string.IsNullOrEmpty(_billOrder.Logisticsno))
                            {
                                _billOrder.Logisticscompany = "";
                                _billOrder.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(_billOrder);
                                continue;
                            }
                            // A failed order that does have a number can carry its earlier
                            // assignment in PPCod as four ';'-separated parts: company name,
                            // company id, print template name and template id. These are restored
                            // before saving; any other part count leaves the fields as they are.
                            if (!string.IsNullOrEmpty(_billOrder.PPCod) && _billOrder.PPCod.Contains(";"))
                            {
                                string[] str = _billOrder.PPCod.Split(';');
                                if (str.Length == 4)
                                {
                                    _billOrder.Logisticscompany = str[0];
                                    _billOrder.Logisticscompanyid = DataConvert.ToInt(str[1]);
                                    _billOrder.Logisticsprinttmpname = str[2];
                                    _billOrder.Logisticsprinttmpid = DataConvert.ToInt(str[3]);
                                }
                            }
                            _orderListService.SaveOrderDetail(_billOrder);
                        }
                        else
                        {
                            // count tallies orders that came back with no error. Each such order
                            // gets one "PDD" split record per order code and waybill number, and
                            // an existing record is left untouched.
                            count++;
                            //插入一条数据标记此单是拼多多打印而非发货单打印
                            Bill_SplitRecord bs = _orderListService.GetSplitRecord(_billOrder.Ordercode, _billOrder.Logisticsno, "PDD");
                            //没有在记录表里，新添加一条记录
                            if (bs == null)
                            {
                                bs = new Bill_SplitRecord();
                                bs.OrderCode = _billOrder.Ordercode;
                                bs.WaybillCode = _billOrder.Logisticsno;
                                bs.PrintType = "PDD";
                                bs.IsSinglePrinted = 1;
                                bs.CreateTime = DateTime.Now;
                                _orderListService.InsertOrUpdate(bs);
                            }
                        }
                    }
                }
                #endregion
            }

            if (!string.IsNullOrEmpty(msg))
            {
                msg = msg.Trim(',');
                // All failure messages go into a single dialog, so one failing order does not stop
                // the others from being printed.
                string ddBh = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + msg;
                ShowLogisticsNoRecordView.Start(ddBh);
                ShowLogisticsNoRecordView.ShowDialog();
            }
            // Nothing is printed or shown unless at least one order succeeded. Single mode either
            // previews or prints through the logistics-single service, depending on isView.
            if (count > 0)//至少有一条拿到物流单号 需要其他动作
            {
                string str = string.Empty;
                if (isSingle)
                {
                    if (isView)//查看模式
                    {
                        if (isLogisticsAndDelivery)
                        {
                            DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicListOrders);
                        }
                        else
                        {
                            LogisticsSinglePrintView.RefDataGrid(dicListOrders);
                        }

                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicListOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicNew, ref str);
                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(dicListOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicNew, ref str);
                    }

                    // A returned text containing "订单编号" lists problem orders and opens the record
                    // dialog; any other text is shown as a message in the single print view.
                    if (!string.IsNullOrEmpty(str))
                    {
                        if (str.Contains("订单编号"))
                        {
                            ShowLogisticsNoRecordView.Start(str);
                            ShowLogisticsNoRecordView.ShowDialog();
                        }
                        else
                        {
                            LogisticsSinglePrintView.ShowMsg(str);
                        }

                    }
                    UpLogisticsNosFunction(_billOrderList);
                }
                else
                {
                    // In multi mode, viewing refreshes the print-set view. Printing closes that
                    // view and refreshes the plurality print view instead.
                    if (isView)//查看模式
                    {
                        LogisticsPrintSetView.RefDataGrid(dicListOrders);
                    }
                    else
                    {
                        LogisticsPrintSetView.Close();
                        LogisticsPluralityPrintView.RefDataGrid(dicListOrders);
                    }
                }
            }

            // The print count is uploaded once the method reaches this point, using the size of
            // the whole working list, including orders that failed.
            UploadPrintedNums(_billOrderList.Count, true);
            #endregion
        }

        /// <summary>
        /// 拼多多电子面单作废
        /// </summary>
        /// <param name="_billOrderList">待作废订单</param>
        /// <param name="updatedOrderList">物流单号清空后的订单</param>
        public string PddWaybillDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Keeps one order per waybill number. addRepeatFlag ends true only when no kept order
            // has the same Logisticsno, so the first order with a given number wins. For example,
            // orders with numbers A, A, B leave A and B.
            IList<Bill_order> checkOrderList = new List<Bill_order>();
            bool addRepeatFlag = false;
            foreach (var bill in _billOrderList)
            {
                addRepeatFlag = false;
                if (checkOrderList.Count > 0)
                {
                    foreach (var order in checkOrderList)
                    {
                        if (order.Logisticsno == bill.Logisticsno)
                        {
                            //发现有重复添加的订单
                            addRepeatFlag = false;
                            break;
                        }
                        addRepeatFlag = true;
                    }
                }
                else
                {
                    addRepeatFlag = true;
                }
                if (addRepeatFlag)
                {
                    checkOrderList.Add(bill);
                }
            }
            string errorMsg = string.Empty;
            IList<Bill_order> cancelledOrderList = new List<Bill_order>();

            foreach (var bill in checkOrderList)
            {
                #region 循环作废一批次中属于同一面单的所有订单
                // All orders sharing the waybill number are loaded, so a merged waybill is cleared
                // on every order it covers.
                IList<Bill_order> list = _orderListService.GetOrderByLogisticNo(bill.Logisticsno);
                int wId = 0;
                // The shop used for cancelling is chosen in order: the order's PrintedShopId, then
                // the configured PddChoiceShopid, then the order's own Shopid when the config
                // gives 0.
                if (bill.PrintedShopId != 0)
                {
                    wId = bill.PrintedShopId;
                }
                else
                {
                    wId = DataConvert.ToInt(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "PddChoiceShop", "PddChoiceShopid", ""));
                    if (wId == 0)
                    {
                        wId = bill.Shopid;
                    }
                }
                string result = PddWaybillCodeGetPresenter.PddWaybillDiscard(bill.Logisticsno, wId, bill.Logisticscompanyid, bill.Shopid);//这里传递订单绑定的店铺ID非订单的店铺ID
                // An empty result means the cancel succeeded; any other text is treated as an
                // error and added to the returned message.
                if (string.IsNullOrEmpty(result))//作废成功
                {
                    foreach (var item in list)
                    {
                        string wayBillCode = item.Logisticsno;
                        item.Logisticsno = "";
                        item.Logisticscompany = "";
                        item.IsPackage = 0;
                        item.Deliveryprintno = "";
                        cancelledOrderList.Add(item);
                        Bill_LogisticsNoCount blc = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(item.Ordercode);
                        if (blc != null)
                        {
                            string logisticsNos = string.Empty;
                            // Removes the cancelled number from the order's comma-separated count
                            // record and rebuilds the list from its non-empty pieces. For example,
                            // "A,B,C" minus B becomes "A,,C", which is rebuilt as "A,C".
                            blc.LogisticsNo = blc.LogisticsNo.Replace(wayBillCode, "");
                            if (blc.LogisticsNo.Contains(","))
                            {
                                string[] strArr = blc.LogisticsNo.Split(new char[] { ',' });
                                foreach (string s in strArr)
                                {
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        logisticsNos = logisticsNos + s + ",";
                                    }
                                }
                                blc.LogisticsNo = logisticsNos.Trim(new char[] { ',' });
                            }
                            blc.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(blc);
                        }
                    }
                    // cancelledOrderList keeps growing across loop iterations, so both this update
                    // and updatedOrderList cover every order cancelled so far in the call.
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(cancelledOrderList);
                    updatedOrderList = cancelledOrderList;
                    //插入物流取号记录表
                    SaveWaybillCountRecord(bill.Ordercode, bill.Logisticsno, bill.Logisticscompanyid, bill.Logisticscompany, 49, "拼多多电子面单接口", 2);
                }
                else
                {
                    errorMsg += result + ";";
                }
                #endregion
            }
            // Returns the errors joined with ';'. An empty string means every cancel succeeded.
            return errorMsg;
        }

        /// <summary>
        /// 拼多多物流单号获取
        /// </summary>
        /// <param name="_billOrderList"></param>
        public string PddWaybillNewCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string msg = string.Empty;
            // Uses the same per-waybill-number de-duplication as cancelling, so an order set
            // sharing one number asks for a new number only once.
            IList<Bill_order> checkOrderList = new List<Bill_order>();
            bool addRepeatFlag = false;
            foreach (var bill in _billOrderList)
            {
                addRepeatFlag = false;
                if (checkOrderList.Count > 0)
                {
                    foreach (var order in checkOrderList)
                    {
                        if (order.Logisticsno == bill.Logisticsno)
                        {
                            //发现有重复添加的订单
                            addRepeatFlag = false;
                            break;
                        }
                        addRepeatFlag = true;
                    }
                }
                else
                {
                    addRepeatFlag = true;
                }
                if (addRepeatFlag)
                {
                    checkOrderList.Add(bill);
                }
            }
            foreach (var bill in checkOrderList)
            {
                Bill_orders order = GetConvertOrder(bill);
                // A converted copy of each order is sent for a new number. A non-empty ErrorMsg on
                // the returned order means the request failed; the message is collected and that
                // order is skipped.
                Bill_orders newOrder = PddWaybillCodeGetPresenter.PddNewWaybillGet(order, 49);
                if (!string.IsNullOrEmpty(newOrder.ErrorMsg))
                {
                    msg += newOrder.ErrorMsg + "；";
                    continue;
                }
                else
                {
                    // The returned waybill data is written onto the original order before it is
                    // saved. updatedOrderList must already hold a list, since successful orders
                    // are appended to it.
                    GetBill(bill, newOrder, 0);

                    IList<Bill_order> listtem = new List<Bill_order>();
                    listtem.Add(bill);
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listtem);
                    updatedOrderList.Add(bill);
                    //更新订单信息和前端显示的物流单号相关的配置信息
                    this.UpLogisticsNosFunction(updatedOrderList);
                }
            }
            return msg;
        }
        /// <summary>
        /// 重复打印
        /// </summary>
        /// <param name="order"></param>
        public void RepeatPrint(Bill_order order)
        {
            // Wraps the one order into single-entry dictionaries under key "1", in both Bill_order
            // and Bill_orders form, as the logistics-single print service expects. No ship
            // template is passed and the order's own Cainiao flag is reused.
            string logisticsPrinted = string.Empty;
            Dictionary<string, IList<Bill_order>> dicBO = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> listBO = new List<Bill_order>();
            listBO.Add(order);
            dicBO.Add("1", listBO);
            Dictionary<string, IList<Bill_orders>> dicBOs = new Dictionary<string, IList<Bill_orders>>();
            IList<Bill_orders> listBOS = new List<Bill_orders>();
            Bill_orders _orderTemp = GetConvertOrder(order);
            listBOS.Add(_orderTemp);
            dicBOs.Add("1", listBOS);
            _ordersPrintLogisticsSingleService.LogisticsPrinted(dicBO, null, order.IsCaiNiaoPrint, dicBOs, ref logisticsPrinted);
        }

        /// <summary>
        /// 重复查看
        /// </summary>
        /// <param name="order"></param>
        public void RepeatView(Bill_order order)
        {
            // Same single-order wrapping as RepeatPrint, but routed to the view-only service call.
            string logisticsPrinted2 = string.Empty;
            Dictionary<string, IList<Bill_order>> dicBO = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> listBO = new List<Bill_order>();
            listBO.Add(order);
            dicBO.Add("1", listBO);
            Dictionary<string, IList<Bill_orders>> dicBOs = new Dictionary<string, IList<Bill_orders>>();
            IList<Bill_orders> listBOS = new List<Bill_orders>();
            Bill_orders _orderTemp = GetConvertOrder(order);
            listBOS.Add(_orderTemp);
            dicBOs.Add("1", listBOS);
            _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicBO, null, order.IsCaiNiaoPrint, dicBOs, ref logisticsPrinted2);
        }

        /// <summary>
        /// 获取发货人列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            IList<Bill_deliveryAddress> addresslist;
            // Returns the shipper addresses from the delivery-address service; PddWaybillPrint
            // uses them to find a default shipper.
            addresslist = _manageDeleveryService.GetBillDeliveryAddressesList();
            return addresslist;
        }
        #endregion


        public void ShowOnlineCreateTip()
        {
            this.OnlineCreateTipsView.ShowDialog();
        }

        public void ShowPddTips()
        {
            this.PddtipsView.ShowDialog();
        }

        /// <summary>
        /// Delegate shape for a parameterless native call that returns an int.
        /// </summary>
        public delegate int ClosePrinterManager();

        /// <summary>
        /// Delegate shape for a native call that takes a char array and returns an int.
        /// </summary>
        public delegate int InitPrinterManager(char[] url);

        /// <summary>
        /// StdCall marks this delegate for use as a native callback that receives a string pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);
    }


}
