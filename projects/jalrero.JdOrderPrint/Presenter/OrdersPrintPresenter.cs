/*
 * Runs one print request for a batch of orders, from saving and decrypting them through getting
 * waybill numbers to printing. The flag `isCaiNiaoPrint` is first stored in user config. The
 * orders are then saved and decrypted, and can be checked against the template's reachable
 * provinces, where a dialog lets the user drop orders. The remaining orders are grouped by
 * logistics company through `AutoSaveLogisticCompany`. When `CheckCaiNiaoState` reports `IsOpen`,
 * `GetInfoFromAPIDZMD` fills waybill data into converted copies, the copies are written back, and
 * the orders are saved and printed. Otherwise the orders are saved as they are, and printing goes
 * ahead only for a recommended setup where every order already has a waybill number.
 */
using System;
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IView;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using jalrero.JdOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

using jalrero.JdOrderPrint.Common;
using Jalrero.OrderCommon.Common.DbEntity;

using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;

using Top.Api.Domain;




namespace jalrero.JdOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// The flags choose the path through the method: `isView` refreshes grids for preview,
        /// `isSingle` picks the combined single-sheet flow over the multi-part flow, and
        /// `isLogisticsAndDelivery` picks which single-print grid is refreshed. The method can
        /// return early when the province dialog is cancelled, when no orders remain, or after the
        /// `IsOpen` branch.
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            #region 写入配置
            // The flag is stored as the text "true" or "false" under the CaiNiaoPrintRecord key,
            // so it can be read back as a boolean.
            string param = string.Empty;

            if (isCaiNiaoPrint)
            {
                param = "true";
            }
            else
            {
                param = "false";
            }

            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", param);

            #endregion

            #region 智能地址库
            //修复保存顶大机器人订单不被解密的bug
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true); 

            //订单解密
            _billOrderList = GetOrderListDecryptData(_billOrderList);

            // The setting defaults to "false", so the province check runs unless the user has set
            // NotCheckProvince/CheckProvince to true.
            if (DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")) == false)
            {
                // The result is an object array read by position: 0 holds short addresses per
                // order, 1 holds the logistics partner per order, 2 holds template reachability
                // per order, 3 holds an order list and 4 holds the count that decides whether the
                // dialog is shown.
                object[] result = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList),
                    ShipTmpAndLogisticNoPresenter.ShipTemplate);

                Dictionary<Bill_orders, string> dicBillShort = result[0] as Dictionary<Bill_orders, string>;
                Dictionary<Bill_orders, LogisticsPartner> dicLogisticsCompany = result[1] as Dictionary<Bill_orders, LogisticsPartner>;
                Dictionary<Bill_orders, bool> dicLogisticsTemplate = result[2] as Dictionary<Bill_orders, bool>;

                IList<Bill_order> billtemp = result[3] as IList<Bill_order>;

                int count = DataConvert.ToInt(result[4]);

                // The three dictionaries are keyed by `Bill_orders`, and the dialog works with
                // `Bill_order` keys. The later two conversions also take the converted
                // short-address dictionary as their first argument.
                Dictionary<Bill_order, string> dicBillShortOrder = ConvertDic(dicBillShort);
                Dictionary<Bill_order, LogisticsPartner> dicLogisticsCompanyOrder = ConvertDic(dicBillShortOrder, dicLogisticsCompany);
                Dictionary<Bill_order, bool> dicLogisticsTemplateOrder = ConvertDic(dicBillShortOrder, dicLogisticsTemplate);

                // The province dialog opens only when the check reports a count above zero. With a
                // count of zero, all orders go on unchanged.
                if (count > 0)
                {
                    ProvincesOrderListView.showView(dicLogisticsTemplateOrder, dicLogisticsCompanyOrder, dicBillShortOrder, true);

                    string returnVal = ProvincesOrderListView.ReturnValue;

                    // With PRINTALL the list stays as it is. With PRINTRIGHT the orders that are
                    // keys of `ReturnDic` are taken out by Id. Any other return value, such as
                    // closing the dialog, ends the method without printing.
                    if (returnVal == "PRINTALL")
                    {

                    }
                    else if (returnVal == "PRINTRIGHT")
                    {
                        foreach (Bill_order order in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order o_order in _billOrderList)
                            {
                                if (o_order.Id == order.Id)
                                {
                                    // The `break` leaves the inner loop right after `Remove`, so
                                    // enumeration does not go on over the list that was just
                                    // changed.
                                    _billOrderList.Remove(o_order);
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
                // This is reached after PRINTALL, after PRINTRIGHT, or when the count was zero. If
                // PRINTRIGHT removed every order, the user is told and nothing is printed.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = billtemp;
                    return;
                }
            }

            #endregion

            #region 进行顺丰需要的操作
            // This flag is never changed in this method, so `GetInfoFromAPIDZMD` always receives
            // false for it.
            bool flag = false;

            Dictionary<string, IList<Bill_order>> dicseries = new Dictionary<string, IList<Bill_order>>();
            string errorMsg = string.Empty;
            // Groups the orders by logistics company name and saves the company choice. `errorMsg`
            // set here later decides, on the `IsOpen` path, between finishing the print and only
            // showing the message.
            dicseries = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out errorMsg);

            // For preview, only the first group in the dictionary's enumeration order is kept. For
            // example, groups A and B become just A.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> _dicseriesOne = new Dictionary<string, IList<Bill_order>>();
                foreach (string name in dicseries.Keys)
                {
                    _dicseriesOne.Add(name, dicseries[name]);
                    break;
                }

                dicseries = _dicseriesOne;
            }

            //用来记录sellshopname
            Dictionary<string, IList<Bill_orders>> orders = new Dictionary<string, IList<Bill_orders>>();
            
            //商家列表
            IList<int> shopList = new List<int>();

            // For each company, the orders are flagged with `isCaiNiaoPrint` and converted into
            // `Bill_orders` copies kept in `orders` under the same company name. Only non-empty
            // groups are added. The distinct shop ids of all orders are gathered at the same time.
            foreach (string name in dicseries.Keys) //name为物流公司名
            {
                IList<Bill_orders> _ListTemp = new List<Bill_orders>();
                IList<Bill_order> _Iorder = dicseries[name];

                foreach (Bill_order o in _Iorder)
                {
                    o.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders temp = GetConvertOrder(o);
                    _ListTemp.Add(temp);
                }

                if (_ListTemp.Count > 0)
                {
                    orders.Add(name, _ListTemp);
                }

                foreach (Bill_order o in _Iorder)
                {
                    if (!shopList.Contains(o.Shopid))
                    {
                        shopList.Add(o.Shopid);
                    }
                }
            }

            //商家集合
            IList<Sys_shop> shops = new List<Sys_shop>();
            // Each distinct shop id is looked up once. The list of shops feeds
            // `CheckCaiNiaoState`.
            foreach (int _shopid in shopList)
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(_shopid);
                shops.Add(shop);
            }

            string shopIdStr = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");

            /*说明是组合的方式，此处必需满足才可以提示推荐单*/
            //判断绑定商家中是否含有推荐单,如果有提示，反之不提示
            bool nFlog = true;
            // The check runs only when no shop has been chosen in config. If neither system id
            // returns any shop, the recommendation prompt is shown and `nFlog` becomes false. That
            // stops the purchase prompt later in the non-recommended path.
            if (string.IsNullOrEmpty(shopIdStr))
            {
                int[] sysId1 = new int[] { 1 };
                IList<Sys_shop> shopStR = ToolServer.ShopData.GetShopsBySys(sysId1);
                if (shopStR.Count <= 0)
                {
                    int[] sysId2 = new int[] { 11 };
                    shopStR = ToolServer.ShopData.GetShopsBySys(sysId2);
                    if (shopStR.Count <= 0)
                    {
                        nFlog = false;
                        LogisticsSinglePrintView.printRecommand();
                    }
                }
            }

            #region 分销取shopid
            // Reads the company id from the first order, so the list must hold at least one order
            // here.
            CaiNiaoEntity entity = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shops, _billOrderList[0].Logisticscompanyid);

            if (entity.IsOpen)
            {
                #region 先判断是不是顺丰取用哪些键值
                // For SF printing, a missing month account or card number in the ship template
                // config opens the `AddDzmdInfoPresenter` form before waybill numbers are
                // requested.
                if (isSF == true)
                {
                    string monthAount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string cardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");

                    if (string.IsNullOrEmpty(monthAount) || string.IsNullOrEmpty(cardNumber))
                    {
                        AddDzmdInfoPresenter.Start();
                    }
                }
                #endregion
                // Fills waybill numbers, address codes and errors into the `Bill_orders` copies in
                // `orders`. The values are copied back onto the `Bill_order` objects in
                // `dicseries` further down.
                OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(orders, entity.SearchList, flag, entity.Branch,
                    entity.shopID, entity.IsFenxiao, isCaiNiaoPrint, sysId, entity.SendAddress, entity.dicSearchList,
                    entity.dicBranchList);

                /*操作完毕后更新momoku的打印时间*/
                if (string.IsNullOrEmpty(errorMsg))
                {
                    #region 清空不是今天的打印记录
                    //先取出配置文件里的打印时间 合并的话 保存的时间进行合并
                    string temp = ToolServer.ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");

                    // The stored value is a comma-separated list of print times. For example,
                    // "t1,t2,t3,t4,t5,t6" splits into six entries, more than five, so t1 is
                    // dropped and the current time is added, giving six again. With five or fewer
                    // entries, ",now" is simply appended. The second test adds the 19-character
                    // stamp length to the entry count.
                    string[] array = temp.Split(',');

                    if (array.Length > 5 || (array.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200))
                    {
                        bool isTrue = true;
                        temp = "";
                        foreach (string s in array)
                        {
                            if (isTrue)
                            {
                                isTrue = false;
                            }
                            else
                            {
                                temp = temp + s + ",";
                            }
                        }

                        temp = temp + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        temp = temp + "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    temp = temp.Trim();

                    if (temp.Length >= 200)
                    {
                        // If the text still reaches 200 characters, everything before the first
                        // comma is cut off and the commas at both ends are trimmed. This drops the
                        // oldest entry.
                        temp = temp.Substring(temp.IndexOf(',')).Trim(',');
                    }

                    // Saves the trimmed list of print times back under the same MLSPrintTime key
                    // that was read above.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", temp);
                    #endregion

                    //快递订单
                    foreach (string name in dicseries.Keys)//电子面单的所有物流dicSeries
                    {
                        foreach (string shopName in orders.Keys)//切分后的所有物流orders
                        {
                            // Groups are matched by company name, and orders inside a group are
                            // matched by `Ordercode`. The `break` stops the search once the group
                            // with the same name has been handled, since names in `orders` come
                            // from the same `dicseries` keys.
                            if (shopName == name)     //名字相同
                            {
                                IList<Bill_orders> _orderS = orders[shopName];
                                IList<Bill_order> _orderSource = dicseries[name];

                                foreach (Bill_orders o in _orderS)
                                {
                                    foreach (Bill_order oS in _orderSource)
                                    {
                                        if (oS.Ordercode == o.Ordercode)
                                        {
                                            // Every field that the waybill request may have set on
                                            // the copy is carried back, including the error text,
                                            // so the saving and printing steps below see the
                                            // results.
                                            oS.Logisticsno = o.Logisticsno;
                                            oS.ShortAddress = o.ShortAddress;
                                            oS.SellShopName = o.SellShopName;
                                            oS.HTKYDestAddress = o.HTKYDestAddress;
                                            oS.STODesteAddress = o.STODesteAddress;
                                            oS.PackageCenterCode = o.PackageCenterCode;
                                            oS.PackageCenterName = o.PackageCenterName;
                                            oS.IsPackage = o.IsPackage;
                                            oS.ShippingBranchName = o.ShippingBranchName;
                                            oS.ShippingBranchCode = o.ShippingBranchCode; //分拣中心编号
                                            oS.CN_ShopID = o.CN_ShopID; //菜鸟商家编号
                                            oS.CN_IsJoin = o.CN_IsJoin;
                                            oS.CN_IsFenxiao = o.CN_IsFenxiao;
                                            oS.PrintedShopId = o.PrintedShopId;

                                            //顺丰添加
                                            oS.MonthAccount = o.MonthAccount;
                                            oS.CardNumber = o.CardNumber;

                                            //小米添加
                                            oS.PrintBatchTime = o.PrintBatchTime;
                                            oS.PrintPageIndex = o.PrintPageIndex;
                                            oS.RouteCode = o.RouteCode;

                                            oS.ErrorMsg = o.ErrorMsg;
                                        }
                                    }
                                }

                                break;//跳出订单查找
                            }
                        }
                    }

                    #region 菜鸟获取单号失败
                    string errMsgs = string.Empty;

                    foreach (string name in dicseries.Keys)
                    {
                        IList<Bill_order> lstOrders = dicseries[name];

                        if (lstOrders.Count > 0)
                        {
                            foreach (Bill_order o in lstOrders)
                            {
                                // An order with an error adds its message to the summary. Without
                                // a waybill number, its company is cleared and it is saved. With
                                // one, it is saved after its company and template are restored
                                // from `PPCod`.
                                if (!string.IsNullOrEmpty(o.ErrorMsg))
                                {
                                    errMsgs += o.ErrorMsg + "；";

                                    if (string.IsNullOrEmpty(o.Logisticsno))
                                    {
                                        o.Logisticscompany = "";
                                        o.Logisticscompanyid = 0;

                                        _orderListService.SaveOrderDetail(o);
                                    }
                                    else
                                    {
                                        #region 推送的时候存储物流公司id和名称
                                        // `PPCod` is expected to hold four ';'-separated fields:
                                        // company name, company id, template name, template id.
                                        // For example, "X;5;T;7" sets the company to X with id 5
                                        // and the template to T with id 7. Any other field count
                                        // leaves the order's values as they are.
                                        if (!string.IsNullOrEmpty(o.PPCod) && o.PPCod.Contains(";"))
                                        {
                                            string[] _temp = o.PPCod.Split(';');
                                            if (_temp.Length == 4)
                                            {
                                                //防止物流公司被改动
                                                o.Logisticscompany = _temp[0];
                                                o.Logisticscompanyid = DataConvert.ToInt(_temp[1]);
                                                o.Logisticsprinttmpname = _temp[2];
                                                o.Logisticsprinttmpid = DataConvert.ToInt(_temp[3]);
                                            }
                                        }
                                        //更新数据
                                        _orderListService.SaveOrderDetail(o);

                                        #endregion
                                    }
                                }
                                else
                                {
                                    // Orders without an error get a split record of type "CN",
                                    // marked single-printed, but only when no record exists yet
                                    // for that order code and waybill number. This keeps repeated
                                    // prints from adding duplicates.
                                    Bill_SplitRecord record = _orderListService.GetSplitRecord(o.Ordercode, o.Logisticsno, "CN");
                                    if (record == null)
                                    {
                                        record = new Bill_SplitRecord();

                                        record.OrderCode = o.Ordercode;
                                        record.WaybillCode = o.Logisticsno;
                                        record.PrintType = "CN";

                                        record.IsSinglePrinted = 1;

                                        record.CreateTime = DateTime.Now;

                                        _orderListService.InsertOrUpdate(record);

                                    }
                                }
                            }
                        }
                    }

                    // Messages are joined with "；", and all failed orders are shown together in
                    // one dialog before printing goes ahead for the batch.
                    if (!string.IsNullOrEmpty(errMsgs))
                    {
                        errMsgs = errMsgs.Trim(',');
                        string lstOrderCodeStr = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + errMsgs;
                        ShowLogisticsNoRecordView.Start(lstOrderCodeStr);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }
                    #endregion
                    string ErrorMessage = string.Empty;
                    // The combined flow either refreshes the preview grid and runs
                    // `LogisticsPrintedView`, or prints straight through `LogisticsPrinted`.
                    // Errors that mention an order number go to the record dialog, and all other
                    // errors go to a message box.
                    if (isSingle == true)
                    {
                        #region 组合时候打印单
                        if (isView == true)
                        {
                            if (isLogisticsAndDelivery == true)
                            {
                                DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicseries);
                            }
                            else
                            {
                                LogisticsSinglePrintView.RefDataGrid(dicseries);
                            }


                            _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicseries,
                                 ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orders, ref ErrorMessage);
                        }
                        else
                        {
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(dicseries,
                                    ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orders, ref ErrorMessage);
                        }

                        if (!string.IsNullOrEmpty(ErrorMessage))
                        {
                            if (ErrorMessage.Contains("订单编号"))
                            {
                                ShowLogisticsNoRecordView.Start(ErrorMessage);
                                ShowLogisticsNoRecordView.ShowDialog();
                            }
                            else
                            {
                                LogisticsSinglePrintView.ShowMsg(ErrorMessage);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        #region 多联打印
                        // The multi-part flow only refreshes grids. When not previewing, the
                        // settings view is closed before the multi-part view is filled.
                        if (isView == true)
                        {
                            LogisticsPrintSetView.RefDataGrid(dicseries);
                        }
                        else
                        {
                            LogisticsPrintSetView.Close();
                            LogisticsPluralityPrintView.RefDataGrid(dicseries, isUnite, false);
                        }
                        #endregion
                    }
                }
                else
                {
                    // When saving the logistics company failed, only its message is shown, and
                    // nothing is printed on this path.
                    _logisticsSinglePrintView.ShowMsg(errorMsg);
                }
                //添加打印成功记录
                UploadPrintedNums(_billOrderList.Count, true);

                // The `IsOpen` path ends here after `UploadPrintedNums` has recorded the full
                // order count, whatever happened in between. The steps below run only when
                // `IsOpen` is false.
                return;
            }
            #endregion

            /*没有开启菜鸟直接非空部分进行下单*/
            foreach (string name in dicseries.Keys)
            {
                IList<Bill_order> _orderTemp = dicseries[name];
                foreach (Bill_order bill in _orderTemp)
                {
                    // Without the `IsOpen` path no waybill numbers are requested. Orders that
                    // already have one are saved with their company and template restored from
                    // `PPCod`, and the rest are saved with their company cleared.
                    if (string.IsNullOrEmpty(bill.Logisticsno))
                    {
                        bill.Logisticscompany = "";
                        bill.Logisticscompanyid = 0;

                        _orderListService.SaveOrderDetail(bill);
                    }
                    else
                    {
                        #region 推送的时候存储物流公司id和名称
                        if (!string.IsNullOrEmpty(bill.PPCod) && bill.PPCod.Contains(";"))
                        {
                            string[] _temp = bill.PPCod.Split(';');
                            if (_temp.Length == 4)
                            {
                                //防止物流公司被改动
                                bill.Logisticscompany = _temp[0];
                                bill.Logisticscompanyid = DataConvert.ToInt(_temp[1]);
                                bill.Logisticsprinttmpname = _temp[2];
                                bill.Logisticsprinttmpid = DataConvert.ToInt(_temp[3]);
                            }
                        }
                        //更新数据
                        _orderListService.SaveOrderDetail(bill);

                        #endregion
                    }
                }
            }

            // In the recommended setup, printing starts only if every order in every group has a
            // waybill number. The first order found without one shows a quantity tip for its
            // group's company and stops the search.
            if (entity.IsRecommand)
            {
                bool isComplete = false;
                foreach (string name in dicseries.Keys) //打印全是空的
                {
                    IList<Bill_order> _orderTemp = dicseries[name];
                    if (_orderTemp.Count > 0)
                    {
                        foreach (Bill_order bill in _orderTemp)
                        {
                            if (string.IsNullOrEmpty(bill.Logisticsno))
                            {
                                isComplete = true;
                                LogisticsSinglePrintView.QuantityTips(_orderTemp[0].Logisticscompany);
                                break;
                            }
                        }
                    }
                    if (isComplete == true)
                    {
                        break;
                    }
                }

                // An empty `dicseries` skips printing here. The combined and multi-part flows
                // match those on the `IsOpen` path, except that there is no error-list dialog and
                // no upload of printed counts.
                if (isComplete == false)
                {
                    if (dicseries.Count > 0) //打印
                    {
                        string ErrorMessage = string.Empty;
                        if (isSingle == true)//组合打印
                        {
                            if (isView == true)
                            {
                                if (isLogisticsAndDelivery == true)
                                {
                                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(dicseries);
                                }
                                else
                                {
                                    LogisticsSinglePrintView.RefDataGrid(dicseries);
                                }

                                _ordersPrintLogisticsSingleService.LogisticsPrintedView(dicseries,
                                    ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orders, ref ErrorMessage);
                            }
                            else
                            {
                                _ordersPrintLogisticsSingleService.LogisticsPrinted(dicseries,
                                        ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orders, ref ErrorMessage);
                            }

                            if (!string.IsNullOrEmpty(ErrorMessage))
                            {
                                if (ErrorMessage.Contains("订单编号"))
                                {
                                    ShowLogisticsNoRecordView.Start(ErrorMessage);
                                    ShowLogisticsNoRecordView.ShowDialog();
                                }
                                else
                                {
                                    LogisticsSinglePrintView.ShowMsg(ErrorMessage); 
                                }
                                return;
                            }
                        }
                        else
                        {
                            //改变控件大小UI
                            if (isView == true)
                            {
                                LogisticsPrintSetView.RefDataGrid(dicseries);
                            }
                            else
                            {
                                LogisticsPrintSetView.Close();
                                LogisticsPluralityPrintView.RefDataGrid(dicseries, isUnite, false);
                            }
                            return;
                        }
                    }
                }
            }
            else
            {
                //调用购买菜贸订单
                if (nFlog)//如果提示推荐单没有提示购买订单
                {
                    // Shown only when the recommendation prompt was not raised earlier for lack of
                    // any shop, so the user does not get both prompts.
                    AddDzmdInfoPresenter.BuyDzOrderPrint();
                }
            }
        }

        #endregion

    }
}
