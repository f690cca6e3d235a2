/*
 * Runs one waybill print request for a list of orders. It stores the chosen print mode and saves
 * the orders. It can also let the user drop orders whose address the shipping template cannot
 * reach, then groups the orders by logistics company and converts each group to Bill_orders. If
 * the shop's CaiNiao state is open or share mode is on, it fetches waybill numbers online, copies
 * the results back onto the original orders, reports failures and hands the groups to the single
 * or batch print views. Otherwise it resets logistics fields and either prints through the local
 * path or calls AddDzmdInfoPresenter.BuyDzOrderPrint. The dictionaries orders and orderCom use the
 * same group keys, and printing reads orders, so the copy-back has to run before printing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using DevExpress.XtraEditors;

using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.IView;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.LogisticsTmp;
using Top.Api.Domain;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;


namespace jalrero.DYDDOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {

        #region 单个的物流单打印

        /// <summary>
        /// 单个的物流单打印
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            //如果不是菜鸟电子面单，则重新打印都去本地面单
            string Value = string.Empty;
            // The flag is stored as the text "true" or "false" before any other step, so the
            // choice persists even if the user cancels later.
            if (isCaiNiaoPrint)
                Value = "true";
            else Value = "false";
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", Value);
            //保存订单
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);
            //表示是否是新的订单，numFlag为false的时候，订单认为是新订单，会更新淘宝物流打印的数量，默认为false
            bool numFlag = false;

            //检查收件地址是否可达
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "DYXDCJDDCheckProvince", "DYXDCJDDCheckProvince", "true")))
            {
                // The result is an object array read by position: 0 holds mismatched orders with
                // their messages, 1 holds unreachable partners, 2 holds the can-continue flags, 3
                // holds the printable original orders and 4 holds their count.
                var obs = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                var exceptions = obs[0] as Dictionary<Bill_orders, string>;    //省市不匹配的订单
                var parteners = obs[1] as Dictionary<Bill_orders, LogisticsPartner>;  //省市不可达的服务商
                var canUseds = obs[2] as Dictionary<Bill_orders, bool>; //  是否可以继续使用？
                var printOrders = obs[3] as IList<jalrero.DYDDOrderPrint.DbEntity.Bill_order>;    //原始数据中可以用来打印的订单
                var canCount = DataConvert.ToInt(obs[4]);                                  //  原数据里可以打印的数量
                // The partner and flag dictionaries are converted with the converted exception
                // dictionary as their first argument, so that one must be built first.
                var exceptions1 = ConvertDic(exceptions);
                var parteners1 = ConvertDic(exceptions1, parteners);
                var canUseds1 = ConvertDic(exceptions1, canUseds);
                // When no order can be printed, the dialog is skipped and the list is left as it
                // is.
                if (canCount > 0) //如果能用来打印的订单数量为0，则全部都是不合格的订单，省略后唔等操作
                {
                    // The dialog is modal in effect: ReturnValue and ReturnDic are read straight
                    // after showView returns.
                    ProvincesOrderListView.showView(canUseds1, parteners1, exceptions1, true);
                    var operate = ProvincesOrderListView.ReturnValue;
                    switch (operate)
                    {
                        // "PRINTALL" keeps every order, including the flagged ones.
                        case "PRINTALL":           //强制打印全部
                            break;
                        case "PRINTRIGHT":
                            // "PRINTRIGHT" removes each order whose Id matches a key in ReturnDic.
                            // The inner break is needed because changing billOrderList while its
                            // foreach keeps running would throw on the next step.
                            foreach (var item in ProvincesOrderListView.ReturnDic.Keys)
                                foreach (var order in billOrderList)
                                    if (order.Id == item.Id)
                                    {
                                        billOrderList.Remove(order);
                                        break;
                                    }
                            break;
                        // Any other answer, such as closing the dialog, ends the whole print
                        // request without printing.
                        default:                            //取消打印
                            return;
                    }
                }

                // This is reached after "PRINTRIGHT" has removed every order, or when the caller
                // passed an empty or null list.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = printOrders;
                    return;
                }
            }



            #region 调整列表顺序，按快递公司分组

            //根据父物流公司的设置构建子物流公司的电子面单;同时给快递模板赋值

            object[] outObject = ExcuteUseProgessBar.Excute("处理订单信息", SaveLogisticCompany, billOrderList, isUnite, true) as object[];
            // SaveLogisticCompany runs under a progress bar. Its first result groups the orders
            // into lists keyed by a string, and its second is an error message that is empty on
            // success.
            Dictionary<string, IList<Bill_order>> orders = outObject[0] as Dictionary<string, IList<Bill_order>>;
                //报错处理方式:1.无模板情况  2。无电子面单的情况 3.无账户密钥资料的情况

            string errorMsg = DataConvert.ToString(outObject[1]);
            #endregion

            #region 为查看状态调整物流订单集合

            // In preview, only the first group that enumeration yields is kept. For example, with
            // groups A and B, only A is passed on to fetching and display.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> ordersView = new Dictionary<string, IList<Bill_order>>();
                foreach (string key in orders.Keys)
                {
                    ordersView.Add(key, orders[key]);
                    // The break makes the loop copy exactly one entry.
                    break;
                }
                orders = ordersView;
            }

            #endregion

            #region 获取电子面单

            // orderCom mirrors orders key by key, but holds converted Bill_orders. The online
            // fetch fills in these copies, and the copy-back step reads them.
            Dictionary<string, IList<Bill_orders>> orderCom = new Dictionary<string, IList<Bill_orders>>();
            IList<int> shopIdList = new List<int>();

            foreach (string key in orders.Keys)
            {
                IList<Bill_orders> ordersCom = new List<Bill_orders>();
                IList<Bill_order> obs = orders[key];
                foreach (Bill_order order in obs)
                {

                    // The print mode is set on every order before conversion, so each converted
                    // copy is built from an order that already carries it.
                    order.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders orderNew = GetConvertOrder(order);
                    ordersCom.Add(orderNew);
                }
                // Groups that produce no converted orders get no orderCom entry, which is why the
                // copy-back step matches keys instead of indexing orderCom directly.
                if (ordersCom.Count > 0)
                    orderCom.Add(key, ordersCom);
                // Collects each distinct shop id in first-seen order, so a batch from one shop
                // gives a single-element list.
                foreach (Bill_order order in obs)
                {
                    if (!shopIdList.Contains(order.Shopid))
                    {
                        shopIdList.Add(order.Shopid);
                    }
                }
            }

            IList<Sys_shop> shopList = new List<Sys_shop>();
            foreach (int id in shopIdList)
            {
                // Each shop is looked up once. shopList has the same order and length as
                // shopIdList.
                Sys_shop shop = ToolServer.ShopData.GetShopById(id);
                shopList.Add(shop);
            }

            //查看当前店铺是否已选择，或者是否开启了分享模式
            string param = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            // isPrintEbill turns false only when all three hold: no chosen shop is configured,
            // share mode is off, and no shops exist for system ids 1 or 11. It is read at the end
            // to decide whether to call BuyDzOrderPrint.
            bool isPrintEbill = true;
            // Share mode is compared case-insensitively against "true" here and in each later
            // check.
            string isShareRole = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
            //判断是否分享角色操作
            if (string.IsNullOrEmpty(param)
                && isShareRole.ToLower() != "true")
            {
                if (ToolServer.ShopData.GetShopsBySys(new int[] { 1 }).Count <= 0)
                {
                    if (ToolServer.ShopData.GetShopsBySys(new int[] { 11 }).Count <= 0)
                    {
                        isPrintEbill = false;
                        //面单打印不良信息
                        LogisticsSinglePrintView.printRecommand();
                    }
                }
            }


            // In share mode the default entity is kept, because share mode takes the online path
            // regardless of IsOpen.
            CaiNiaoEntity entity = new CaiNiaoEntity();
            if (isShareRole.ToLower() != "true")
            {
                // The state check uses the first order's logistics company id, so at least one
                // order must remain in billOrderList here.
                entity = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shopList, billOrderList[0].Logisticscompanyid);
            }
            //菜鸟电子面单
            if (entity.IsOpen || (isShareRole.ToLower() == "true"))//true,或"true"子账号分享模式
            {
                //顺丰，利用了面单里面的客户编码：月结账号，卡号，订单号（第三方单号）；更改订单状态，之后更改打印状况。
                #region SF特殊
                if (isSF)
                {
                    // In the SF case, missing month account or card number values from the
                    // shipping template settings open the entry presenter before the waybill
                    // request is sent.
                    string monthAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string cardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                    //判断客户编码，如果无则弹出窗口补录
                    if (string.IsNullOrEmpty(monthAccount) || string.IsNullOrEmpty(cardNumber))
                        AddDzmdInfoPresenter.Start();
                }
                #endregion
                //菜鸟直接打印
                if ((isShareRole.ToLower() == "true"))
                {
                    // In share mode, all groups go to CNWaybillPrint with the print mode and
                    // system id.
                    CNWaybillCodeGetPresenter.CNWaybillPrint(orderCom, isCaiNiaoPrint, sysId, false, null);
                }
                else
                {
                    // Otherwise the branch, search lists, shop id, fenxiao flag and send address
                    // found by CheckCaiNiaoState drive the request. numFlag is always false at
                    // this point.
                    OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(orderCom, entity.SearchList, numFlag, entity.Branch, entity.shopID, entity.IsFenxiao, isCaiNiaoPrint, sysId, entity.SendAddress, entity.dicSearchList, entity.dicBranchList);
                }
                //记录菜鸟电子面单打印数量
                if (string.IsNullOrEmpty(errorMsg))
                {
                    // The stored value is a comma-separated list of print timestamps.
                    string num = ToolServer.ConfigData.GetUserConfig("AppConfig", "BRINERENPrintTime", "BRINERENPrintTime", "");
                    // Splitting keeps empty parts, so an empty stored value gives one element and
                    // the result then starts with a comma.
                    string[] timeArr = num.Split(new string[] { "," }, System.StringSplitOptions.None);
                    // The first clause is the one that usually fires: with more than five entries,
                    // the oldest is dropped before the current time is appended. For example,
                    // "t1,t2,t3,t4,t5,t6" becomes "t2,t3,t4,t5,t6,now".
                    if (timeArr.Length > 5 || (timeArr.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Count() >= 200))
                    {
                        bool first = true;
                        num = "";
                        foreach (string s in timeArr)
                        {
                            // This skips the first, oldest entry and rebuilds the rest with a
                            // trailing comma each, so appending the time right after gives a
                            // well-formed list.
                            if (first)
                                first = false;
                            else
                                num = num + s + ",";
                        }
                        num = num + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                        num = num + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    num = num.Trim();
                    // As a length cap, everything before the first comma is cut off and any
                    // remaining edge commas are trimmed.
                    if (num.Length >= 200)
                        num = num.Substring(num.IndexOf(',')).Trim(',');
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", num);

                    // This copies the waybill results from each converted order back onto the
                    // original order with the same Ordercode in the same group. The views and
                    // print service read the originals.
                    foreach (string skey in orders.Keys)
                    {
                        foreach (string ckey in orderCom.Keys)
                        {
                            if (ckey == skey)
                            {
                                IList<Bill_orders> oc = orderCom[ckey];
                                IList<Bill_order> os = orders[skey];
                                foreach (Bill_orders o in oc)
                                    foreach (Bill_order order in os)
                                        if (order.Ordercode == o.Ordercode)
                                        {
                                            // Along with the waybill number, the sorting, branch,
                                            // CaiNiao shop, SF account and batch page fields are
                                            // all carried back.
                                            order.Logisticsno = o.Logisticsno;
                                            order.ShortAddress = o.ShortAddress;
                                            order.SellShopName = o.SellShopName;
                                            order.HTKYDestAddress = o.HTKYDestAddress;
                                            order.STODesteAddress = o.STODesteAddress;
                                            order.PackageCenterCode = o.PackageCenterCode;
                                            order.PackageCenterName = o.PackageCenterName;
                                            order.IsPackage = o.IsPackage;
                                            order.ShippingBranchName = o.ShippingBranchName;
                                            order.ShippingBranchCode = o.ShippingBranchCode;
                                            order.CN_ShopID = o.CN_ShopID;
                                            order.CN_IsJoin = o.CN_IsJoin;
                                            order.CN_IsFenxiao = o.CN_IsFenxiao;
                                            order.PrintedShopId = o.PrintedShopId;
                                            order.MonthAccount = o.MonthAccount;
                                            order.CardNumber = o.CardNumber;
                                            order.PrintBatchTime = o.PrintBatchTime;
                                            order.PrintPageIndex = o.PrintPageIndex;
                                            #region 中通特殊
                                            order.RouteCode = o.RouteCode;
                                            #endregion
                                            // ErrorMsg is copied as well. The loop below relies on
                                            // it to find orders whose fetch failed.
                                            order.ErrorMsg = o.ErrorMsg;
                                        }
                            }
                        }
                    }

                    //存在错误信息（物流单号的获取）
                    string str = string.Empty;
                    // Each failed order's message is added to one summary text, and the order's
                    // logistics data is repaired and saved.
                    foreach (string key in orders.Keys)
                    {
                        IList<Bill_order> obs = orders[key];
                        if (obs.Count > 0)
                        {
                            foreach (Bill_order order in obs)
                            {
                                if (!string.IsNullOrEmpty(order.ErrorMsg))
                                {
                                    str += order.ErrorMsg + "；";
                                    //出错情况下对物流公司进行置空，如果已经获取了物流单号说明是在获取发货清单的时候出错的
                                    if (string.IsNullOrEmpty(order.Logisticsno))
                                    {
                                        // No waybill number means the fetch itself failed. Company
                                        // and company id are cleared, so the order is no longer
                                        // tied to that carrier.
                                        order.Logisticscompany = "";
                                        order.Logisticscompanyid = 0;
                                        _orderListService.SaveOrderDetail(order);

                                    }
                                    else//获取发货清单出错时使用发货清单错误前的模板信息
                                    {
                                        // PPCod is expected to hold four parts separated by ';':
                                        // company, company id, template name and template id. For
                                        // example, "X;5;T;9" restores company X with id 5 and
                                        // template T with id 9. Any other shape leaves the fields
                                        // unchanged.
                                        if (!string.IsNullOrEmpty(order.PPCod) && order.PPCod.Contains(";"))
                                        {
                                            string[] ppCodeS = order.PPCod.Split(';');
                                            if (ppCodeS.Length == 4)
                                            {
                                                order.Logisticscompany = ppCodeS[0];
                                                order.Logisticscompanyid = DataConvert.ToInt(ppCodeS[1]);
                                                order.Logisticsprinttmpname = ppCodeS[2];
                                                order.Logisticsprinttmpid = DataConvert.ToInt(ppCodeS[3]);
                                            }
                                        }

                                        // The order is saved whether or not PPCod could be parsed.
                                        _orderListService.SaveOrderDetail(order);
                                    }
                                }
                            }
                        }
                    }
                    //有获取物流单号失败的订单
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str.Trim(',');
                        // All failure messages are shown together in one record dialog before
                        // printing goes on for the rest.
                        string strd = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + str;
                        ShowLogisticsNoRecordView.Start(strd);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    //面单打印
                    string strErr = string.Empty;
                    // Single mode prints or previews through the single-print service. Batch mode
                    // only refreshes the batch views.
                    if (isSingle)//单个物流单打印
                    {
                        if (isView)//预览时刷新data
                        {
                            //标准电子面单打印界面和物流、发货清单界面不一样
                            if (isLogisticsAndDelivery)
                                DeliveryAndLogisticsSinglePrintView.RefDataGrid(orders);
                            else
                                LogisticsSinglePrintView.RefDataGrid(orders);

                            // Preview refreshes the grid first and then renders. Either path can
                            // fill strErr.
                            _ordersPrintLogisticsSingleService.LogisticsPrintedView(orders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orderCom, ref strErr);
                        }
                        else
                        {
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(orders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orderCom, ref strErr);
                        }
                        // Errors that mention an order number go to the record dialog. Other
                        // errors are shown as a plain message in the single-print view.
                        if (!string.IsNullOrEmpty(strErr))
                        {
                            //批量补单没有选择模板，订单号表示没有获取到物流单号
                            if (strErr.Contains("订单编号"))
                            {
                                ShowLogisticsNoRecordView.Start(strErr);
                                ShowLogisticsNoRecordView.ShowDialog();
                            }
                            else
                            {
                                LogisticsSinglePrintView.ShowMsg(strErr);
                            }
                        }
                    }
                    else//批量打印面单：先清空，然后赋值
                    {
                        // In batch mode, preview refreshes the settings view. A real print closes
                        // the settings view and loads the plurality print view.
                        if (isView)
                        {
                            LogisticsPrintSetView.RefDataGrid(orders);

                        }
                        else
                        {
                            LogisticsPrintSetView.Close();
                            LogisticsPluralityPrintView.RefDataGrid(orders);

                        }

                    }
                }
                else//可能是菜单打印中断（菜鸟客户端异常）
                {
                    // A non-empty errorMsg from grouping skips the fetch results, copy-back and
                    // printing, and only the message is shown.
                    _logisticsSinglePrintView.ShowMsg(errorMsg);
                }

                // The count sent is the size of billOrderList after any removal, whether or not
                // errorMsg was empty.
                UploadPrintedNums(billOrderList.Count, true);
            }
            else
            {
                //如果错误信息不为空，一个大问题是如果进入本地电子面单，记得把物流公司、物流公司ID、物流模板名称、物流模板ID 置空；还有错误信息 
                foreach (string key in orders.Keys)
                {
                    // On the local path the reset runs for every order, not just failed ones.
                    // Orders without a waybill number lose their company, and orders with one get
                    // their earlier template back from PPCod.
                    foreach (Bill_order order in orders[key])
                    {
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.Logisticscompany = "";
                            order.Logisticscompanyid = 0;
                            _orderListService.SaveOrderDetail(order);
                        }
                        else//获取发货清单出错时使用发货清单错误前的模板信息
                        {
                            if (!string.IsNullOrEmpty(order.PPCod) && order.PPCod.Contains(";"))
                            {
                                string[] ppCodeS = order.PPCod.Split(';');
                                if (ppCodeS.Length == 4)
                                {
                                    order.Logisticscompany = ppCodeS[0];
                                    order.Logisticscompanyid = DataConvert.ToInt(ppCodeS[1]);
                                    order.Logisticsprinttmpname = ppCodeS[2];
                                    order.Logisticsprinttmpid = DataConvert.ToInt(ppCodeS[3]);
                                }
                            }

                            _orderListService.SaveOrderDetail(order);
                        }
                    }
                }
                // IsRecommand gates local printing. Without it, the purchase prompt is shown, but
                // only when isPrintEbill is still true.
                if (entity.IsRecommand)
                {
                    //判断该订单是否是减免邮费的订单：出现情况：订单在菜鸟客户端打印时仅仅是获取物流单号，但是面单最终没有打印
                    bool isorder = false;
                    // The scan stops at the first order with no waybill number and shows a
                    // quantity tip for its group's first company. That case then blocks printing.
                    foreach (string key in orders.Keys)
                    {
                        IList<Bill_order> obs = orders[key];
                        if (obs.Count > 0)
                        {
                            foreach (Bill_order order in obs)
                            {
                                if (string.IsNullOrEmpty(order.Logisticsno))
                                {
                                    isorder = true;
                                    LogisticsSinglePrintView.QuantityTips(obs[0].Logisticscompany);
                                    break;
                                }
                            }
                        }
                        if (isorder)
                            break;
                    }

                    // Printing needs every order in every group to have a waybill number, plus at
                    // least one group. It then follows the same single or batch dispatch as the
                    // online path.
                    if (!isorder && orders.Count > 0)
                    {
                        string strErr = string.Empty;
                        if (isSingle)//单个物流单打印
                        {
                            if (isView)//预览时刷新data
                            {
                                //标准电子面单打印界面和物流、发货清单界面不一样
                                if (isLogisticsAndDelivery)
                                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(orders);
                                else
                                    LogisticsSinglePrintView.RefDataGrid(orders);

                                // preview renders through LogisticsPrintedView after the grid
                                // refresh; a real print calls LogisticsPrinted. Both can report
                                // errors through strErr.
                                _ordersPrintLogisticsSingleService.LogisticsPrintedView(orders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orderCom, ref strErr);
                            }
                            else
                            {
                                _ordersPrintLogisticsSingleService.LogisticsPrinted(orders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orderCom, ref strErr);
                            }
                            // Errors containing "订单编号" open the record dialog. Any other error
                            // text goes to the single-print view's message.
                            if (!string.IsNullOrEmpty(strErr))
                            {
                                //批量补单没有选择模板，订单号表示没有获取到物流单号
                                if (strErr.Contains("订单编号"))
                                {
                                    ShowLogisticsNoRecordView.Start(strErr);
                                    ShowLogisticsNoRecordView.ShowDialog();
                                }
                                else
                                {
                                    LogisticsSinglePrintView.ShowMsg(strErr);
                                }
                            }
                        }
                        else
                        {
                            // Batch mode with preview only refreshes the settings grid. Without
                            // preview, the settings view is closed before the plurality print view
                            // is loaded.
                            if (isView)
                            {

                                LogisticsPrintSetView.RefDataGrid(orders);

                            }
                            else
                            {

                                LogisticsPrintSetView.Close();
                                LogisticsPluralityPrintView.RefDataGrid(orders);

                            }
                        }
                    }
                }
                else
                if (isPrintEbill)
                    AddDzmdInfoPresenter.BuyDzOrderPrint();
            }
            #endregion

        }

        #endregion
    }
}
