/*
 * Runs the electronic-waybill print flow for a batch of orders. It saves the orders behind a
 * progress bar, can filter them by whether the destination is reachable, and groups them by stock
 * through AutoSaveLogisticCompany. Each order is then converted to a Bill_orders entity and
 * waybill numbers are requested through one of two presenters. The returned fields are copied back
 * onto the original orders, the orders are persisted, and the single or plural print views are
 * refreshed. dicOrder and billOrdersData share the same stock-id keys and link the request to the
 * write-back, and the two private helpers unpack the params array the progress-bar executor hands
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.View;
using Jalrero.OrderCommon.Common.ViewEntity;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.IView;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using System.Windows.Forms;
using jalrero.MTOrderPrint.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common;
using DevExpress.XtraEditors;
using System.Collections;
using Top.Api.Domain;

namespace jalrero.MTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {

        /// <summary>
        /// Entry point for printing a batch. isUnite is forwarded to the stock grouping, and
        /// isCaiNiaoPrint is stamped on every order and passed on. isView limits the run to one
        /// stock group and selects the preview calls. isSingle picks the single or plural views,
        /// isLogisticsAndDelivery picks the combined single grid, and sysId is forwarded to both
        /// waybill presenters. Several checks end the method early without printing.
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery,int sysId)
        {
            //保存订单信息
            string operateTitle = "保存发货信息";
            // SaveOrder runs inside ExcuteUseProgessBar with _billOrderList as parms[0]. Its
            // return value replaces the list, so every later step works on what
            // _ChooseSalerPresenter.SaveOrder returned. The `as` cast yields null if that result
            // is not an IList<Bill_order>.
            ExcuteDelegate excuteMethod = SaveOrder;
            _billOrderList = ExcuteUseProgessBar.Excute(operateTitle, excuteMethod, _billOrderList) as IList<Bill_order>;

            /*
             * 如果客户开启智能验证到达地且是韵达快递，则需要智能验证快递单到达地，过滤不符合到达地及模板的快递单，如果无符合到达地和模板的快递单则提示【没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！】；
             * 如果快递公司不为韵达则需要弹出框进行验证选择
             */
            bool ishaveAttribute = !DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            // The reachability check runs unless the CheckProvince setting reads true. The default
            // "false" means the check is on when the setting is absent.
            if (ishaveAttribute)
            {
                // Both branches below fill these locals in the same shape. resultObject slot 0
                // maps order to province text, slot 1 maps order to LogisticsPartner and slot 2
                // maps order to a bool flag. Slot 3 is an order list and slot 4 is a count that
                // decides whether the dialog appears.
                object[] resultObject = null;
                Dictionary<Bill_order, string> resultProvinces = null;
                IList<Bill_order> billOrders = null;
                Dictionary<Bill_order, bool> dic = null;
                int sumCount = 0;
                Dictionary<Bill_order, LogisticsPartner> resultProvinceCity = null;
                bool isYunda = false;

                if (_billOrderList != null && _billOrderList.Count >= 0)
                {
                    // The company code comes from the current ship template's Shipcompanyid. Only
                    // an exact match of "QFKD" routes the batch through this presenter's own
                    // SmartCheckProvinceWithBill.
                    string LogisticsCode = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
                    if (LogisticsCode == "QFKD")
                    {
                        isYunda = true;
                    }
                }
                if (isYunda)
                {
                    // The local check works directly on Bill_order, so its dictionaries can be
                    // used as they are.
                    resultObject = SmartCheckProvinceWithBill(_billOrderList);
                    resultProvinces = resultObject[0] as Dictionary<Bill_order, string>;
                    resultProvinceCity = resultObject[1] as Dictionary<Bill_order, LogisticsPartner>;
                    dic = resultObject[2] as Dictionary<Bill_order, bool>;
                    billOrders = resultObject[3] as IList<Bill_order>;
                    sumCount = DataConvert.ToInt(resultObject[4]);
                }
                else
                {
                    // The shared reachability presenter works on Bill_orders plus the ship
                    // template, so its dictionaries come back keyed by the converted entities.
                    resultObject = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                    Dictionary<Bill_orders, string> resultProvinceOrder = resultObject[0] as Dictionary<Bill_orders, string>;
                    Dictionary<Bill_orders, LogisticsPartner> resultProvinceCityOrder = resultObject[1] as Dictionary<Bill_orders, LogisticsPartner>;
                    Dictionary<Bill_orders, bool> dicorder = resultObject[2] as Dictionary<Bill_orders, bool>;

                    // Slot 3 is read as IList<Bill_order> in this branch as well.
                    billOrders = resultObject[3] as IList<Bill_order>;
                    sumCount = DataConvert.ToInt(resultObject[4]);
                    // resultProvinces is converted first because the other two ConvertDic calls
                    // take it as their first argument to map the Bill_orders keys back to
                    // Bill_order.
                    resultProvinces = ConvertDic(resultProvinceOrder);
                    resultProvinceCity = ConvertDic(resultProvinces, resultProvinceCityOrder);
                    dic = ConvertDic(resultProvinces, dicorder);
                }

                // The dialog only opens when sumCount is positive. With zero, the list passes
                // through unchanged to the empty check below.
                if (sumCount > 0)
                {
                    // After showView, ReturnValue decides the outcome. PRINTALL keeps every order,
                    // PRINTRIGHT keeps only the orders the dialog left as true, and any other
                    // value ends the method with nothing printed.
                    ProvincesOrderListView.showView(dic, resultProvinceCity, resultProvinces, true);
                    string resultreturnValue = ProvincesOrderListView.ReturnValue;
                    if (resultreturnValue == "PRINTALL")
                    {
                    }
                    else if (resultreturnValue == "PRINTRIGHT")
                    {
                        // For each order marked false in ReturnDic, the order with the same Id is
                        // removed from _billOrderList. The break right after Remove stops the
                        // inner foreach before it touches the modified list. Example: ReturnDic
                        // {A:true, B:false} with list [A,B,C] leaves [A,C].
                        Dictionary<Bill_order, bool> resultdic = ProvincesOrderListView.ReturnDic;
                        foreach (Bill_order bill in resultdic.Keys)
                        {
                            if (!resultdic[bill])
                            {
                                foreach (Bill_order bill_order in _billOrderList)
                                {
                                    if (bill_order.Id == bill.Id)
                                    {
                                        if (resultdic[bill])
                                        {
                                            break;
                                        }
                                        _billOrderList.Remove(bill_order);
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
                }
                // If filtering removed every order, or the list was null, a message tells the user
                // no order fits the rules and the method stops.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = billOrders;
                    return;
                }
            }

            bool isPrintRedPackage = false;

            // msg is tested before the write-back region. A non-empty value sends it to
            // _logisticsSinglePrintView instead of saving and refreshing.
            string msg = string.Empty;
            // The dictionary is replaced by the result of AutoSaveLogisticCompany, run under a
            // progress bar, which maps each stock id to its orders.
            Dictionary<string, IList<Bill_order>> dicOrder = new Dictionary<string, IList<Bill_order>>();

            //************分仓订单物流公司设置

            dicOrder = ExcuteUseProgessBar.Excute("获取打印编号", new ExcuteDelegate(AutoSaveLogisticCompany), _billOrderList, isUnite) as Dictionary<string, IList<Bill_order>>;
            //*************** 同仓库智能选择代码开始

            bool isHaveDeliveryAddress = false;
            // The first order of the first stock group stands in for the whole batch when checking
            // the sender address. Each group is expected to hold at least one order because [0] is
            // read.
            Bill_order orderStockId = new Bill_order();
            foreach (string stockId in dicOrder.Keys)
            {
                orderStockId = dicOrder[stockId][0];
                break;
            }
            // When that order has no delivery address id, the stored sender addresses are loaded.
            // With more than one address and none marked default, a message is shown and printing
            // stops. With zero or one address the flow continues.
            if (orderStockId.Deliveryaddressid == 0)
            {
                IList<Bill_deliveryAddress> deliveryAddresses = GetBillDeliveryAddressesList();
                if (deliveryAddresses != null && deliveryAddresses.Count > 1)
                {
                    foreach (Bill_deliveryAddress deliveryAddress in deliveryAddresses)
                    {
                        if (deliveryAddress.Isdefault)
                        {
                            isHaveDeliveryAddress = true;
                            break;
                        }
                    }
                    if (!isHaveDeliveryAddress)
                    {
                        System.Windows.Forms.MessageBox.Show("发货人信息无效，请重新选择本地发货人！");
                        return;
                    }
                }
            }
            //预览
            if (isView == true)
            {
                // A preview keeps only the first stock group the dictionary enumerates, so only
                // that warehouse's orders are previewed.
                Dictionary<string, IList<Bill_order>> _dicOrder = new Dictionary<string, IList<Bill_order>>();
                foreach (string stockId in dicOrder.Keys)
                {
                    _dicOrder.Add(stockId, dicOrder[stockId]);
                    break;
                }
                dicOrder = _dicOrder;
            }
            //************同仓库智能选择代码结束

            //***********将电子面单与订单连接起来
            Dictionary<string, IList<Bill_orders>> billOrdersData = new Dictionary<string, IList<Bill_orders>>();
            List<int> shopIdList = new List<int>();
            // Each order gets isCaiNiaoPrint before conversion, so the flag travels on the
            // Bill_orders entity. billOrdersData reuses the stock-id keys, and a group that is
            // empty gets no entry. shopIdList collects each distinct Shopid once.
            foreach (string stockId in dicOrder.Keys)
            {
                IList<Bill_orders> entities = new List<Bill_orders>();
                IList<Bill_order> order = dicOrder[stockId];
                foreach (Bill_order _billOrder in order)
                {
                    _billOrder.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders billOrder = GetConvertOrder(_billOrder);
                    entities.Add(billOrder);
                }
                if (entities.Count > 0)
                {
                    billOrdersData.Add(stockId, entities);
                }
                foreach (Bill_order tmp in order)
                {
                    if (!shopIdList.Contains(tmp.Shopid))
                    {
                        shopIdList.Add(tmp.Shopid);
                    }
                }
            }

            // One Sys_shop is looked up per distinct shop id, and the list is handed to
            // CheckCaiNiaoState below.
            IList<Sys_shop> shops = new List<Sys_shop>();
            foreach (int id in shopIdList)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(id);
                shops.Add(shop);
            }
            string choiceShopid = ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            bool isPrint = true;
            string isShareOpen = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");//是否开启共享
            // This check only applies when no ChoiceShopid is configured and sharing is off. Shops
            // are fetched for sys id 1, then for 11 if none were found. If neither returns a shop,
            // isPrint becomes false and printRecommand is shown. isPrint is only consulted in the
            // final else branch, where it gates BuyDzOrderPrint.
            if (string.IsNullOrEmpty(choiceShopid) && isShareOpen.ToLower() != "true")
            {
                int[] shopids = new int[] { 1 };
                IList<Sys_shop> sysShops = ShopData.GetShopsBySys(shopids);
                if (sysShops.Count <= 0)
                {
                    shopids = new int[] { 11 };
                    IList<Sys_shop> sysShopRequest = ShopData.GetShopsBySys(shopids);
                    if (sysShopRequest.Count <= 0)
                    {
                        isPrint = false;
                        LogisticsSinglePrintView.printRecommand();
                    }
                }
            }

            // With sharing on, the freshly created entity is kept. The branch below is then
            // entered because of isShareOpen alone.
            CaiNiaoEntity caiNiaoEntity = new CaiNiaoEntity();
            if (isShareOpen.ToLower() != "true")
            {
                // The state check uses the shops collected above and the Logisticscompanyid of the
                // first order in _billOrderList.
                caiNiaoEntity = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shops, _billOrderList[0].Logisticscompanyid);
            }

            if (caiNiaoEntity.IsOpen || isShareOpen.ToLower() == "true")
            {
                int sumCount = 0;
                bool bl = true;
                bool isCheckCount = true;
                // CheckCount can report a total through sumCount. When it returns false,
                // CountRecommand asks the user with that number, and a refusal skips printing and
                // UploadPrintedNums.
                if (!CheckCount(caiNiaoEntity, dicOrder, ref sumCount))
                {
                    isCheckCount = this.LogisticsSinglePrintView.CountRecommand(sumCount);
                    if (!isCheckCount)
                    {
                        bl = false;
                    }
                }

                if (bl)
                {
                    #region 打印电子面单
                    // For the isSF print, if either the MonthAccount or the CardNumber setting is
                    // empty, AddDzmdInfoPresenter.Start runs before any waybill is requested.
                    if (isSF)
                    {
                        string costCenterId = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                        string printerId = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                        if (string.IsNullOrEmpty(costCenterId) || string.IsNullOrEmpty(printerId))
                        {
                            this.AddDzmdInfoPresenter.Start();
                        }
                    }

                    // With sharing on, waybills are requested through CNWaybillCodeGetPresenter.
                    // Otherwise GetInfoFromAPIDZMD gets the branch, shop, address and search lists
                    // from caiNiaoEntity. In both cases the write-back below reads the results
                    // from the same Bill_orders objects held in billOrdersData.
                    if (isShareOpen.ToLower() == "true")
                    {
                        CNWaybillCodeGetPresenter.CNWaybillPrint(billOrdersData, isCaiNiaoPrint, sysId, false, null);
                    }
                    else
                    {
                        OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(billOrdersData, caiNiaoEntity.SearchList, isPrintRedPackage, caiNiaoEntity.Branch, caiNiaoEntity.shopID, caiNiaoEntity.IsFenxiao, isCaiNiaoPrint, sysId, caiNiaoEntity.SendAddress, caiNiaoEntity.dicSearchList, caiNiaoEntity.dicBranchList);
                    }
                    #endregion

                    if (string.IsNullOrEmpty(msg))
                    {
                        //--------------打印次数记录
                        string result = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                        // MLSPrintTime holds comma-separated print timestamps. With more than five
                        // entries, or when the entry count plus 19 reaches 200, the first entry is
                        // dropped and the current time is appended. Otherwise ",now" is appended.
                        // Example: "t1,t2,t3,t4,t5,t6" becomes "t2,t3,t4,t5,t6,now". An empty
                        // setting splits into one empty entry, so the stored value starts with a
                        // comma.
                        string[] results = result.Split(',');
                        if ((results.Length > 5) || ((results.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) >= 200))
                        {
                            bool isOneTime = true;
                            result = "";
                            foreach (string obj in results)
                            {
                                if (isOneTime) { isOneTime = false; }
                                else
                                {
                                    result += obj + ",";
                                }
                            }
                            result += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else
                        {
                            result += "," + (DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        }
                        #region result         
                        result = result.Trim();
                        // As a second cap, a value of 200 characters or more is cut at its first
                        // comma. Leading and trailing commas are then trimmed, which drops the
                        // oldest entry.
                        if (result.Length >= 200)
                        {
                            result = result.Substring(result.IndexOf(',')).Trim(',');
                        }
                        ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", result);
                        #endregion

                        #region 保存电子面单回写数据
                        // Stock groups are paired by key between dicOrder and billOrdersData.
                        // Within a pair, orders are matched by Ordercode and every waybill-related
                        // field is copied from the converted entity back onto the original
                        // Bill_order. The break after a matched key skips the remaining keys.
                        foreach (string info in dicOrder.Keys)
                        {
                            foreach (string order in billOrdersData.Keys)
                            {
                                if (order == info)
                                {
                                    IList<Bill_orders> bill_Orders = billOrdersData[order];
                                    IList<Bill_order> bill_OrdersTmp = dicOrder[info];
                                    foreach (Bill_orders bill_order in bill_Orders)
                                    {
                                        foreach (Bill_order bill_orderTmp in bill_OrdersTmp)
                                        {
                                            if (bill_orderTmp.Ordercode == bill_order.Ordercode)
                                            {
                                                bill_orderTmp.Logisticsno = bill_order.Logisticsno;

                                                //获取电子面单回写相关字段
                                                bill_orderTmp.ShortAddress = bill_order.ShortAddress;
                                                bill_orderTmp.SellShopName = bill_order.SellShopName;
                                                bill_orderTmp.HTKYDestAddress = bill_order.HTKYDestAddress;
                                                bill_orderTmp.STODesteAddress = bill_order.STODesteAddress;
                                                bill_orderTmp.PackageCenterCode = bill_order.PackageCenterCode;
                                                bill_orderTmp.PackageCenterName = bill_order.PackageCenterName;
                                                bill_orderTmp.IsPackage = bill_order.IsPackage;
                                                bill_orderTmp.ShippingBranchName = bill_order.ShippingBranchName;
                                                bill_orderTmp.ShippingBranchCode = bill_order.ShippingBranchCode;
                                                bill_orderTmp.CN_ShopID = bill_order.CN_ShopID;
                                                bill_orderTmp.CN_IsJoin = bill_order.CN_IsJoin;
                                                bill_orderTmp.CN_IsFenxiao = bill_order.CN_IsFenxiao;
                                                bill_orderTmp.PrintedShopId = bill_order.PrintedShopId;
                                                bill_orderTmp.MonthAccount = bill_order.MonthAccount;
                                                bill_orderTmp.CardNumber = bill_order.CardNumber;
                                                bill_orderTmp.PrintBatchTime = bill_order.PrintBatchTime;
                                                bill_orderTmp.PrintPageIndex = bill_order.PrintPageIndex;
                                                bill_orderTmp.Buyernick = bill_order.Buyernick;
                                                bill_orderTmp.Buyermessage = bill_order.Buyermessage;
                                                bill_orderTmp.Orderremark = bill_order.Orderremark;
                                                bill_orderTmp.RouteCode = bill_order.RouteCode;
                                                bill_orderTmp.ErrorMsg = bill_order.ErrorMsg;
                                            }
                                        }
                                    }

                                    break;
                                }
                            }

                        }
                        #endregion
                        #region 保存订单同时将电子面单相关信息保存在数据库中
                        // Orders with an ErrorMsg add that text, followed by a full-width
                        // semicolon, to failOrders. Without a waybill number they are saved with
                        // the company cleared to "" and 0. With a number they are saved after
                        // PPCod restores the company and template, but only when PPCod splits into
                        // exactly four parts. Example: "A;12;T;7" gives company A, id 12, template
                        // name T, template id 7. Orders without an ErrorMsg are not saved here.
                        // They get a "CN" split record only if GetSplitRecord finds none for that
                        // order code and waybill number.
                        string failOrders = string.Empty;
                        foreach (string info in dicOrder.Keys)
                        {
                            IList<Bill_order> bill_OrdersTmp = dicOrder[info];
                            if (bill_OrdersTmp.Count > 0)
                            {
                                foreach (Bill_order bill_orderTmp in bill_OrdersTmp)
                                {
                                    //保存失败的电子面单列表
                                    if (!string.IsNullOrEmpty(bill_orderTmp.ErrorMsg))
                                    {
                                        failOrders += bill_orderTmp.ErrorMsg + "；";
                                        if (string.IsNullOrEmpty(bill_orderTmp.Logisticsno))
                                        {
                                            bill_orderTmp.Logisticscompany = "";
                                            bill_orderTmp.Logisticscompanyid = 0;
                                            _orderListService.SaveOrderDetail(bill_orderTmp);
                                        }
                                        else
                                        {
                                            if (!string.IsNullOrEmpty(bill_orderTmp.PPCod) && bill_orderTmp.PPCod.Contains(";"))
                                            {
                                                string[] values = bill_orderTmp.PPCod.Split(new char[] { ';' });
                                                if (values.Length == 4)
                                                {
                                                    bill_orderTmp.Logisticscompany = values[0];
                                                    bill_orderTmp.Logisticscompanyid = DataConvert.ToInt(values[1]);
                                                    bill_orderTmp.Logisticsprinttmpname = values[2];
                                                    bill_orderTmp.Logisticsprinttmpid = DataConvert.ToInt(values[3]);
                                                }
                                            }
                                            _orderListService.SaveOrderDetail(bill_orderTmp);
                                        }
                                    }
                                    else
                                    {
                                        Bill_SplitRecord splitRecordByCode = this._orderListService.GetSplitRecord(bill_orderTmp.Ordercode, bill_orderTmp.Logisticsno, "CN");
                                        if (splitRecordByCode == null)
                                        {
                                            Bill_SplitRecord entirety = new Bill_SplitRecord()
                                            {
                                                OrderCode = bill_orderTmp.Ordercode,
                                                WaybillCode = bill_orderTmp.Logisticsno,
                                                PrintType = "CN",
                                                IsSinglePrinted = 1,
                                                CreateTime = DateTime.Now
                                            };
                                            this._orderListService.InsertOrUpdate(entirety);
                                        }
                                    }

                                }
                            }
                        }

                        // Failures are listed in ShowLogisticsNoRecordView as a modal dialog
                        // before the print views are refreshed.
                        if (!string.IsNullOrEmpty(failOrders))
                        {
                            failOrders = failOrders.Trim(',');
                            string str = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + failOrders;

                            this.ShowLogisticsNoRecordView.Start(str);
                            this.ShowLogisticsNoRecordView.ShowDialog();
                        }

                        #endregion

                        #region 原有流程代码
                        string message = string.Empty;
                        // In single mode, a preview refreshes the combined or the single grid and
                        // calls LogisticsPrintedView, while a real print calls LogisticsPrinted. A
                        // returned message containing the order-number text opens the record
                        // dialog, and any other message goes to ShowMsg. UpLogisticsNosFunction
                        // then runs on the whole _billOrderList.
                        if (isSingle)
                        {
                            if (isView)
                            {
                                if (isLogisticsAndDelivery)
                                {
                                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicOrder);
                                }
                                else
                                {
                                    LogisticsSinglePrintView.RefDataGrid(dicOrder);
                                }
                                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicOrder, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrdersData, ref message);
                            }
                            else
                            {
                                _ordersPrintLogisticsSingleService.LogisticsPrinted(dicOrder, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrdersData, ref message);
                            }
                            if (!string.IsNullOrEmpty(message))
                            {
                                if (message.Contains("订单编号"))
                                {
                                    ShowLogisticsNoRecordView.Start(message);
                                    ShowLogisticsNoRecordView.ShowDialog();
                                }
                                else
                                {
                                    LogisticsSinglePrintView.ShowMsg(message);
                                }
                            }
                            UpLogisticsNosFunction(_billOrderList);
                        }
                        else
                        {
                            // In plural mode, a preview refreshes the print-set grid. A real print
                            // closes the print-set view and hands the groups to the plurality
                            // view.
                            if (isView == true)
                            {
                                LogisticsPrintSetView.RefDataGrid(dicOrder);
                            }
                            else
                            {
                                LogisticsPrintSetView.Close();
                                LogisticsPluralityPrintView.RefDataGrid(dicOrder);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        _logisticsSinglePrintView.ShowMsg(msg);
                    }
                    // The printed count is uploaded with the size of _billOrderList whenever the
                    // count check passed, whether or not msg was empty.
                    UploadPrintedNums(_billOrderList.Count, true);
                }

            }
            else///菜鸟设置里未开启获取电子面单
            {
                #region 保存订单部分
                // When the waybill service is not opened, each order is saved with the same rules
                // as the failure path above. An order without a waybill number has its company
                // cleared, and one with a number has its company and template restored from a
                // four-part PPCod.
                foreach (string stockId in dicOrder.Keys)
                {
                    IList<Bill_order> bill_OrdersTmp = dicOrder[stockId];
                    foreach (Bill_order bill_orderTmp in bill_OrdersTmp)
                    {
                        if (string.IsNullOrEmpty(bill_orderTmp.Logisticsno))
                        {
                            bill_orderTmp.Logisticscompany = "";
                            bill_orderTmp.Logisticscompanyid = 0;
                            _orderListService.SaveOrderDetail(bill_orderTmp);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(bill_orderTmp.PPCod) && bill_orderTmp.PPCod.Contains(";"))
                            {
                                string[] values = bill_orderTmp.PPCod.Split(new char[] { ';' });
                                if (values.Length == 4)
                                {
                                    bill_orderTmp.Logisticscompany = values[0];
                                    bill_orderTmp.Logisticscompanyid = DataConvert.ToInt(values[1]);
                                    bill_orderTmp.Logisticsprinttmpname = values[2];
                                    bill_orderTmp.Logisticsprinttmpid = DataConvert.ToInt(values[3]);
                                }
                            }
                            _orderListService.SaveOrderDetail(bill_orderTmp);
                        }
                    }

                }
                #endregion

                #region   弹出推荐界面
                // When IsRecommand is set, the scan stops at the first order that has no waybill
                // number. QuantityTips is then shown with the company of its group's first order,
                // and nothing is printed.
                if (caiNiaoEntity.IsRecommand)
                {
                    bool isQuantity = false;
                    foreach (string stockId in dicOrder.Keys)
                    {
                        IList<Bill_order> bill_OrdersTmp = dicOrder[stockId];
                        if (bill_OrdersTmp.Count > 0)
                        {
                            foreach (Bill_order bill_orderTmp in bill_OrdersTmp)
                            {
                                if (string.IsNullOrEmpty(bill_orderTmp.Logisticsno))
                                {
                                    isQuantity = true;
                                    LogisticsSinglePrintView.QuantityTips(bill_OrdersTmp[0].Logisticscompany);
                                    break;
                                }
                            }
                        }
                        if (isQuantity)
                        {
                            break;
                        }

                    }
                    // Printing only goes ahead when every order already has a waybill number and
                    // at least one group exists. This path returns after showing a message, and it
                    // does not call UpLogisticsNosFunction or UploadPrintedNums.
                    if (!isQuantity && dicOrder.Count > 0)
                    {
                        string message = string.Empty;
                        if (isSingle)
                        {
                            if (isView)
                            {
                                if (isLogisticsAndDelivery)
                                {
                                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicOrder);
                                }
                                else
                                {
                                    LogisticsSinglePrintView.RefDataGrid(dicOrder);
                                }
                                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicOrder, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrdersData, ref message);
                            }
                            else
                            {
                                _ordersPrintLogisticsSingleService.LogisticsPrinted(dicOrder, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrdersData, ref message);
                            }
                            if (!string.IsNullOrEmpty(message))
                            {
                                if (message.Contains("订单编号"))
                                {
                                    ShowLogisticsNoRecordView.Start(message);
                                    ShowLogisticsNoRecordView.ShowDialog();
                                    return;
                                }
                                LogisticsSinglePrintView.ShowMsg(message);
                                return;
                            }

                        }
                        else
                        {
                            if (isView)
                            {
                                LogisticsPrintSetView.RefDataGrid(dicOrder);
                                return;
                            }
                            LogisticsPrintSetView.Close();
                            LogisticsPluralityPrintView.RefDataGrid(dicOrder);
                            return;
                        }
                    }
                }
                else//有菜鸟打印权限单没有开启菜鸟就打印弹更新界面
                {
                    // Without IsRecommand, BuyDzOrderPrint is shown, but only when the shop check
                    // above left isPrint true.
                    if (isPrint)
                    {
                        this.AddDzmdInfoPresenter.BuyDzOrderPrint();
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Receives the list and isUnite in that order from the params array of the progress-bar
        /// call. It returns the stock-id-to-orders dictionary that the caller casts back. The out
        /// message from the ship-template presenter is not passed on.
        /// </summary>
        private object AutoSaveLogisticCompany(params object[] parms)
        {
            string msg = string.Empty;
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            bool isUnite = DataConvert.ToBoolean(parms[1]);
            return this.ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out msg);

        }

        /// <summary>
        /// Receives the order list as parms[0] and returns whatever _ChooseSalerPresenter.SaveOrder
        /// produces. The caller uses that return value as its new order list.
        /// </summary>
        private object SaveOrder(params object[] parms)
        {
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            return _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
        }
    }
}
