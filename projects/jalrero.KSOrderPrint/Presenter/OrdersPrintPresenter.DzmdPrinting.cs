/*
 * Runs the courier-waybill printing flows for the selected orders. Both print entry points first
 * save and decrypt the orders, then may run a reachability check whose flagged orders the user can
 * drop through ProvincesOrderListView, and then group the orders into string-keyed batches.
 * LogisticsPrinted gets numbers through ShipTmpAndLogisticNoPresenter and hands the batches to the
 * print service. LogisticsPrintedDzmd instead saves the courier company through
 * SaveLogisticCompany under a progress bar, requests electronic waybills through the CaiNiao or
 * shared presenters, copies the results back onto the orders by order code, and then prints or
 * fills preview grids. The ConvertDic overloads rekey the check results from Bill_orders to
 * Bill_order for that dialog, and CheckLogistics matches the template's courier against the
 * partners the Taobao logistics API returns for a route.
 */
using DevExpress.XtraEditors;
using jalrero.KSOrderPrint.Common;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.OtherEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印Presenter
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        //检查当前订单是否可以用当前快递打印
        private LogisticsPartner CheckLogistics(Bill_order order)
        {
            // Builds the partner query for the online service type. The source and target region
            // ids are set only when they can be resolved, so either one may be left unset on the
            // request.
            LogisticsPartnersGetRequest request = new LogisticsPartnersGetRequest();
            request.ServiceType = "online";
            // A zero Deliveryaddressid means no sender address is used, so no SourceId is sent.
            if (order.Deliveryaddressid != 0)
            {
                // The sender address comes from the print service by the order's
                // Deliveryaddressid, and only its City and District, trimmed, are used.
                Bill_deliveryAddress senderAddress = this._ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                string city = string.Empty;
                string area = string.Empty;
                // When no address is found, city and district stay empty, and the code lookup
                // below still runs with empty strings.
                if (senderAddress != null)
                {
                    if (!string.IsNullOrEmpty(senderAddress.City))
                    {
                        city = senderAddress.City.Trim();
                    }
                    if (!string.IsNullOrEmpty(senderAddress.District))
                    {
                        area = senderAddress.District.Trim();
                    }
                }
                //查地区编码
                string districtCode = GetDistrictidByCityAndDistrict(city, area);
                request.SourceId = districtCode;
            }

            string targetProvince = string.Empty;
            // The receiver district is looked up twice: once to test for null and once to read its
            // Districtcode. TargetId is set only when that code is non-empty.
            if (Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid) != null)
            {
                targetProvince = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid).Districtcode;
            }
            if (!string.IsNullOrEmpty(targetProvince))
            {
                request.TargetId = targetProvince;
            }

            // The partner list is fetched with the order's shop id, so the answer depends on the
            // shop.
            LogisticsPartnersGetResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(request, order.Shopid);
            //用模板中选中的快递公司
            string shipCompanyCode = GetShipCompanyCode(this.ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);
            //这边可能是老模板的快递公司，需要根据老的找到对应淘宝支持的快递
            foreach (LogisticsPartner logi in response.LogisticsPartners)
            {
                // Returns the first partner whose company code equals the code of the courier
                // chosen in the current ship template. Null means none of the returned partners
                // matches.
                if (logi.Partner.CompanyCode == shipCompanyCode)
                {
                    return logi;
                }
            }
            return null;
        }

        /// <summary>
        /// Prints through the number-allocation path. The orders are first stored by SaveOrder and
        /// then replaced by their decrypted copies, so every later step works on the decrypted
        /// list.
        /// </summary>
        public void LogisticsPrinted(IList<Bill_order> _billOrderList, bool isUnite)
        {
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            _billOrderList = this._encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);
            //走校验发货地
            bool isCheckProvince = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            // The setting defaults to "false", so the reachability check runs unless the
            // NotCheckProvince entry holds true. A true isCheckProvince skips the check.
            if (!isCheckProvince)
            {
                // SmartCheckProvinceWithBill gets the orders converted to Bill_orders and returns
                // five slots that are read by position below: unreachable reasons, reachable
                // partners, courier or origin problems, an order list and a count.
                object[] result = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList),
                                                            this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                //始发地无法匹配到达地对应的中转信息或者快递公司。key是订单转化的Bill_order
                Dictionary<Bill_orders, string> reasonDic = result[0] as Dictionary<Bill_orders, string>;
                //可以匹配（能达）的订单，值是对应的logisticsPartner
                Dictionary<Bill_orders, LogisticsPartner> rightDic = result[1] as Dictionary<Bill_orders, LogisticsPartner>;
                //快递公司或发货地有问题
                Dictionary<Bill_orders, bool> shipReasonDic = result[2] as Dictionary<Bill_orders, bool>;
                IList<Bill_order> orderList = result[3] as IList<Bill_order>;
                // Only a positive count opens the dialog; zero or less goes on with the whole
                // list.
                int resultValue = DataConvert.ToInt(result[4]);

                // The reason dictionary is converted first because the other two conversions reuse
                // its converted keys, matched by Ordercode.
                Dictionary<Bill_order, string> newReasonDic = ConvertDic(reasonDic);
                Dictionary<Bill_order, LogisticsPartner> newRightDic = ConvertDic(newReasonDic, rightDic);
                Dictionary<Bill_order, bool> newShopReasonDic = ConvertDic(newReasonDic, shipReasonDic);
                if (resultValue > 0)
                {
                    ProvincesOrderListView.showView(newShopReasonDic, newRightDic, newReasonDic, true);
                    // PRINTALL keeps the list, PRINTRIGHT removes the orders returned in
                    // ReturnDic, and any other return value ends the method without printing.
                    if (ProvincesOrderListView.ReturnValue == "PRINTALL")
                    {
                        //do nothing,print all.
                    }
                    else if (ProvincesOrderListView.ReturnValue == "PRINTRIGHT")
                    {
                        foreach (Bill_order order in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            // Orders are matched by Id. The break right after Remove leaves the
                            // inner loop at once, so the foreach never continues over a list it
                            // has just changed.
                            foreach (Bill_order bill in _billOrderList)
                            {
                                if (bill.Id == order.Id)
                                {
                                    _billOrderList.Remove(bill);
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
                // When every order has been removed, the user is told and nothing is printed or
                // counted.
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = orderList;
                    return;
                }
            }

            IList<Bill_order> beforePrintSystemDataOrderList = new List<Bill_order>();//此次打印前系统内已经传送的订单
            foreach (Bill_order order in _billOrderList)
            {
                Bill_order orderOld = this._orderListService.GetOrder(order.Id);
                if (orderOld.Islogisticsprinted == 0)
                {
                    beforePrintSystemDataOrderList.Add(orderOld);
                }
            }

            Dictionary<string, IList<Bill_order>> shopLogisticNoList = new Dictionary<string, IList<Bill_order>>();
            string err = string.Empty;
            //分配快递单号
            shopLogisticNoList = this.ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, true, out err);
            // AutoCreateLogisticNo groups the orders into batches keyed by string and reports
            // failure only through err. A non-empty err skips printing, but the orders are still
            // counted at the end.
            if (string.IsNullOrEmpty(err))
            {
                //打印信息随机参数保存
                string times = ConfigData.GetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", "");
                // MLSPrintTime holds comma-separated print times in yyyy-MM-dd HH:mm:ss form, 19
                // characters each. An empty setting splits into one empty entry, so the first
                // append leaves a leading comma.
                string[] split = times.Split(',');
                // With five or fewer entries the new time is appended. The length term adds at
                // most 24 here, so the count alone decides. With more than five entries the first
                // entry is dropped before the new one is appended, so a list of six stays at six.
                if (split.Length <= 5 && (split.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) < 200)
                {
                    times += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    // Rebuilds the string from the second entry on, each entry followed by a
                    // comma, and then ends it with the current time.
                    bool isFirst = true;
                    times = "";
                    foreach (string time in split)
                    {
                        if (isFirst)
                        {
                            isFirst = false;
                            continue;
                        }
                        times += time + ",";
                    }

                    times += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                times = times.Trim();
                // Six entries take 6 × 19 + 5 = 119 characters, so this cut only affects longer
                // stored values. It drops everything up to the first comma.
                if (times.Length >= 200)
                {
                    times = times.Substring(times.IndexOf(',')).Trim(',');
                }
                ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", times);
                string shipRequest = string.Empty;//这步会发送
                // The print service receives the batches and the ship template, with false and
                // null where LogisticsPrintedDzmd passes its CaiNiao flag and its converted
                // batches.
                this._ordersPrintLogisticsSingleService.LogisticsPrinted(shopLogisticNoList,
                    this.ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null, ref shipRequest);

            }
            else
            {
                _logisticsSinglePrintView.ShowMsg(err);
            }
            // The printed count is uploaded with the list size even when number allocation failed.
            UploadPrintedNums(_billOrderList.Count, true);
        }

        //保存单个订单的快递公司
        public object[] SaveLogisticCompany(params object[] parms)
        {
            string err = string.Empty;
            Dictionary<string, IList<Bill_order>> result = null;
            try
            {
                // A first argument of another type becomes null through the as cast and is passed
                // on as null. Too few arguments throw inside the try and end in the catch.
                IList<Bill_order> OrderList = parms[0] as IList<Bill_order>;
                // The parameters arrive as an object array because the method is run as an
                // ExcuteDelegate: the order list, the auto flag and the intelligence flag. The
                // result is always a two-element array of the batches and the error text, and on
                // an exception the batches are empty and the error text is the exception's message.
                bool isAuto = DataConvert.ToBoolean(parms[1]);
                bool isIntelligence = DataConvert.ToBoolean(parms[2]);
                // isAuto and isIntelligence are passed through unchanged. LogisticsPrintedDzmd
                // supplies its isUnite flag as isAuto and true as isIntelligence.
                result = this.ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(OrderList, isAuto, isIntelligence, out err);
                return new object[] { result, err };
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. If the call had already written an error
                // text through its out parameter before throwing, that text is kept; only an empty
                // one is replaced by the exception message.
                Log.WriteLog(ex.Message);
                if (result == null) result = new Dictionary<string, IList<Bill_order>>();
                if (string.IsNullOrEmpty(err)) err = ex.Message;
                return new object[] { result, err };
            }
        }

        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF,
                                        bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery,
                                        int sysId)
        {
            // Stores whether this run prints through CaiNiao, as the text "true" or "false", in
            // the CaiNiaoPrintRecord setting. This happens before any other step, so the value is
            // recorded even when the run stops early.
            string isCaiNiaoPrintRecord = string.Empty;
            if (isCaiNiaoPrint)
            {
                isCaiNiaoPrintRecord = "true";
            }
            else
            {
                isCaiNiaoPrintRecord = "false";
            }
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", isCaiNiaoPrintRecord);
            // Uses the same save-then-decrypt order as LogisticsPrinted.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            _billOrderList = this._encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);

            // The reachability check and the user's choice below follow the same rules as in
            // LogisticsPrinted.
            bool isCheckProvince = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false"));
            if (!isCheckProvince)
            {
                object[] result = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList),
                                                            this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                //始发地无法匹配到达地对应的中转信息或者快递公司。key是订单转化的Bill_order
                Dictionary<Bill_orders, string> reasonDic = result[0] as Dictionary<Bill_orders, string>;
                //可以匹配（能达）的订单，值是对应的logisticsPartner
                Dictionary<Bill_orders, LogisticsPartner> rightDic = result[1] as Dictionary<Bill_orders, LogisticsPartner>;
                //快递公司或发货地有问题
                Dictionary<Bill_orders, bool> shipReasonDic = result[2] as Dictionary<Bill_orders, bool>;
                IList<Bill_order> orderList = result[3] as IList<Bill_order>;
                int resultValue = DataConvert.ToInt(result[4]);

                Dictionary<Bill_order, string> newReasonDic = ConvertDic(reasonDic);
                Dictionary<Bill_order, LogisticsPartner> newRightDic = ConvertDic(newReasonDic, rightDic);
                Dictionary<Bill_order, bool> newShopReasonDic = ConvertDic(newReasonDic, shipReasonDic);
                if (resultValue > 0)
                {
                    ProvincesOrderListView.showView(newShopReasonDic, newRightDic, newReasonDic, true);
                    if (ProvincesOrderListView.ReturnValue == "PRINTALL")
                    {
                        //do nothing,print all.
                    }
                    else if (ProvincesOrderListView.ReturnValue == "PRINTRIGHT")
                    {
                        foreach (Bill_order order in ProvincesOrderListView.ReturnDic.Keys)
                        {
                            foreach (Bill_order bill in _billOrderList)
                            {
                                if (bill.Id == order.Id)
                                {
                                    _billOrderList.Remove(bill);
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
                    _billOrderList = orderList;
                    return;
                }
            }

            //分配单号，创建一个字典，key为一个订单批次

            Dictionary<string, IList<Bill_order>> shopLogisticNoList = new Dictionary<string, IList<Bill_order>>();
            string err = string.Empty;
            //分配快递单号
            
            bool isNotCaiNiaoPrint=false;

            // SaveLogisticCompany runs under a progress bar with isUnite as its auto flag and true
            // as its intelligence flag. The returned array is read as its pair: the string-keyed
            // batches in slot 0 and the error text in slot 1. Its catch makes slot 0 an empty
            // dictionary rather than null.
            object[] CCShipSaveResult = ExcuteUseProgessBar.Excute("处理订单信息", new ExcuteDelegate(SaveLogisticCompany), new object[] { _billOrderList, isUnite, true }) as object[];
            shopLogisticNoList = CCShipSaveResult[0] as Dictionary<string, IList<Bill_order>>;
            err = DataConvert.ToString(CCShipSaveResult[1]);

            #region 只打印最新一条
            // Preview keeps only the first batch that the dictionary enumeration yields. Later
            // steps, including the waybill request, see just that batch, while the printed count
            // at the end still uses the full order list.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> viewList = new Dictionary<string, IList<Bill_order>>();
                foreach (string shopName in shopLogisticNoList.Keys)
                {
                    viewList.Add(shopName, shopLogisticNoList[shopName]);
                    break;
                }
                shopLogisticNoList = viewList;
            }
            #endregion
            #region 转化Bill_orders用于打印
            // Each order is flagged with isCaiNiaoPrint on the shared Bill_order object and
            // converted to a Bill_orders under the same batch key. Empty batches get no entry, so
            // the merge below finds no counterpart for them.
            Dictionary<string, IList<Bill_orders>> billOrderList = new Dictionary<string, IList<Bill_orders>>();
            IList<int> shopIdList = new List<int>();
            foreach (string shopId in shopLogisticNoList.Keys)
            {
                IList<Bill_orders> tmpOrderList = new List<Bill_orders>();
                IList<Bill_order> shopOrderList = shopLogisticNoList[shopId];
                foreach (Bill_order order in shopOrderList)
                {
                    order.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders cnOrder = GetConvertOrder(order);
                    tmpOrderList.Add(cnOrder);
                }
                if (tmpOrderList.Count > 0)
                {
                    billOrderList.Add(shopId, tmpOrderList);
                }
                foreach (Bill_order order in shopOrderList)
                {
                    // shopIdList holds each distinct Shopid once, across all batches, for the shop
                    // lookup and the CaiNiao state check.
                    if (!shopIdList.Contains(order.Shopid))
                    {
                        shopIdList.Add(order.Shopid);
                    }
                }
            }
            #endregion
            IList<Sys_shop> shopList = new List<Sys_shop>();
            foreach (int shopId in shopIdList)
            {
                Sys_shop shop = ShopData.GetShopById(shopId);
                shopList.Add(shop);
            }
            //判断是否为第一次使用菜鸟接口
            string shops = ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            // flag stays true unless the first-use check below sets it to false. It later decides
            // whether BuyDzOrderPrint is called.
            bool flag = true;
            // Share is compared to "true" ignoring case in each test below. Any other text,
            // including the "false" default, means the shop's own CaiNiao state is used.
            string share = ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
            // This runs only when no ChoiceShopid is stored and sharing is off. If there are no
            // shops for system ids 1 and 11 alike, printRecommand is shown and flag turns false.
            if (string.IsNullOrEmpty(shops) && share.ToLower() != "true")
            {
                if (ShopData.GetShopsBySys(new int[] { 1 }).Count <= 0 && ShopData.GetShopsBySys(new int[] { 11 }).Count <= 0)
                {
                    flag = false;
                    this.LogisticsSinglePrintView.printRecommand();
                }
            }
            #region 增加判断，当前网店是否开通菜鸟电子面单功能
            CaiNiaoEntity isOpenCaiNiao = new CaiNiaoEntity();
            if (share.ToLower() != "true")
            {
                // With sharing on, isOpenCaiNiao keeps its default values and the shared branch is
                // taken whatever IsOpen holds. Otherwise the state is checked for the collected
                // shops and for the courier company id of the first order only, so a mixed
                // selection is judged by that order.
                isOpenCaiNiao = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(shopList, _billOrderList[0].Logisticscompanyid);
            }
            #endregion
            #region 电子面单 调用菜鸟接口构造模板份数
            if (isOpenCaiNiao.IsOpen || share.ToLower() == "true")
            {
                // For SF, a missing month account or card number in the ShipTemplate settings
                // starts AddDzmdInfoPresenter before any waybills are requested.
                if (isSF)
                {
                    string months = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string cards = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                    if (string.IsNullOrEmpty(months) || string.IsNullOrEmpty(cards))
                    {
                        this.AddDzmdInfoPresenter.Start();
                    }
                }

                #region 一单通电子面单获取
                // Both the shared path and the own-shop path receive the converted batches. The
                // merge below copies waybill fields out of those Bill_orders, so whatever these
                // calls write onto them is what reaches the orders.
                if (share.ToLower() == "true")
                {
                    CNWaybillCodeGetPresenter.CNWaybillPrint(billOrderList, isCaiNiaoPrint, sysId, false, null);
                }
                else
                {
                    OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(billOrderList, isOpenCaiNiao.SearchList, isNotCaiNiaoPrint, isOpenCaiNiao.Branch,
                                                                            isOpenCaiNiao.shopID, isOpenCaiNiao.IsFenxiao, isCaiNiaoPrint, sysId,
                                                                            isOpenCaiNiao.SendAddress, isOpenCaiNiao.dicSearchList
                                                                           , isOpenCaiNiao.dicBranchList);
                }
                #endregion

                // err comes from saving the courier companies. When it is set, the waybills
                // already requested are neither merged nor printed, and only the message is shown.
                if (string.IsNullOrEmpty(err))
                {
                    #region 填打印任务的配置数据
                    // Follows the same timestamp-list rules as LogisticsPrinted, but the list is
                    // read from KSPrintTime and written to MLSPrintTime.
                    string times = ConfigData.GetUserConfig("AppConfig", "KSPrintTime", "KSPrintTime", "");
                    string[] split = times.Split(',');
                    if (split.Length <= 5 && (split.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length) < 200)
                    {
                        times += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        bool isFirst = true;
                        times = "";
                        foreach (string time in split)
                        {
                            if (isFirst)
                            {
                                isFirst = false;
                                continue;
                            }
                            times += time + ",";
                        }

                        times += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    times = times.Trim();
                    if (times.Length >= 200)
                    {
                        times = times.Substring(times.IndexOf(',')).Trim(',');
                    }
                    ConfigData.SetUserConfig("AppConfig", "MLSPrintTime", "MLSPrintTime", times);
                    #endregion
                    #region 合并物流信息

                    // Waybill results are copied back batch by batch. Keys are matched by equality
                    // and then orders by Ordercode. Each matched Bill_order takes the number,
                    // address, routing, branch, account, batch and ErrorMsg values of its
                    // converted copy. An order with no converted copy keeps its old values.
                    foreach (string key in shopLogisticNoList.Keys)
                    {
                        foreach (string caiNiaokey in billOrderList.Keys)
                        {
                            if (caiNiaokey == key)
                            {
                                IList<Bill_orders> CNOrderList = billOrderList[caiNiaokey];
                                IList<Bill_order> DZDOrderList = shopLogisticNoList[key];
                                foreach (Bill_orders CNorder in CNOrderList)
                                {
                                    foreach (Bill_order DZDorder in DZDOrderList)
                                    {
                                        if (DZDorder.Ordercode == CNorder.Ordercode)
                                        {
                                            DZDorder.Logisticsno = CNorder.Logisticsno;
                                            DZDorder.ShortAddress = CNorder.ShortAddress;
                                            DZDorder.SellShopName = CNorder.SellShopName;
                                            DZDorder.HTKYDestAddress = CNorder.HTKYDestAddress;
                                            DZDorder.STODesteAddress = CNorder.STODesteAddress;
                                            DZDorder.PackageCenterCode = CNorder.PackageCenterCode;
                                            DZDorder.PackageCenterName = CNorder.PackageCenterName;
                                            DZDorder.IsPackage = CNorder.IsPackage;
                                            DZDorder.ShippingBranchName = CNorder.ShippingBranchName;
                                            DZDorder.ShippingBranchCode = CNorder.ShippingBranchCode;
                                            DZDorder.CN_ShopID = CNorder.CN_ShopID;
                                            DZDorder.CN_IsJoin = CNorder.CN_IsJoin;
                                            DZDorder.CN_IsFenxiao = CNorder.CN_IsFenxiao;

                                            DZDorder.PrintedShopId = CNorder.PrintedShopId;
                                            DZDorder.MonthAccount = CNorder.MonthAccount;
                                            DZDorder.CardNumber = CNorder.CardNumber;
                                            DZDorder.PrintBatchTime = CNorder.PrintBatchTime;
                                            DZDorder.PrintPageIndex = CNorder.PrintPageIndex;
                                            DZDorder.RouteCode = CNorder.RouteCode;
                                            DZDorder.ErrorMsg = CNorder.ErrorMsg;
                                        }
                                    }
                                }
                                // Keys are unique in a dictionary, so the first matching key ends
                                // the search.
                                break;
                            }
                        }
                    }

                    #endregion
                    
                    #region 判断是否出错
                    
                    {
                        // Failed orders are those with a non-empty ErrorMsg after the merge. Their
                        // messages are joined, each followed by a full-width semicolon.
                        string errorMsg = string.Empty;
                        foreach (string dzdkey in shopLogisticNoList.Keys)
                        {
                            IList<Bill_order> DZDOrderList = shopLogisticNoList[dzdkey];
                            if (DZDOrderList.Count > 0)
                            {
                                foreach (Bill_order DZDorder in DZDOrderList)
                                {
                                    if (!string.IsNullOrEmpty(DZDorder.ErrorMsg))
                                    {
                                        errorMsg += DZDorder.ErrorMsg + "；";
                                        //因需求要求，打印出错，修改之前记录的物流的记录为空
                                        if (string.IsNullOrEmpty(DZDorder.Logisticsno))
                                        {
                                            DZDorder.Logisticscompany = "";
                                            DZDorder.Logisticscompanyid = 0;
                                            this._orderListService.SaveOrderDetail(DZDorder);
                                        }
                                        else
                                        {
                                            // When there is a waybill number, PPCod is read as
                                            // four fields separated by ';': company, company id,
                                            // template name and template id. For example,
                                            // "A;12;B;34" restores company "A", id 12, template
                                            // name "B" and template id 34. Any other shape leaves
                                            // the fields as they are, and the order is saved
                                            // either way.
                                            if (!string.IsNullOrEmpty(DZDorder.PPCod))
                                            {
                                                if (DZDorder.PPCod.Contains(";"))
                                                {
                                                    string[] ppcod = DZDorder.PPCod.Split(';');
                                                    if (ppcod.Length == 4)
                                                    {
                                                        DZDorder.Logisticscompany = ppcod[0];
                                                        DZDorder.Logisticscompanyid = DataConvert.ToInt(ppcod[1]);
                                                        DZDorder.Logisticsprinttmpname = ppcod[2];
                                                        DZDorder.Logisticsprinttmpid = DataConvert.ToInt(ppcod[3]);
                                                    }
                                                }
                                            }
                                            this._orderListService.SaveOrderDetail(DZDorder);
                                        }
                                    }
                                }
                            }
                        }
                        //提醒报错的记录
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            errorMsg = errorMsg.Trim(',');
                            // The joined messages follow the heading on a new line and are shown
                            // modally through ShowLogisticsNoRecordView before any printing
                            // starts.
                            string showMsg = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + errorMsg;
                            this.ShowLogisticsNoRecordView.Start(showMsg);
                            this.ShowLogisticsNoRecordView.ShowDialog();
                        }
                        string shipRequest = string.Empty;//这步会发送
                        // Single print either goes to the preview (grid first, then
                        // LogisticsPrintedView) or goes straight to LogisticsPrinted. Both calls
                        // get the CaiNiao flag and the converted batches and may return text
                        // through shipRequest.
                        if (isSingle)
                        {
                            if (isView)
                            {
                                //加载数据到预览中，只有单张打印可用
                                if (isLogisticsAndDelivery)
                                {
                                    this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(shopLogisticNoList);
                                }
                                else
                                {
                                    this.LogisticsSinglePrintView.RefDataGrid(shopLogisticNoList);
                                }

                                this._ordersPrintLogisticsSingleService.LogisticsPrintedView(shopLogisticNoList,
                                                            this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrderList, ref shipRequest);
                            }
                            else
                            {
                                this._ordersPrintLogisticsSingleService.LogisticsPrinted(shopLogisticNoList,
                                                            this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrderList, ref shipRequest);
                            }
                            if (!string.IsNullOrEmpty(shipRequest))
                            {
                                // A result that contains 订单编号 is shown in the record dialog; any
                                // other text is shown as a plain message on the single-print view.
                                if (shipRequest.Contains("订单编号"))
                                {
                                    this.ShowLogisticsNoRecordView.Start(shipRequest);
                                    this.ShowLogisticsNoRecordView.ShowDialog();
                                }
                                else
                                {
                                    this.LogisticsSinglePrintView.ShowMsg(shipRequest);
                                }
                            }
                        }
                        else
                        {
                            // For batch printing, preview fills LogisticsPrintSetView, while
                            // printing closes that view and loads the batches into
                            // LogisticsPluralityPrintView.
                            if (isView)
                            {
                                //加载数据到预览中，只有单张打印可用
                                this.LogisticsPrintSetView.RefDataGrid(shopLogisticNoList);
                            }
                            else
                            {
                                this.LogisticsPrintSetView.Close();

                                this.LogisticsPluralityPrintView.RefDataGrid(shopLogisticNoList);
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    this._logisticsSinglePrintView.ShowMsg(err);
                }
                // In this branch the printed count is uploaded whether or not err was set.
                UploadPrintedNums(_billOrderList.Count, true);
            }
            else
            {
                // Without CaiNiao and without sharing, every order, not only the failed ones, has
                // its company cleared or restored from PPCod by the same rules as above and is
                // then saved.
                foreach (string key in shopLogisticNoList.Keys)
                {
                    IList<Bill_order> DZDOrderList = shopLogisticNoList[key];
                    foreach (Bill_order DZDorder in DZDOrderList)
                    {
                        if (string.IsNullOrEmpty(DZDorder.Logisticsno))
                        {
                            DZDorder.Logisticscompany = "";
                            DZDorder.Logisticscompanyid = 0;
                            this._orderListService.SaveOrderDetail(DZDorder);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(DZDorder.PPCod))
                            {
                                if (DZDorder.PPCod.Contains(";"))
                                {
                                    string[] ppcod = DZDorder.PPCod.Split(';');
                                    if (ppcod.Length == 4)
                                    {
                                        DZDorder.Logisticscompany = ppcod[0];
                                        DZDorder.Logisticscompanyid = DataConvert.ToInt(ppcod[1]);
                                        DZDorder.Logisticsprinttmpname = ppcod[2];
                                        DZDorder.Logisticsprinttmpid = DataConvert.ToInt(ppcod[3]);
                                    }
                                }
                            }
                            this._orderListService.SaveOrderDetail(DZDorder);
                        }
                    }
                }
                // IsRecommand decides whether the numbers already assigned are printed. Otherwise
                // BuyDzOrderPrint is called when flag is still true.
                if (isOpenCaiNiao.IsRecommand)//如果是菜鸟分配的单号
                {
                    bool isBlank = false;
                    // The scan stops at the first order with no number and passes the company of
                    // the first order in that batch to QuantityTips. A single blank number blocks
                    // printing of all batches.
                    foreach (string key in shopLogisticNoList.Keys)
                    {
                        IList<Bill_order> _logisticsOrderList = shopLogisticNoList[key];
                        if (_logisticsOrderList.Count > 0)
                        {
                            foreach (Bill_order item in _logisticsOrderList)
                            {
                                if (string.IsNullOrEmpty(item.Logisticsno))
                                {
                                    isBlank = true;
                                    LogisticsSinglePrintView.QuantityTips(_logisticsOrderList[0].Logisticscompany);
                                    break;
                                }
                            }
                        }
                        if (isBlank)
                        {
                            break;
                        }
                    }
                    // Printing also needs at least one batch.
                    if (!isBlank && shopLogisticNoList.Count > 0)
                    {
                        string shipRequest = string.Empty;//这步会发送
                        if (isSingle)
                        {
                            if (isView)
                            {

                                //加载数据到预览中，只有单张打印可用
                                if (isLogisticsAndDelivery)
                                {
                                    this.DeliveryAndLogisticsSinglePrintView.RefDataGrid(shopLogisticNoList);
                                }
                                else
                                {
                                    this.LogisticsSinglePrintView.RefDataGrid(shopLogisticNoList);
                                }
                                this._ordersPrintLogisticsSingleService.LogisticsPrintedView(shopLogisticNoList,
                                                                this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrderList, ref shipRequest);
                            }
                            else
                            {
                                this._ordersPrintLogisticsSingleService.LogisticsPrinted(shopLogisticNoList,
                                                                this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, billOrderList, ref shipRequest);
                            }
                            // Unlike the CaiNiao branch, any result text ends the method right
                            // after it is shown.
                            if (!string.IsNullOrEmpty(shipRequest))
                            {
                                if (shipRequest.Contains("订单编号"))
                                {
                                    this.ShowLogisticsNoRecordView.Start(shipRequest);
                                    this.ShowLogisticsNoRecordView.ShowDialog();
                                    return;
                                }
                                this.LogisticsSinglePrintView.ShowMsg(shipRequest);
                                return;
                            }
                            
                        }
                        else
                        {
                            if (isView)
                            {
                                //加载数据到预览中，只有单张打印可用
                                this.LogisticsPrintSetView.RefDataGrid(shopLogisticNoList);
                            }
                            else
                            {
                                this.LogisticsPrintSetView.Close();

                                this.LogisticsPluralityPrintView.RefDataGrid(shopLogisticNoList);
                            }
                        }
                    }
                }
                else
                {
                    // flag is false only when the first-use check showed printRecommand.
                    if (flag)
                    {
                        AddDzmdInfoPresenter.BuyDzOrderPrint();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 转化字典,key
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Bill_orders, string> dic)
        {
            // Each key is converted with GetConvertOrder. The indexer assignment keeps the last
            // value for a repeated key instead of throwing.
            Dictionary<Bill_order, string> result = new Dictionary<Bill_order, string>();
            foreach (Bill_orders order in dic.Keys)
            {
                result[GetConvertOrder(order)] = dic[order];
            }
            return result;
        }

        private Dictionary<Bill_order, LogisticsPartner> ConvertDic(Dictionary<Bill_order, string> reasonDic,
                                                           Dictionary<Bill_orders, LogisticsPartner> dic)
        {
            // Rekeys by Ordercode onto the Bill_order objects already used as keys of reasonDic,
            // so the dictionaries passed to ProvincesOrderListView share those key objects.
            // Entries whose Ordercode is not in reasonDic are dropped: if dic holds A and B and
            // reasonDic holds only A, the result holds A alone.
            Dictionary<Bill_order, LogisticsPartner> result = new Dictionary<Bill_order, LogisticsPartner>();
            foreach (Bill_orders order in dic.Keys)
            {
                foreach (Bill_order bill in reasonDic.Keys)
                {
                    if (order.Ordercode == bill.Ordercode)
                    {
                        result[bill] = dic[order];
                        break;
                    }
                }
            }
            return result;
        }

        private Dictionary<Bill_order, bool> ConvertDic(Dictionary<Bill_order, string> reasonDic,
                                                          Dictionary<Bill_orders, bool> dic)
        {
            // Uses the same Ordercode matching as the LogisticsPartner overload, applied to the
            // courier or origin flags. The first reasonDic key with a matching Ordercode wins.
            Dictionary<Bill_order, bool> result = new Dictionary<Bill_order, bool>();
            foreach (Bill_orders order in dic.Keys)
            {
                foreach (Bill_order bill in reasonDic.Keys)
                {
                    if (order.Ordercode == bill.Ordercode)
                    {
                        result[bill] = dic[order];
                        break;
                    }
                }
            }
            return result;
        }
    }
}
