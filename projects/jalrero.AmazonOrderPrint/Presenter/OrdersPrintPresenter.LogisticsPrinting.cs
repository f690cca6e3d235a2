/*
 * Sends selected orders to logistics printing in one of two ways. LogisticsPrinted uses numbers
 * from AutoCreateLogisticNo, and LogisticsPrintedDzmd uses the electronic waybill flow. Both first
 * save the orders through _ChooseSalerPresenter. Unless the NotCheckProvince setting is true, both
 * then run the same address-reachability check, which can let the user drop orders or abort. The
 * ship-template presenter groups the orders into a string-keyed map, and that map is what the
 * print service and the views receive. The waybill path also converts each group to Bill_orders,
 * asks the CaiNiao presenter for waybill data, copies the results back, saves failed orders with
 * their carrier cleared or restored, and records successful ones as split records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Top.Api.Domain;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.DeliveryTmp;
using Renrafen.CommonUtil;
namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// 打印订单界面层控制器
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 物流打印
        /// </summary>
        /// <param name="_billOrderList">订单列表</param>
        /// <param name="isUnite">是否合并</param>
        public void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite)
        {
            // SaveOrder runs before the address check, so the list that is checked, shortened and
            // grouped below is the one it returns.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);

            #region 地址到达判断
            // The check runs only when the stored setting converts to false, and the default
            // "false" means a user who never set it gets the check.
            if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                // The result is read by position: 0 maps each converted order to a text, 1 to a
                // LogisticsPartner, 2 to a bool, 3 is an order list and 4 is the error count.
                // Because `as` yields null instead of throwing, a change in that order shows up as
                // null maps here.
                var result = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                Dictionary<Bill_orders, string> eCorderMaps = result[0] as Dictionary<Bill_orders, string>;
                Dictionary<Bill_orders, LogisticsPartner> eCLogisticsPartnerMaps = result[1] as Dictionary<Bill_orders, LogisticsPartner>;
                Dictionary<Bill_orders, bool> eCPrintLimitMaps = result[2] as Dictionary<Bill_orders, bool>;
                IList<Bill_order> billOrderListOld = result[3] as IList<Bill_order>;
                int ErrorCount = DataConvert.ToInt(result[4]);
                // billOrderMap is built first because the next two conversions take it as their
                // first argument.
                Dictionary<Bill_order, string> billOrderMap = ConvertDic(eCorderMaps);
                Dictionary<Bill_order, LogisticsPartner> billLogisticsPartnerMaps = ConvertDic(billOrderMap, eCLogisticsPartnerMaps);
                Dictionary<Bill_order, bool> billPrintLimitMaps = ConvertDic(billOrderMap, eCPrintLimitMaps);
                // The dialog appears only when the check reported errors; with ErrorCount 0 the
                // list goes straight to the empty-list stop below.
                if (ErrorCount > 0)
                {
                    ProvincesOrderListView.showView(billPrintLimitMaps, billLogisticsPartnerMaps, billOrderMap, true);
                    // ReturnValue decides the outcome: "PRINTALL" keeps every order, "PRINTRIGHT"
                    // removes the orders keyed in ReturnDic, and any other value ends the method
                    // before grouping, printing or the count upload.
                    string vaule = ProvincesOrderListView.ReturnValue;
                    if (vaule == "PRINTALL")
                    {

                    }
                    else if (vaule == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, bool> billList = ProvincesOrderListView.ReturnDic;
                        // Orders are matched by Id, so an entry matches even when it is a
                        // different object from the list item. The break right after Remove stops
                        // enumerating the list it just changed, so each key removes at most one
                        // order.
                        foreach (Bill_order bill in billList.Keys)
                        {
                            foreach (Bill_order bill2 in _billOrderList)
                            {
                                if (bill2.Id == bill.Id)
                                {
                                    _billOrderList.Remove(bill2);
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
                // This is checked even when there were no errors, so an empty input list stops
                // here with a message instead of reaching grouping.
                if (_billOrderList == null || _billOrderList.Count ==0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = billOrderListOld;
                    return;
                }
            }
            #endregion
            // The empty map is only a starting value; AutoCreateLogisticNo's return replaces it
            // with the orders grouped by string key.
            Dictionary<string, IList<Bill_order>> orderMap = new Dictionary<string, IList<Bill_order>>();
            string msg = string.Empty;
            //自动获取单号
            orderMap = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList,
                isUnite, true, out msg);
            // A non-empty msg from number creation is shown instead of printing, but the count
            // upload at the end still runs.
            if (!string.IsNullOrEmpty(msg))
            {
                _logisticsSinglePrintView.ShowMsg(msg);
            }
            else
            {
                // AmazonPrintTime keeps a comma-separated history of print times, which is updated
                // before each print call.
                string ftime = ToolServer.ConfigData.GetUserConfig("AppConfig", "AmazonPrintTime", "AmazonPrintTime", "");

                string[] timefile = ftime.Split(',');
                // Trace from an empty setting: Split gives one empty part, so the else branch
                // yields ",t1". Appends continue until ",t1,t2,t3,t4,t5", which has six parts
                // counting the leading empty one. On the next run 6 > 5, so the first part is
                // dropped and a time is appended, giving "t1,...,t6". Each later run drops the
                // oldest, so six times are held. The second test adds the 19-character timestamp
                // length to the part count and is true only from 181 parts.
                if (timefile.Length > 5 || timefile.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)
                {
                   
                    // first marks the single leading part to skip; every other part is re-added
                    // with a trailing comma before the new time.
                    bool first = true;

                    ftime = "";
                    foreach (string s in timefile)
                    {
                        if (first)
                        {
                            first = false;
                        } else
                        {
                            ftime += s + ",";
                        }
                    }
                    ftime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    ftime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }

                // Trim removes only whitespace, so the leading comma from an empty start stays
                // until the first drop discards the empty part.
                ftime = ftime.Trim();
                // This length guard cuts everything before the first comma and trims commas at
                // both ends, dropping the oldest entry. Six 19-character times plus five commas
                // make 119 characters, so only longer stored values reach this branch.
                if (ftime.Length >= 200)
                {
                    ftime = ftime.Substring(ftime.IndexOf(',')).Trim(',');
                }

                // The history is saved before the print call, so the time is recorded whatever the
                // service then reports in slogMsg.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "AmazonPrintTime", "AmazonPrintTime", ftime);


                string slogMsg= string.Empty;
                // On this path the CaiNiao flag is false and no converted-order map is passed, so
                // the service prints from orderMap and the ship template alone.
                _ordersPrintLogisticsSingleService.LogisticsPrinted(orderMap,
                ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref slogMsg);
            }
            // This runs after both branches, so the count is reported even when number creation
            // returned a message; it is the list size after any removals by the address dialog.
            UploadPrintedNums(_billOrderList.Count, true);//上传打印数量             

        }

        /// <summary>
        /// isView keeps only the first group and refreshes view grids, isSingle chooses the
        /// single-print views and service calls, isSF may start the SF account dialog, and sysId is
        /// passed to the waybill request.
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint,
            bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {

            // The CaiNiao choice is stored as "true" or "false" under CaiNiaoPrintRecord before
            // anything else, so it is saved even if a later step returns early.
            string cainiaoPrinttype = string.Empty;
            if (isCaiNiaoPrint)
            {
                cainiaoPrinttype = "true";
            }
            else
            {
                cainiaoPrinttype = "false";
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", cainiaoPrinttype);

            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);

            #region 地址到达判断
            // This is the same address check as in LogisticsPrinted: the same setting, the same
            // three dialog outcomes and the same stop on an empty list.
            if (!DataConvert.ToBoolean(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                var result = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                Dictionary<Bill_orders, string> eCorderMaps = result[0] as Dictionary<Bill_orders, string>;
                Dictionary<Bill_orders, LogisticsPartner> eCLogisticsPartnerMaps = result[1] as Dictionary<Bill_orders, LogisticsPartner>;
                Dictionary<Bill_orders, bool> eCPrintLimitMaps = result[2] as Dictionary<Bill_orders, bool>;
                IList<Bill_order> billOrderListOld = result[3] as IList<Bill_order>;
                int ErrorCount = DataConvert.ToInt(result[4]);
                Dictionary<Bill_order, string> billOrderMap = ConvertDic(eCorderMaps);
                Dictionary<Bill_order, LogisticsPartner> billLogisticsPartnerMaps = ConvertDic(billOrderMap, eCLogisticsPartnerMaps);
                Dictionary<Bill_order, bool> billPrintLimitMaps = ConvertDic(billOrderMap, eCPrintLimitMaps);
                if (ErrorCount > 0)
                {
                    ProvincesOrderListView.showView(billPrintLimitMaps, billLogisticsPartnerMaps, billOrderMap, true);
                    string vaule = ProvincesOrderListView.ReturnValue;
                    if (vaule == "PRINTALL")
                    {

                    }
                    else if (vaule == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, bool> billList = ProvincesOrderListView.ReturnDic;
                        foreach (Bill_order bill in billList.Keys)
                        {
                            foreach (Bill_order bill2 in _billOrderList)
                            {
                                if (bill2.Id == bill.Id)
                                {
                                    _billOrderList.Remove(bill2);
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
                    _billOrderList = billOrderListOld;
                    return;
                }
            }
            #endregion
            // These locals are reused across groups; each group gets a fresh _billOrders list
            // while _bordersOld points at that group's original orders.
            IList<Bill_orders> _billOrders = null;
            IList<Bill_order> _bordersOld = null;
            Bill_orders _ordersNew = null;
            Dictionary<string, IList<Bill_order>> orderMap = new Dictionary<string, IList<Bill_order>>();
            string msg = string.Empty;

            //自动获取单号
            orderMap = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out msg);

            //是否界面显示的方式，则只取第一个快递单
            if (isView)
            {
                // Only the first key the enumeration yields is copied, and the break stops after
                // it; an empty orderMap leaves the new map empty.
                Dictionary<string, IList<Bill_order>> _orderMap = new Dictionary<string, IList<Bill_order>>();
                foreach(string k in orderMap.Keys)
                {
                    _orderMap.Add(k, orderMap[k]);
                    break;
                }
                orderMap = _orderMap;
            }

            //---------------------------------菜鸟电子面单-----------------------------------
            Dictionary<string, IList<Bill_orders>> orderCaiNiaoMap = new Dictionary<string, IList<Bill_orders>>();

            // shopIds collects each distinct Shopid across all groups, checked with Contains, so a
            // shop used by many orders is looked up only once below.
            IList<int> shopIds = new List<int>();
            foreach (string ke in orderMap.Keys)
            {
                _billOrders = new List<Bill_orders>();
                _bordersOld = orderMap[ke];
                foreach (Bill_order _bo in _bordersOld)
                {
                    _ordersNew = GetConvertOrder(_bo);
                    _billOrders.Add(_ordersNew);
                }

                // Groups that produce no converted orders are left out, so orderCaiNiaoMap can
                // have fewer keys than orderMap.
                if (_billOrders.Count > 0)
                {
                    orderCaiNiaoMap.Add(ke, _billOrders);
                }

                foreach (Bill_order _bo in _bordersOld)
                {
                    if (!shopIds.Contains(_bo.Shopid))
                    {
                        shopIds.Add(_bo.Shopid);
                    }
                }
            }

            IList<Sys_shop> searchshops = new List<Sys_shop>();
            Sys_shop searchshop;
            // There is one lookup per distinct shop, and whatever GetShopById returns is added to
            // the list passed to CheckCaiNiaoState.
            foreach (int shopId in shopIds)
            {
                searchshop = ToolServer.ShopData.GetShopById(shopId);
                searchshops.Add(searchshop);
            }

            // With no stored ChoiceShopid, the code looks for shops of system id 1, then 11. Only
            // if both lists are empty does it show printRecommand and clear isCheckSearchShop,
            // which later suppresses the BuyDzOrderPrint prompt. With a stored value neither
            // lookup runs and the flag stays true.
            string shopIdJoin = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");

            bool isCheckSearchShop = true;//需要检查搜索店铺，这里的检查用于打印前给与提示
            if (string.IsNullOrEmpty(shopIdJoin))
            {
                int[] sysIds = new int[] { 1 };
                IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(sysIds);
                if (shops.Count <= 0)
                {
                    sysIds = new int[] { 11};
                    IList<Sys_shop> shopks = ToolServer.ShopData.GetShopsBySys(sysIds);
                    if (shopks.Count <= 0)
                    {
                        isCheckSearchShop = false;
                        this.LogisticsSinglePrintView.printRecommand();//打印菜鸟电子面单的时候提示去开通子帐号
                    }
                }
            }
            // The carrier id comes from the first order of the list left after the address check,
            // so one company's state is used for all groups.
            CaiNiaoEntity _caiNiaoEntity = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(searchshops,
                _billOrderList[0].Logisticscompanyid);

            #region 切换到电子面单的
            // When IsOpen, this block handles waybill data, saving, printing and the count upload,
            // then returns; the batch save and recommendation steps below run only when it is not
            // open.
            if (_caiNiaoEntity.IsOpen)
            {
                // For isSF, a missing MonthAccount or CardNumber in the ShipTemplate settings
                // starts AddDzmdInfoPresenter, and the waybill request still follows either way.
                if (isSF)
                {
                    //判断是否有丰桥电子面单的信息，如果没有则提示用户购买
                    string monthAccount = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string cardNumber = ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                    if (string.IsNullOrEmpty(monthAccount) || string.IsNullOrEmpty(cardNumber))
                    {
                        AddDzmdInfoPresenter.Start();
                    }
                }

               // This runs regardless of msg. The converted Bill_orders in orderCaiNiaoMap are
               // what this call receives, and the block below copies their fields back onto the
               // matching Bill_order objects.
               OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(orderCaiNiaoMap, _caiNiaoEntity.SearchList, false
                , _caiNiaoEntity.Branch, _caiNiaoEntity.shopID, _caiNiaoEntity.IsFenxiao,
                isCaiNiaoPrint, sysId,_caiNiaoEntity.SendAddress,
                _caiNiaoEntity.dicSearchList, _caiNiaoEntity.dicBranchList);
                #region 保存订单菜鸟电子面单抓取的物流单号
                // Results are saved and printed only when AutoSaveLogisticCompany left msg empty;
                // otherwise msg is shown and only the count upload follows.
                if (string.IsNullOrEmpty(msg))
                {
                    // This is the same six-entry time history as AmazonPrintTime, kept under
                    // ALiPrintTime and saved before the orders are processed.
                    string alogTime = ToolServer.ConfigData.GetUserConfig("AppConfig", "ALiPrintTime", "ALiPrintTime", "");
                    string[] tmptimef = alogTime.Split(',');

                   //暂时先做最大值处理
                    if (tmptimef.Length > 5 || tmptimef.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200) 
                    {
                        bool first = true;
                        alogTime = "";
                        foreach (string s in tmptimef) 
                        {
                            if (first)
                            {
                                first = false;
                            }
                            else
                            {
                                alogTime += s + ",";
                            }
                        }
                        alogTime += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        alogTime += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    alogTime = alogTime.Trim();
                    if (alogTime.Length >= 200)
                    {
                        alogTime = alogTime.Substring(alogTime.IndexOf(',')).Trim(',');
                    }                        
                    
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "ALiPrintTime", "ALiPrintTime", alogTime);
                   
                    // Groups are paired by equal key and orders by Ordercode, and every matching
                    // pair is copied; the break leaves the key search once the matching group is
                    // done.
                    foreach (string ks in orderMap.Keys)
                    {
                        foreach (string ksc in orderCaiNiaoMap.Keys)
                        {
                            if (ksc == ks)
                            {
                                IList<Bill_orders> _orderscNiaoList = orderCaiNiaoMap[ksc];
                                IList<Bill_order> _orderList = orderMap[ks];
                                foreach (Bill_orders ocn in _orderscNiaoList)
                                {
                                    foreach (Bill_order ol in _orderList)
                                    {
                                        if (ol.Ordercode == ocn.Ordercode)
                                        {
                                            // The copied fields include Logisticsno and ErrorMsg,
                                            // which the next loop reads to decide between failure
                                            // handling and a split record.
                                            ol.Logisticsno = ocn.Logisticsno;
                                            ol.ShortAddress = ocn.ShortAddress;
                                            ol.SellShopName = ocn.SellShopName;
                                            ol.HTKYDestAddress = ocn.HTKYDestAddress;
                                            ol.STODesteAddress = ocn.STODesteAddress;
                                            ol.PackageCenterCode = ocn.PackageCenterCode;
                                            ol.PackageCenterName = ocn.PackageCenterName;
                                            ol.IsPackage = ocn.IsPackage;
                                            ol.ShippingBranchName = ocn.ShippingBranchName;
                                            ol.ShippingBranchCode = ocn.ShippingBranchCode;
                                            ol.CN_ShopID = ocn.CN_ShopID;
                                            ol.CN_IsJoin = ocn.CN_IsJoin;
                                            ol.CN_IsFenxiao = ocn.CN_IsFenxiao;
                                            ol.PrintedShopId = ocn.PrintedShopId;
                                            ol.MonthAccount = ocn.MonthAccount;
                                            ol.CardNumber = ocn.CardNumber;
                                            ol.PrintBatchTime = ocn.PrintBatchTime;
                                            ol.PrintPageIndex = ocn.PrintPageIndex;
                                            ol.RouteCode = ocn.RouteCode;
                                            ol.ErrorMsg = ocn.ErrorMsg;
                                        }
                                    }
                                }
                                break;
                            }
                        }

                    }
                    //菜鸟打印失败的给于提示
                    string errorMsg = string.Empty;
                    // Each order with an ErrorMsg adds it to errorMsg followed by a full-width
                    // semicolon and is saved at once; orders without one get a split record
                    // instead.
                    foreach (string k in orderMap.Keys)
                    {
                        IList<Bill_order> _orderList = orderMap[k];
                        if (_orderList.Count > 0)
                        {
                            foreach (Bill_order _bo in _orderList)
                            {
                                if (!string.IsNullOrEmpty(_bo.ErrorMsg))
                                {
                                    errorMsg = errorMsg + _bo.ErrorMsg + "；";
                                    //打印失败的取消掉快递公司，保存订单到数据库里面
                                    if (string.IsNullOrEmpty(_bo.Logisticsno))
                                    {
                                        // Without a waybill number, the carrier name and id are
                                        // cleared before saving, so the order is stored without a
                                        // carrier.
                                        _bo.Logisticscompany = "";
                                        _bo.Logisticscompanyid = 0;
                                        _orderListService.SaveOrderDetail(_bo);
                                    }
                                    else
                                    {
                                        // With a number, PPCod is used only when it splits into
                                        // exactly four ';' parts. For example, "A;12;B;34" sets
                                        // company "A", id 12, template name "B" and template id
                                        // 34; any other form saves the order with its current
                                        // values.
                                        if (!string.IsNullOrEmpty(_bo.PPCod))
                                        {
                                            if (_bo.PPCod.Contains(";"))
                                            {
                                                string[] _coms = _bo.PPCod.Split(';');
                                                if (_coms.Length == 4)
                                                {
                                                    _bo.Logisticscompany = _coms[0];
                                                    _bo.Logisticscompanyid = DataConvert.ToInt(_coms[1]);
                                                    _bo.Logisticsprinttmpname = _coms[2];
                                                    _bo.Logisticsprinttmpid = DataConvert.ToInt(_coms[3]);
                                                }
                                            }
                                            
                                        }
                                        
                                        _orderListService.SaveOrderDetail(_bo);
                                    }
                                }
                                else
                                {
                                    #region  订单拆分记录表
                                    // A split record is looked up by order code, waybill number
                                    // and type "CN". A new one with IsSinglePrinted 1 is inserted
                                    // only when none exists, so reprinting the same waybill adds
                                    // no second record.
                                    Bill_SplitRecord _SplitInfo = _orderListService.GetSplitRecord(_bo.Ordercode, _bo.Logisticsno, "CN");
                                    if (_SplitInfo == null)
                                    {
                                        _SplitInfo = new Bill_SplitRecord();
                                        _SplitInfo.OrderCode = _bo.Ordercode;
                                        _SplitInfo.WaybillCode = _bo.Logisticsno;
                                        _SplitInfo.PrintType = "CN";
                                        _SplitInfo.IsSinglePrinted = 1;
                                        _SplitInfo.CreateTime = DateTime.Now;

                                        _orderListService.InsertOrUpdate(_SplitInfo);
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                    // The collected errors replace msg and are shown in a modal record dialog;
                    // printing then continues with the same orderMap.
                    if (!string.IsNullOrEmpty(errorMsg))
                    {
                        errorMsg = errorMsg.Trim(',');
                        msg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + errorMsg;
                        ShowLogisticsNoRecordView.Start(msg);
                        ShowLogisticsNoRecordView.ShowDialog();
                    }

                    string _wlerr = string.Empty;
                    // isSingle with isView refreshes a grid and calls LogisticsPrintedView, and
                    // isSingle alone calls LogisticsPrinted. Otherwise, isView only refreshes the
                    // set view grid, or the set view closes and the plurality view takes the
                    // groups.
                    if (isSingle)
                    {
                        if (isView)
                        {
                            if (isLogisticsAndDelivery)
                            {
                                DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderMap);
                            }
                            else
                            {
                                LogisticsSinglePrintView.RefDataGrid(orderMap);
                            }
                            _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderMap,
                            ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orderCaiNiaoMap,ref _wlerr);
                        }
                        else 
                        {
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(orderMap,
                            ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orderCaiNiaoMap, ref _wlerr);
                        }
                        if (!string.IsNullOrEmpty(_wlerr))
                        {
                            // Service text containing "订单编号" goes to the record dialog; any other
                            // text is shown as a message on the single-print view.
                            if (_wlerr.Contains("订单编号"))
                            {
                                ShowLogisticsNoRecordView.Start(_wlerr);
                                ShowLogisticsNoRecordView.ShowDialog();
                            }
                            else
                            {
                                LogisticsSinglePrintView.ShowMsg(_wlerr);
                            }
                        }
                    }
                    else if (isView)
                    {
                        LogisticsPrintSetView.RefDataGrid(orderMap);
                    }
                    else
                    {
                        LogisticsPrintSetView.Close();
                        LogisticsPluralityPrintView.RefDataGrid(orderMap);
                    }
                }
                else
                {
                    _logisticsSinglePrintView.ShowMsg(msg);
                }
                #endregion

                // This is reported even when msg was non-empty, using the count after any removals
                // by the address dialog.
                UploadPrintedNums(_billOrderList.Count, true);//上传打印数量

                return;//返回
            }
            #endregion

            #region 批量切换到电子面单的
            // With the waybill service not open, every order is saved whether or not it has an
            // ErrorMsg. Orders without a Logisticsno lose their carrier, and the rest may get it
            // back from a four-part PPCod.
            foreach (string k in orderMap.Keys)
            {
                IList<Bill_order> _orderList = orderMap[k];
                foreach (Bill_order _bo in _orderList)
                {
                    if (string.IsNullOrEmpty(_bo.Logisticsno))
                    {
                        _bo.Logisticscompany = "";
                        _bo.Logisticscompanyid = 0;
                        _orderListService.SaveOrderDetail(_bo);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_bo.PPCod))
                        {
                            if (_bo.PPCod.Contains(";"))
                            {
                                string[] _coms = _bo.PPCod.Split(';');
                                if (_coms.Length == 4)
                                {
                                    _bo.Logisticscompany = _coms[0];
                                    _bo.Logisticscompanyid = DataConvert.ToInt(_coms[1]);
                                    _bo.Logisticsprinttmpname = _coms[2];
                                    _bo.Logisticsprinttmpid = DataConvert.ToInt(_coms[3]);
                                }
                            }
                        }
                        
                        _orderListService.SaveOrderDetail(_bo);
                    }
                }
            }

            #endregion

            // The first order found without a Logisticsno triggers QuantityTips with its group's
            // first company name and ends the search; printing happens only when no number is
            // missing.
            if (_caiNiaoEntity.IsRecommand)//菜鸟智能物流
            {
                #region 菜鸟智能物流
                bool _isEmpty = false;
                foreach (string k in orderMap.Keys)
                {
                    IList<Bill_order> _billOrders2 = orderMap[k];
                    if (_billOrders2.Count > 0)
                    {
                        foreach (Bill_order _bo in _billOrders2)
                        {
                            if (string.IsNullOrEmpty(_bo.Logisticsno))
                            {
                                _isEmpty = true;
                                LogisticsSinglePrintView.QuantityTips(_billOrders2[0].Logisticscompany);
                                break;
                            }
                        }

                    }
                    // The inner break leaves only the order loop, so this flag carries the stop
                    // out of the group loop.
                    if (_isEmpty)
                    {
                        break;
                    }
                }

                if (!_isEmpty)
                {
                    // Dispatch matches the open branch. orderCaiNiaoMap still holds the converted
                    // orders, but no waybill data was requested for them in this method on this
                    // path.
                    if (orderMap.Count > 0)
                    {
                        string _msg = string.Empty;
                        if (isSingle)
                        {
                            if (isView)
                            {
                                if (isLogisticsAndDelivery)
                                {
                                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderMap);
                                }
                                else
                                {
                                    LogisticsSinglePrintView.RefDataGrid(orderMap);
                                }
                                _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderMap,
                              ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orderCaiNiaoMap, ref _msg);
                            }
                            else
                            {
                                _ordersPrintLogisticsSingleService.LogisticsPrinted(orderMap,
                             ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, orderCaiNiaoMap, ref _msg);
                            }
                            if (!string.IsNullOrEmpty(_msg))
                            {
                                if (_msg.Contains("订单编号"))
                                {
                                    ShowLogisticsNoRecordView.Start(_msg);
                                    ShowLogisticsNoRecordView.ShowDialog();
                                }
                                else
                                {
                                    LogisticsSinglePrintView.ShowMsg(_msg);
                                }
                            }                 
                        }
                        else if (isView)
                        {
                            LogisticsPrintSetView.RefDataGrid(orderMap);
                        }
                        else
                        {
                            LogisticsPrintSetView.Close();
                            LogisticsPluralityPrintView.RefDataGrid(orderMap);
                        }
                    }
                }

                #endregion
            }
            else if (isCheckSearchShop)
            {
                // This is reached when IsRecommand is false and the shop check was not cleared;
                // this path makes no print call and no count upload.
                AddDzmdInfoPresenter.BuyDzOrderPrint();
            }
        }
    }
}
