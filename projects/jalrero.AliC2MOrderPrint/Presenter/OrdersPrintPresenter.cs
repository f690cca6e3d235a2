/*
 * Presenter logic that prints shipping labels for a batch of orders, in a plain path
 * (LogisticsPrinted) and an electronic-waybill path (LogisticsPrintedDzmd). Both first pass the
 * orders through the seller-service step. If the AliC2MCheckProvince setting is on, both then run
 * a reachability check and may show ProvincesOrderListView so the user can print all, print only
 * reachable orders, or cancel. Orders are grouped per label template, sent to the printing
 * service, and the print-time history kept in user config is updated. The ConvertDic overloads
 * rekey the reachability results from the shared Bill_orders entity to this project's Bill_order,
 * so the dialog can work on local orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.View;
using DevExpress.XtraEditors;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.AliC2MOrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Domain;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Bill_orders = Jalrero.OrderCommon.Common.DbEntity.Bill_orders;
    

namespace jalrero.AliC2MOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 菜鸟面单打印

        /// <summary>
        /// Rekeys the address dictionary by converting every key with GetConvertOrder and copying
        /// its value unchanged. The result's keys are the converted objects that the two other
        /// overloads match against, so it must be built first. If two keys convert to equal
        /// Bill_order values, the later one overwrites the earlier one.
        /// </summary>
        private Dictionary<Bill_order, string> ConvertDic(Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string> dic)
        {
            Dictionary<Bill_order, string> dic2 = new Dictionary<Bill_order, string>();
            // An empty input gives an empty dictionary, and the dialog then has no rows.
            foreach (Jalrero.OrderCommon.Common.DbEntity.Bill_orders item in dic.Keys)
            {
                dic2[GetConvertOrder(item)] = dic[item];
            }
            return dic2;
        }
        /// <summary>
        /// Matches each shared-entity key to an already converted key by Ordercode rather than by
        /// reference, so that all three dictionaries handed to the dialog share the same key
        /// objects. Keys with no Ordercode match in reasonDic are dropped. The nested scan costs
        /// entries × reasonDic entries comparisons.
        /// </summary>
        private Dictionary<Bill_order, LogisticsPartner> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner> dic)
        {
            Dictionary<Bill_order, LogisticsPartner> dic2 = new Dictionary<Bill_order, LogisticsPartner>();
            foreach (Jalrero.OrderCommon.Common.DbEntity.Bill_orders item in dic.Keys)
            {
                foreach (Bill_order item2 in reasonDic.Keys)
                {
                    // Only the first converted order with the same Ordercode receives the value;
                    // the break stops the scan so that later duplicates are not also assigned.
                    if (item.Ordercode == item2.Ordercode)
                    {
                        dic2[item2] = dic[item];
                        break;
                    }
                }
            }
            return dic2;
        }
        /// <summary>
        /// Same Ordercode matching as the LogisticsPartner overload, applied to the per-order bool
        /// flags. Unmatched keys are dropped, and the first match wins.
        /// </summary>
        private Dictionary<Bill_order, bool> ConvertDic(Dictionary<Bill_order, string> reasonDic, Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool> dic)
        {
            Dictionary<Bill_order, bool> dic2 = new Dictionary<Bill_order, bool>();
            foreach (Jalrero.OrderCommon.Common.DbEntity.Bill_orders item in dic.Keys)
            {
                foreach (Bill_order item2 in reasonDic.Keys)
                {
                    if (item.Ordercode == item2.Ordercode)
                    {
                        dic2[item2] = dic[item];
                        break;
                    }
                }
            }
            return dic2;
        }
        /// <summary>
        /// 打印面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void LogisticsPrinted(IList<Bill_order> _billOrderList
                                     , bool isUnite
                                    )
        {
            //是否选择了阿里销售服务
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);

            //判断是否智能匹配到达地
            if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "AliC2MCheckProvince", "AliC2MCheckProvince", "true")))
            {
                //智能匹配到达地
                object[] objs = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                
                //读取返回结果
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string> smartDicStandardAddress = objs[0] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string>;
                // The reachability result is a positional object array: 0 is the standard-address
                // texts, 1 the partner per order, 2 the bool flags, 3 an order list and 4 a count.
                // Each cast with as yields null if the producer returns a different type.
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner> receiveProvince = objs[1] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner>;
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool> appoint = objs[2] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool>;
                IList<Bill_order> newList = objs[3] as IList<Bill_order>;
                // A count of zero skips the dialog entirely, and the batch continues unchanged.
                int count = DataConvert.ToInt(objs[4]);
                // The address dictionary is converted first because its keys become the lookup set
                // for the two following conversions.
                Dictionary<Bill_order, string> newDicStandardAddress = ConvertDic(smartDicStandardAddress);
                Dictionary<Bill_order, LogisticsPartner> newReceiveProvince = ConvertDic(newDicStandardAddress, receiveProvince);
                Dictionary<Bill_order, bool> newAppoint = ConvertDic(newDicStandardAddress, appoint);
                if (count > 0)
                {
                    // Shows the dialog modally. Its outcome is read back from the static
                    // ReturnValue and ReturnDic properties, so these must be read right after
                    // showView returns.
                    ProvincesOrderListView.showView(newAppoint, newReceiveProvince, newDicStandardAddress, true);
                    string returnVal = ProvincesOrderListView.ReturnValue;
                    // "PRINTALL" keeps every order, "PRINTRIGHT" removes the orders the dialog
                    // flagged false, and any other value ends the whole print without printing.
                    if (returnVal == "PRINTALL")
                    {

                    }
                    else if (returnVal == "PRINTRIGHT")
                    {
                        // ReturnDic maps orders to a printable flag; orders are matched to the
                        // batch by Id, not by reference.
                        Dictionary<Bill_order, bool> dic = ProvincesOrderListView.ReturnDic;
                        //删除不能打印的订单
                        foreach (Bill_order orderKey in dic.Keys)
                        {
                            foreach (Bill_order item in _billOrderList)
                            {
                                // The inner loop breaks right after a possible Remove, so the list
                                // is never enumerated further after it changes. For example, if
                                // order Id 7 is flagged false, only the first batch entry with Id
                                // 7 is removed.
                                if (item.Id == orderKey.Id)
                                {
                                    if (!dic[orderKey])
                                    {
                                        //如果不能打印，则删除掉
                                        _billOrderList.Remove(item);
                                    }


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
                //判断是否还有打印订单
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    // Reached when every order was filtered out, or when SaveOrder returned an
                    // empty or null list. The user is told to pick another label template or
                    // change its reachable regions, and nothing is printed.
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = newList;
                    return;
                }
            }

            // Reloads each order by Id from the order service and keeps the ones whose
            // Islogisticsprinted flag is 0.
            IList<Bill_order> li = new List<Bill_order>();
            foreach (Bill_order item in _billOrderList)
            {
                Bill_order oo = _orderListService.GetOrder(item.Id);
                if (oo.Islogisticsprinted == 0)
                {
                    li.Add(oo);
                }
            }

            Dictionary<string, IList<Bill_order>> d = new Dictionary<string, IList<Bill_order>>();
            string statusMessage = string.Empty;

            // Groups the orders by a string key and creates their waybill numbers. An empty
            // statusMessage means success and is the only case in which printing proceeds.
            d = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(_billOrderList, isUnite, true, out statusMessage);
            // The decrypt scene is chosen from the shipping company name of the current label
            // template. The batch is then replaced with decrypted copies for that scene.
            string scene = GetDecryptScene(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyname);
            _billOrderList = GetOrderListDecryptData(_billOrderList,scene);

            foreach (string key in d.Keys)
            {
                foreach (Bill_order item2 in d[key])
                {

                }
            }
            // Print-time history: the user config value ALiPrintTime is a comma-separated list of
            // timestamps formatted as yyyy-MM-dd HH:mm:ss (19 characters).
            if (string.IsNullOrEmpty(statusMessage))
            {
                //打印时间的防止问题受限代码====begin
                string printTimes = ConfigData.GetUserConfig("AppConfig", "ALiPrintTime", "ALiPrintTime", "");
                string[] prints = printTimes.Split(',');
                // Because prints.Length counts entries and not characters, the second test only
                // triggers at 181 or more entries, so in practice the entry count decides. With
                // five or fewer entries the new stamp is appended; with six or more the first
                // entry is dropped. For example, "a,b,c" becomes "a,b,c,<now>".
                if (!(prints.Length > 5 || prints.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200))
                {
                    printTimes += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    // The flag t skips only the first element, so "a,b,c,d,e,f" becomes
                    // "b,c,d,e,f," and then gets the new stamp appended.
                    bool t = true;
                    printTimes = "";
                    foreach (string item in prints)
                    {
                        if (t)
                        {
                            t = false;
                            continue;
                        }
                        printTimes += item + ",";
                    }
                    printTimes += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                printTimes = printTimes.Trim();
                // Length guard: if the value still reaches 200 characters, everything up to the
                // first comma is cut off and leading or trailing commas are trimmed. This drops
                // one more entry.
                if (printTimes.Length >= 200)
                {
                    printTimes = printTimes.Substring(printTimes.IndexOf(',')).Trim(',');
                }
                ConfigData.SetUserConfig("AppConfig", "ALiPrintTime", "ALiPrintTime", printTimes);
                string dddd = string.Empty;
                // Prints the grouped orders with the current label template; false and null mean
                // no electronic-waybill print and no converted order map. The returned message in
                // dddd is not examined here.
                _ordersPrintLogisticsSingleService.LogisticsPrinted(
                        d
                         , ShipTmpAndLogisticNoPresenter.ShipTemplate, false, null
                     , ref dddd);
            }
            else
            {
                // On failure, the status message from waybill creation is shown and nothing is
                // printed, but the upload of print counts below still runs.
                _logisticsSinglePrintView.ShowMsg(statusMessage);
            }

            //上传阿里打印的数量
            UploadPrintedNums(_billOrderList.Count, true);

            
        }
        /// <summary>
        /// 打印面单(电子面单专用)
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList
                                    , bool isUnite
                                    , bool isSF
                                    , bool isCaiNiaoPrint
                                    , bool isView
                                    , bool isSingle
                                    , bool isLogisticsAndDelivery
                                    , int sysId
                                    )
        {
            // Saves the isCaiNiaoPrint choice as the text "true" or "false" under
            // CaiNiaoPrintRecord/IsCaiNiaoPrint before any other step, so the setting is written
            // even if the print is later cancelled.
            string isCaiNiaoPrintStr = string.Empty;
            if (isCaiNiaoPrint)
            {
                isCaiNiaoPrintStr = "true";
            }
            else
            {
                isCaiNiaoPrintStr = "false";
            }
            Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", isCaiNiaoPrintStr);

            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);

            //判断是否智能匹配到达地
            if (DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "AliC2MCheckProvince", "AliC2MCheckProvince", "true")))
            {
                //智能匹配到达地
                object[] objs = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(_billOrderList), ShipTmpAndLogisticNoPresenter.ShipTemplate);
                
                //读取返回结果
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string> smartDicStandardAddressRaw = objs[0] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, string>;
                // Same positional result array as in LogisticsPrinted: address texts, partners,
                // flags, order list and count at positions 0 to 4.
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner> receiveProvinceRaw = objs[1] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, LogisticsPartner>;
                Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool> appointRaw = objs[2] as Dictionary<Jalrero.OrderCommon.Common.DbEntity.Bill_orders, bool>;
                // The address dictionary is converted first because its Bill_order keys are the
                // lookup set for the partner and flag conversions.
                Dictionary<Bill_order, string> smartDicStandardAddress = ConvertDic(smartDicStandardAddressRaw);
                Dictionary<Bill_order, LogisticsPartner> receiveProvince = ConvertDic(smartDicStandardAddress, receiveProvinceRaw);
                Dictionary<Bill_order, bool> appoint = ConvertDic(smartDicStandardAddress, appointRaw);
                IList<Bill_order> newList = objs[3] as IList<Bill_order>;
                // Same dialog contract as in LogisticsPrinted: no dialog when the count is zero,
                // PRINTALL keeps the batch, PRINTRIGHT removes the orders flagged false, and
                // anything else cancels.
                if (DataConvert.ToInt(objs[4]) > 0)
                {
                    ProvincesOrderListView.showView(
                                                       appoint
                                                       , receiveProvince
                                                       , smartDicStandardAddress
                                                       , true);
                    string returnVal = ProvincesOrderListView.ReturnValue;
                    if (returnVal == "PRINTALL")
                    {

                    }
                    else if (returnVal == "PRINTRIGHT")
                    {
                        Dictionary<Bill_order, bool> dic = ProvincesOrderListView.ReturnDic;
                        //删除不能打印的订单
                        foreach (Bill_order orderKey in dic.Keys)
                        {
                            foreach (Bill_order item in _billOrderList)
                            {
                                // Matches by Id and stops at the first hit, so a Remove never
                                // happens in the middle of an ongoing enumeration.
                                if (item.Id == orderKey.Id)
                                {
                                    if (!dic[orderKey])
                                    {
                                        //如果不能打印，则删除掉
                                        _billOrderList.Remove(item);
                                    }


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
                //判断是否还有打印订单
                if (_billOrderList == null || _billOrderList.Count == 0)
                {
                    // No orders are left to print, so the method stops before any waybill numbers
                    // are requested.
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    _billOrderList = newList;
                    return;
                }
            }


            bool isNoPrint = false;
            // SaveLogisticCompany runs behind a progress bar with the orders, isUnite and true. It
            // returns an object array: position 0 is the orders grouped per string key, and
            // position 1 is a status message that is empty on success.
            object[] objs2 = ExcuteUseProgessBar.Excute("处理订单信息", new ExcuteDelegate(SaveLogisticCompany), new object[] { _billOrderList, isUnite, true }) as object[];
            Dictionary<string, IList<Bill_order>> d2 = objs2[0] as Dictionary<string, IList<Bill_order>>;
            string statusMessage = DataConvert.ToString(objs2[1]);

            // In preview mode only the first group produced by enumerating d2 is kept, so the
            // preview shows a single template's orders.
            if (isView)
            {
                Dictionary<string, IList<Bill_order>> dicFirst = new Dictionary<string, IList<Bill_order>>();
                {
                    foreach (string item in d2.Keys)
                    {
                        dicFirst.Add(item, d2[item]);
                        break;
                    }
                }
                d2 = dicFirst;
            }

            // Builds a parallel dictionary with the same keys, holding shared-entity copies of
            // each order for the electronic-waybill services. Groups with no orders are left out
            // of it.
            Dictionary<string, IList<Bill_orders>> dicdzmd = new Dictionary<string, IList<Bill_orders>>();
            List<int> shopList = new List<int>();
            foreach (string key in d2.Keys)
            {
                IList<Bill_orders> li = new List<Bill_orders>();
                IList<Bill_order> li1 = d2[key];
                foreach (Bill_order item in li1)
                {
                    Bill_orders dzmdOrder = GetConvertOrder(item);
                    li.Add(dzmdOrder);
                }
                if (li.Count > 0)
                {
                    dicdzmd.Add(key, li);
                }
                // Collects the distinct shop ids of all grouped orders; the matching shop records
                // are passed to CheckCaiNiaoState.
                foreach (Bill_order item in li1)
                {
                    if (!shopList.Contains(item.Shopid))
                    {
                        shopList.Add(item.Shopid);
                    }
                }
            }
            IList<Sys_shop> listShop = new List<Sys_shop>();
            foreach (int shopId in shopList)
            {
                Sys_shop shopone = ShopData.GetShopById(shopId);
                listShop.Add(shopone);

            }
            // With no chosen shop configured, the recommendation entry appears only when the user
            // has neither a Pinduoduo nor an Ixvonex shop; b_IsActiveObj then stops the later
            // purchase prompt.
            string u_shopId = ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            // b_IsActiveObj stays true unless both shop-type lookups below return no shops.
            bool b_IsActiveObj = true;
            if (string.IsNullOrEmpty(u_shopId))
            {
                int[] x2 = new int[1] { (int)_ShopTypeEnum.拼多多 };
                IList<Sys_shop> shopPdd = ShopData.GetShopsBySys(
                                   x2
                                   );
                if (shopPdd.Count <= 0)
                {
                    int[] x11 = new int[1] { (int)_ShopTypeEnum.阿里巴巴 };
                    IList<Sys_shop> shopAli = ShopData.GetShopsBySys(x11);
                    if (shopAli.Count <= 0)
                    {
                        b_IsActiveObj = false;
                        //阿里的直接提示推荐入口
                        LogisticsSinglePrintView.printRecommand();
                    }
                }
            }
            // Defaults to a fresh entity so that IsOpen and IsRecommand read its default values
            // when the share setting skips the state check.
            CaiNiaoEntity decnGetEntity = new CaiNiaoEntity();
            // The share setting is compared case-insensitively against "true", so any other value,
            // including a missing one, counts as off.
            string isFenxiaoOrder = ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
            if (isFenxiaoOrder.ToLower() != "true")
            {
                // Reads the first remaining order's Logisticscompanyid, so the batch must hold at
                // least one order when this check runs.
                decnGetEntity = OrderPrintByCaiNiaoPresenter.CheckCaiNiaoState(listShop, _billOrderList[0].Logisticscompanyid);
            }
            // When the service is open, or sharing is on, waybill numbers are fetched and printing
            // is finished inside this block, which always returns. The code after the block only
            // runs for the remaining case.
            if (decnGetEntity.IsOpen || isFenxiaoOrder.ToLower() == "true")
            {
                // For isSF, a missing MonthAccount or CardNumber in the ShipTemplate config starts
                // the dialog for entering electronic-waybill details before numbers are requested.
                if (isSF)
                {
                    string re_MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string re_CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                    if (string.IsNullOrEmpty(re_MonthAccount) || string.IsNullOrEmpty(re_CardNumber))
                    {
                        AddDzmdInfoPresenter.Start();
                    }
                }
                if (isFenxiaoOrder.ToLower() == "true")
                {
                    // With sharing on, the converted orders go to
                    // CNWaybillCodeGetPresenter.CNWaybillPrint with the print flag and sysId.
                    CNWaybillCodeGetPresenter.CNWaybillPrint(dicdzmd, isCaiNiaoPrint, sysId, false,null);
                }
                else
                {
                    // Otherwise the search lists, branch, shop id, sender address and branch maps
                    // found by the state check are passed on together with the converted orders.
                    // isNoPrint is always false here.
                    OrderPrintByCaiNiaoPresenter.GetInfoFromAPIDZMD(dicdzmd, decnGetEntity.SearchList, isNoPrint, decnGetEntity.Branch, decnGetEntity.shopID, decnGetEntity.IsFenxiao, isCaiNiaoPrint, sysId, decnGetEntity.SendAddress, decnGetEntity.dicSearchList, decnGetEntity.dicBranchList);
                }
                
                // The timestamp history is updated the same way as in LogisticsPrinted, but here
                // it only happens after the waybill request and only when SaveLogisticCompany
                // reported no error.
                if (string.IsNullOrEmpty(statusMessage))
                {
                    //打印时间的防止问题受限代码====begin
                    string printTimes = ConfigData.GetUserConfig("AppConfig", "ALiPrintTime", "ALiPrintTime", "");
                    string[] prints = printTimes.Split(',');
                    if (!(prints.Length > 5 || prints.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200))
                    {
                        printTimes += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        bool t = true;
                        printTimes = "";
                        foreach (string item in prints)
                        {
                            if (t)
                            {
                                t = false;
                                continue;
                            }
                            printTimes += item + ",";
                        }
                        printTimes += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    printTimes = printTimes.Trim();
                    if (printTimes.Length >= 200)
                    {
                        printTimes = printTimes.Substring(printTimes.IndexOf(',')).Trim(',');
                    }
                    ConfigData.SetUserConfig("AppConfig", "ALiPrintTime", "ALiPrintTime", printTimes);
                    #region 快递单顺序调整
                    // Copies the waybill results back from the shared-entity copies in dicdzmd
                    // onto the Bill_order objects in d2. Orders are matched by Ordercode within
                    // the group with the same key, so the print and grid code below sees waybill
                    // numbers, routing data and error texts.
                    foreach (string key in d2.Keys)
                    {
                        foreach (string keydzmd in dicdzmd.Keys)
                        {
                            // Only one dicdzmd key can equal the d2 key, so the scan breaks after
                            // handling it. Groups that were left out of dicdzmd because they were
                            // empty get no copy-back.
                            if (keydzmd == key)
                            {
                                IList<Bill_orders> dzmdList = dicdzmd[keydzmd];
                                IList<Bill_order> queryList = d2[key];
                                foreach (Bill_orders item2 in dzmdList)
                                {
                                    foreach (Bill_order item22 in queryList)
                                    {
                                        if (item22.Ordercode == item2.Ordercode)
                                        {
                                            item22.Logisticsno = item2.Logisticsno;
                                            item22.ShortAddress = item2.ShortAddress;
                                            item22.SellShopName = item2.SellShopName;
                                            item22.HTKYDestAddress = item2.HTKYDestAddress;
                                            item22.STODesteAddress = item2.STODesteAddress;
                                            item22.PackageCenterCode = item2.PackageCenterCode;
                                            item22.PackageCenterName = item2.PackageCenterName;
                                            item22.IsPackage = item2.IsPackage;
                                            item22.ShippingBranchName = item2.ShippingBranchName;
                                            item22.ShippingBranchCode = item2.ShippingBranchCode;
                                            item22.CN_ShopID = item2.CN_ShopID;
                                            item22.CN_IsJoin = item2.CN_IsJoin;
                                            item22.CN_IsFenxiao = item2.CN_IsFenxiao;
                                            item22.PrintedShopId = item2.PrintedShopId;
                                            item22.MonthAccount = item2.MonthAccount;
                                            item22.CardNumber = item2.CardNumber;
                                            item22.PrintBatchTime = item2.PrintBatchTime;
                                            item22.PrintPageIndex = item2.PrintPageIndex;
                                            item22.Buyernick = item2.Buyernick;
                                            item22.Buyermessage = item2.Buyermessage;
                                            item22.Orderremark = item2.Orderremark;
                                            item22.RouteCode = item2.RouteCode;
                                            item22.ErrorMsg = item2.ErrorMsg;
                                        }
                                    }
                                }
                                break;
                            }
                        }

                    }
                    #endregion
                    {
                        string mes = string.Empty;
                        foreach (string key in d2.Keys)
                        {
                            IList<Bill_order> je = d2[key];
                            if (je.Count > 0)
                            {
                                foreach (Bill_order item in je)
                                {
                                    // An order with an ErrorMsg is added to the message text that
                                    // is shown to the user.
                                    if (!string.IsNullOrEmpty(item.ErrorMsg))
                                    {
                                        mes += item.ErrorMsg + "；";
                                        // No waybill number: the company is cleared (empty name,
                                        // id 0) and saved, so the order is not left tied to a
                                        // company without a label.
                                        if (string.IsNullOrEmpty(item.Logisticsno))
                                        {
                                            item.Logisticscompany = "";
                                            item.Logisticscompanyid = 0;
                                            _orderListService.SaveOrderDetail(item);
                                        }
                                        else
                                        {
                                            // PPCod is used when it has exactly four
                                            // semicolon-separated parts, which restore company
                                            // name, company id, template name and template id. For
                                            // example, "X;12;T;3" sets company X, id 12, template
                                            // T, id 3. Any other shape leaves these fields as they
                                            // are before saving.
                                            if (!string.IsNullOrEmpty(item.PPCod) && item.PPCod.Contains(";"))
                                            {
                                                string[] xxtt = item.PPCod.Split(';');
                                                if (xxtt.Length == 4)
                                                {
                                                    item.Logisticscompany = xxtt[0];
                                                    item.Logisticscompanyid = DataConvert.ToInt(xxtt[1]);
                                                    item.Logisticsprinttmpname = xxtt[2];
                                                    item.Logisticsprinttmpid = DataConvert.ToInt(xxtt[3]);
                                                }
                                            }
                                            _orderListService.SaveOrderDetail(item);
                                        }
                                    }
                                    else
                                    {
                                        // A successful order gets a split record keyed by order
                                        // code, waybill number and print type "CN", with
                                        // IsSinglePrinted set to 1. It is inserted only if no such
                                        // record exists yet, so repeated prints do not add
                                        // duplicates.
                                        Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord recd = _orderListService.GetSplitRecord(item.Ordercode, item.Logisticsno, "CN");
                                        if (recd == null)
                                        {
                                            recd = new Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord();
                                            recd.OrderCode = item.Ordercode;
                                            recd.WaybillCode = item.Logisticsno;
                                            recd.PrintType = "CN";
                                            recd.IsSinglePrinted = 1;
                                            recd.CreateTime = DateTime.Now;

                                            _orderListService.InsertOrUpdate(recd);
                                        }
                                    }
                                }
                            }

                        }
                        if (!string.IsNullOrEmpty(mes))
                        {
                            mes = mes.Trim(',');
                            // All collected error messages are shown together in one modal record
                            // dialog, after every group has been processed.
                            string tips = "以下订单获取电子面单失败，请查看订单信息是否有误" + Environment.NewLine + mes;
                            ShowLogisticsNoRecordView.Start(tips);
                            ShowLogisticsNoRecordView.ShowDialog();
                        }
                        // isSingle chooses the single-print views and service calls; otherwise the
                        // multi-print views only get their grids refreshed.
                        if (isSingle)
                        {
                            string dddd = string.Empty;
                            // Preview refreshes the grid in the combined delivery-and-label view
                            // when isLogisticsAndDelivery is set, or in the label view otherwise,
                            // and then calls the preview print. Without preview the orders are
                            // printed directly.
                            if (isView)
                            {
                                if (isLogisticsAndDelivery)
                                {
                                    DeliveryAndLogisticsSinglePrintView.RefDataGrid(d2);
                                }
                                else
                                {
                                    LogisticsSinglePrintView.RefDataGrid(d2);
                                }
                                _ordersPrintLogisticsSingleService.LogisticsPrintedView(d2
                                          , ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicdzmd
                                         , ref dddd);
                            }
                            else
                            {
                                _ordersPrintLogisticsSingleService.LogisticsPrinted(d2
                                          , ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicdzmd
                                         , ref dddd);
                            }

                            // A message returned in dddd that contains the order-number label is
                            // shown in the record dialog, so a per-order list is readable; any
                            // other text goes to a simple message.
                            if (!string.IsNullOrEmpty(dddd))
                            {
                                if (dddd.Contains("订单编号"))
                                {
                                    ShowLogisticsNoRecordView.Start(dddd);
                                    ShowLogisticsNoRecordView.ShowDialog();
                                }
                                else
                                {
                                    LogisticsSinglePrintView.ShowMsg(dddd);
                                }

                            }
                        }
                        else
                        {
                            if (isView)
                            {
                                LogisticsPrintSetView.RefDataGrid(d2);
                            }
                            else
                            {
                                // For a multi-print run the settings view is closed before the
                                // multi-print grid is refreshed with the results.
                                LogisticsPrintSetView.Close();

                                LogisticsPluralityPrintView.RefDataGrid(d2);
                            }

                        }
                    }

                }
                else
                {
                    _logisticsSinglePrintView.ShowMsg(statusMessage);
                }
                //上传阿里打印的数量
                UploadPrintedNums(_billOrderList.Count, true);
                return;
            }
            // Reached only when the electronic-waybill service is not open and sharing is off.
            // Each order is saved the same way as failed orders above: the company is cleared when
            // there is no waybill number, or restored from a four-part PPCod otherwise.
            foreach (string key in d2.Keys)
            {
                foreach (Bill_order item in d2[key])
                {
                    if (string.IsNullOrEmpty(item.Logisticsno))
                    {
                        item.Logisticscompany = "";
                        item.Logisticscompanyid = 0;
                        _orderListService.SaveOrderDetail(item);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(item.PPCod) && item.PPCod.Contains(";"))
                        {
                            string[] xxtt = item.PPCod.Split(';');
                            if (xxtt.Length == 4)
                            {
                                item.Logisticscompany = xxtt[0];
                                item.Logisticscompanyid = DataConvert.ToInt( xxtt[1]);
                                item.Logisticsprinttmpname=xxtt[2];
                                item.Logisticsprinttmpid = DataConvert.ToInt(xxtt[3]);
                            }
                        }
                        _orderListService.SaveOrderDetail(item);
                    }
                }
            }
            // When the state check flags IsRecommand, printing only goes ahead if every order in
            // every group has a waybill number.
            if (decnGetEntity.IsRecommand)
            {
                bool nodz=false;
                foreach (string key in d2.Keys)
                {
                    string mes = string.Empty;
                    IList<Bill_order> je = d2[key];
                    if (je.Count > 0)
                    {
                        //检测未发布成功的，弹出配额提示信息
                        foreach (Bill_order item in je)
                        {
                            // The first order without a waybill number triggers a quota tip for
                            // that group's first order's company. nodz then stops both loops, and
                            // nothing is printed.
                            if (string.IsNullOrEmpty(item.Logisticsno))
                            {
                                nodz = true;
                                LogisticsSinglePrintView.QuantityTips(je[0].Logisticscompany);
                                break;
                            }
                        }
                        
                    }
                    if(nodz)
                    break;
                }
                

                // Each print path here ends with an explicit return. Single print shows dddd like
                // the open-service path; multi-print refreshes the settings or multi-print grid.
                if (!nodz && d2.Count > 0)
                {
                    string mes = string.Empty;
                    if (isSingle)
                    {
                        string dddd = string.Empty;
                        if (isView)
                        {
                            if (isLogisticsAndDelivery)
                            {
                                DeliveryAndLogisticsSinglePrintView.RefDataGrid(d2);
                            }
                            else
                            {
                                LogisticsSinglePrintView.RefDataGrid(d2);
                            }
                            _ordersPrintLogisticsSingleService.LogisticsPrintedView(d2
                                      , ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicdzmd
                                     , ref dddd);
                        }
                        else
                        {
                            _ordersPrintLogisticsSingleService.LogisticsPrinted(d2
                                      , ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, dicdzmd
                                     , ref dddd);
                        }

                        if (!string.IsNullOrEmpty(dddd))
                        {
                            if (dddd.Contains("订单编号"))
                            {
                                ShowLogisticsNoRecordView.Start(dddd);
                                ShowLogisticsNoRecordView.ShowDialog();
                                return;
                            }
                            else
                            {
                                LogisticsSinglePrintView.ShowMsg(dddd);
                                return;
                            }
                            
                        }
                    }
                    else
                    {
                        if (isView)
                        {
                            LogisticsPrintSetView.RefDataGrid(d2);
                            return;
                        }
                        else
                        {
                            LogisticsPrintSetView.Close();
                            LogisticsPluralityPrintView.RefDataGrid(d2);
                            return;
                        }

                    }

                    
                }
            }
            else if(b_IsActiveObj)
            {
                // Not recommended and not blocked by the shop check above, so the user is offered
                // the electronic-waybill purchase prompt instead of printing.
                AddDzmdInfoPresenter.BuyDzOrderPrint();
            }
        }
        #endregion
    }
}
