/*
 * Assigns waybill codes to orders, runs batch delivery and express-slip printing, switches between
 * single-printer and multi-printer print views, and runs a three-thread province check over an
 * order list. GetNewDzmdCodeLogic decrypts the orders and keeps one order per logistics number. It
 * then gets a new code for each kept order from one of three presenters, and the chosen one
 * depends on the print template name, a shared-config switch and the shop's Cainiao subscription.
 * After each successful code the order is updated and persisted through
 * ShipTmpAndLogisticNoPresenter. The printing methods first save orders through
 * _ChooseSalerPresenter and then pass the grouped orders to the print services. The change-view
 * methods read the current print settings to decide which view to rebuild.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.Common;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Top.Api.Response;
namespace jalrero.KSOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// Returns an empty string when every kept order got a code. Otherwise it returns the error
        /// texts, each followed by a full-width '；'. Orders that got a code are updated in place
        /// and appended to updatedOrderList, so the caller must pass an initialised list. Early
        /// returns for the no-subscription and zero-quantity cases end the call at that order.
        /// </summary>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Decryption runs before anything reads the logistics number or template name.
            // Reassigning the parameter affects only this method, because it is not passed by ref.
            _billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(_billOrderList);

            string orderCodeList = string.Empty;
            string result = string.Empty;

            IList<Bill_order> tmpBillOrderList = new List<Bill_order>();
            // Keeps only the first order for each Logisticsno value. An order is added when it
            // matches none of those already kept; for example, numbers A, B, A, C keep A, B and C.
            // Each kept order later stands for all orders that share its number.
            foreach (Bill_order order in _billOrderList)
            {
                bool isList = false;
                if (tmpBillOrderList.Count > 0)
                {
                    foreach (Bill_order billorder in tmpBillOrderList)
                    {
                        if (billorder.Logisticsno == order.Logisticsno)
                        {
                            isList = false;
                            break;
                        }

                        isList = true;
                    }
                }
                else
                {
                    isList = true;
                }

                if (isList)
                {
                    tmpBillOrderList.Add(order);
                }
            }

            // Each kept order takes one of two paths. Templates whose name contains '网点' go
            // through WdWaybillCodeGetPresenter; all others go through the Cainiao path below.
            foreach (Bill_order bill in tmpBillOrderList)
            {
                string wangDian = string.Empty;
                // Picks a label by keyword from the template name, testing keywords in a fixed
                // order. The test that yields the longer combined label comes before the test for
                // the plain keyword it contains, so a name holding both gets the combined label.
                // When no keyword matches, wangDian stays empty and is still passed on.
                if (bill.Logisticsprinttmpname.Contains("网点"))
                {
                    if (bill.Logisticsprinttmpname.Contains("圆通"))
                    {
                        wangDian = "圆通";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("中通"))
                    {
                        wangDian = "中通";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("申通"))
                    {
                        wangDian = "申通";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("韵达"))
                    {
                        wangDian = "韵达";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("安能"))
                    {
                        wangDian = "安能";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("供应链"))
                    {
                        wangDian = "百世供应链";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("百世"))
                    {
                        wangDian = "百世";
                    }

                    // Converts the local order into the shared Bill_orders type that the code
                    // presenters accept and return.
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders nBill = this.GetConvertOrder(bill);
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders fBill = WdWaybillCodeGetPresenter.GetNewDzmdCodeByWD(wangDian, nBill, SysHelper.CurrSysId);

                    // An empty ErrorMsg counts as success. GetBill then copies the returned code
                    // data onto the local order before it is persisted.
                    if (string.IsNullOrEmpty(fBill.ErrorMsg))
                    {
                        this.GetBill(bill, fBill, bill.PrintedShopId);
                        var wdBillList = new List<Bill_order>();
                        wdBillList.Add(bill);

                        // Persists one order at a time, so a later failure does not undo orders
                        // already updated.
                        this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(wdBillList);
                        updatedOrderList.Add(bill);
                    }
                    else
                    {
                        // A failed order is only reported. Processing continues with the next kept
                        // order.
                        result += fBill.ErrorMsg + "；";
                    }
                }
                else
                {
                    // Reset for every order so codes from the previous order do not carry over.
                    // The list joins the Ordercode of every stored order with the same logistics
                    // number, comma-separated with no trailing comma. For example, codes X1, X2
                    // and X3 give "X1,X2,X3".
                    orderCodeList = string.Empty;
                    IList<Bill_order> billorderList = _orderListService.GetOrderByLogisticNo(bill.Logisticsno);
                    if (billorderList != null && billorderList.Count > 0)
                    {
                        for (int i = 0; i < billorderList.Count; i++)
                        {
                            if (i == billorderList.Count - 1)
                            {
                                orderCodeList += billorderList[i].Ordercode;
                            }
                            else
                            {
                                orderCodeList += (billorderList[i].Ordercode + ",");
                            }
                        }
                    }

                    // A shared-config switch that defaults to "false". The comparison ignores
                    // case, so "True" also selects the shared path. The shared path skips the
                    // subscription and address checks below and uses CNWaybillCodeGetPresenter.
                    string cBillCord = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                    // isFlag records whether a branch account matched the sending address.
                    // isRemainder is passed to the Cainiao code request. isOrder stays true only
                    // while no account with a positive Quantity has been found.
                    bool isFlag = false;
                    bool isRemainder = false;
                    bool isOrder = true;
                    if (cBillCord.ToLower() != "true")
                    {
                        string sendGoodsAddress = string.Empty;
                        CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain accountDomain = null;
                        List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> subscriptionInfoDomainList = null;
                        // Looks up the subscription list for this order's logistics company and
                        // shop. Only the first entry of the returned list is used below.
                        subscriptionInfoDomainList = GetDzmdApiInfo.IsBuyService(bill.Logisticscompanyid, bill.PrintedShopId);
                        // The per-shop sending address is read from the config key built from the
                        // shop id plus "SaveSendGoodsAddress".
                        sendGoodsAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", bill.PrintedShopId + "SaveSendGoodsAddress", "");
                        if (string.IsNullOrEmpty(sendGoodsAddress))
                        {
                            // Falls back to a global value in the form "shopId_address". When the
                            // id part matches this order's shop, the address part is used and
                            // cached under the per-shop key so later calls find it directly. For
                            // example, "12_someAddress" with PrintedShopId 12 gives "someAddress".
                            string sendAddressValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                            if (!string.IsNullOrEmpty(sendAddressValue))
                            {
                                string[] sendAddressList = sendAddressValue.Split(new char[] { '_' });
                                if (sendAddressList.Length > 0)
                                {
                                    if (DataConvert.ToInt(sendAddressList[0]) == bill.PrintedShopId)
                                    {
                                        sendGoodsAddress = sendAddressList[1];
                                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", bill.PrintedShopId + "SaveSendGoodsAddress", sendGoodsAddress);
                                    }
                                }
                            }
                        }

                        // Requires at least one subscription with at least one branch account.
                        // Otherwise the else branch opens the purchase dialog and ends the call
                        // with "未订购".
                        if (subscriptionInfoDomainList != null && subscriptionInfoDomainList.Count > 0 && subscriptionInfoDomainList[0].BranchAccountCols != null && subscriptionInfoDomainList[0].BranchAccountCols.Count > 0)
                        {
                            // When CpType is 1, an account is chosen by address match alone and
                            // quantity is not checked. Other CpType values also require a positive
                            // Quantity.
                            if (subscriptionInfoDomainList[0].CpType == 1)
                            {
                                // The break only leaves the address loop, so the outer loop goes
                                // on and a later matching account overwrites accountDomain. The
                                // last matching account wins. An empty sending address leaves
                                // isFlag false and no account chosen.
                                foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain accDomain in subscriptionInfoDomainList[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(sendGoodsAddress))
                                    {
                                        IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> shippAddressList = accDomain.ShippAddressCols;
                                        if (shippAddressList.Count > 0)
                                        {
                                            foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain addtoDomain in shippAddressList)
                                            {
                                                // An account address matches when province, city,
                                                // district and detail joined together appear inside
                                                // the sending address. For example, parts "P", "C",
                                                // "D" and "X" match a sending address that contains
                                                // "PCDX".
                                                string addressValue = addtoDomain.Province + addtoDomain.City + addtoDomain.District + addtoDomain.Detail;
                                                if (sendGoodsAddress.Contains(addressValue))
                                                {
                                                    isFlag = true;
                                                    accountDomain = accDomain;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isFlag = false;
                                    }
                                }
                            }
                            else
                            {
                                // Scans for any account with a positive Quantity. If none has one,
                                // isOrder stays true.
                                foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain accDomain in subscriptionInfoDomainList[0].BranchAccountCols)
                                {
                                    if (accDomain.Quantity > 0)
                                    {
                                        isOrder = false;
                                        break;
                                    }
                                }

                                // When every account is at zero, the whole call ends with a
                                // message naming the logistics company. Kept orders after this one
                                // are not processed, and error text gathered so far is not
                                // returned.
                                if (isOrder == true)
                                {
                                    return bill.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                                }

                                // Marks this order for a remainder-aware request to
                                // OrderPrintByCaiNiaoPresenter. The value can still be cleared
                                // later only when CpType is 1, which this branch excludes.
                                isRemainder = true;
                                // Same address matching as above, but a matching account is taken
                                // only if its Quantity is positive. A match with zero quantity
                                // still sets isFlag, which leaves accountDomain null unless an
                                // earlier account was chosen.
                                foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain accDomain in subscriptionInfoDomainList[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(sendGoodsAddress))
                                    {
                                        IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> shippAddressList = accDomain.ShippAddressCols;
                                        if (shippAddressList.Count > 0)
                                        {
                                            foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain addtoDomain in shippAddressList)
                                            {
                                                string addressValue = addtoDomain.Province + addtoDomain.City + addtoDomain.District + addtoDomain.Detail;
                                                if (sendGoodsAddress.Contains(addressValue))
                                                {
                                                    isFlag = true;

                                                    if (accDomain.Quantity <= 0)
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        accountDomain = accDomain;
                                                    }

                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isFlag = false;
                                    }
                                }
                            }

                            // When no address matched, the code falls back to the first branch
                            // account. For CpType 1 it is taken unconditionally; for other types
                            // only when its Quantity is positive.
                            if (isFlag == false)
                            {
                                if (subscriptionInfoDomainList[0].CpType == 1)
                                {
                                    accountDomain = subscriptionInfoDomainList[0].BranchAccountCols[0];
                                }
                                else
                                {
                                    if (subscriptionInfoDomainList[0].BranchAccountCols[0].Quantity > 0)
                                    {
                                        accountDomain = subscriptionInfoDomainList[0].BranchAccountCols[0];
                                    }
                                }
                            }

                            // With an account chosen, its shipping addresses fill the Join* fields
                            // on the order, which later go into the converted order for the code
                            // request.
                            if (accountDomain != null)
                            {
                                IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> shippAddressList = accountDomain.ShippAddressCols;
                                // For CpType 1, an account with no shipping addresses only clears
                                // isRemainder and leaves the Join* fields unchanged.
                                if (subscriptionInfoDomainList[0].CpType == 1 && (shippAddressList == null || shippAddressList.Count <= 0))
                                {
                                    isRemainder = false;
                                }
                                else if (shippAddressList.Count > 0)
                                {
                                    // The loop has no break, so when several addresses match the
                                    // sending address, the last one is written. When none match,
                                    // isChange stays true and the first address is used.
                                    if (!string.IsNullOrEmpty(sendGoodsAddress))
                                    {
                                        bool isChange = true;
                                        foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain addtoDomain in shippAddressList)
                                        {
                                            string addressValue = addtoDomain.Province + addtoDomain.City + addtoDomain.District + addtoDomain.Detail;
                                            if (sendGoodsAddress.Contains(addressValue))
                                            {
                                                isChange = false;
                                                bill.JoinProvince = addtoDomain.Province;
                                                bill.JoinCity = addtoDomain.City;
                                                bill.JoinArea = addtoDomain.District;
                                                bill.JoinDetailAddress = addtoDomain.Detail;
                                            }
                                        }

                                        if (isChange)
                                        {
                                            bill.JoinProvince = shippAddressList[0].Province;
                                            bill.JoinCity = shippAddressList[0].City;
                                            bill.JoinArea = shippAddressList[0].District;
                                            bill.JoinDetailAddress = shippAddressList[0].Detail;
                                        }
                                    }
                                    else
                                    {
                                        bill.JoinProvince = shippAddressList[0].Province;
                                        bill.JoinCity = shippAddressList[0].City;
                                        bill.JoinArea = shippAddressList[0].District;
                                        bill.JoinDetailAddress = shippAddressList[0].Detail;
                                    }
                                }
                            }
                            else
                            {
                                // With no account chosen, the first account's first shipping
                                // address fills the Join* fields. The Count check repeats what the
                                // earlier condition already guaranteed.
                                if (subscriptionInfoDomainList[0].BranchAccountCols.Count > 0)
                                {
                                    IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> shippAddressList = subscriptionInfoDomainList[0].BranchAccountCols[0].ShippAddressCols;
                                    if (subscriptionInfoDomainList[0].CpType == 1 && (shippAddressList == null || shippAddressList.Count <= 0))
                                    {
                                        isRemainder = false;
                                    }
                                    else if (shippAddressList.Count > 0)
                                    {
                                        bill.JoinProvince = shippAddressList[0].Province;
                                        bill.JoinCity = shippAddressList[0].City;
                                        bill.JoinArea = shippAddressList[0].District;
                                        bill.JoinDetailAddress = shippAddressList[0].Detail;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no usable subscription, the purchase dialog opens and the call
                            // ends with "未订购". Any kept orders after this one are skipped.
                            this.AddDzmdInfoPresenter.BuyDzOrderPrint();
                            return "未订购";
                        }
                    }

                    // Converted after the Join* fields are set, so the chosen sender address goes
                    // into the request.
                    var nBill = this.GetConvertOrder(bill);
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders fBill = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                    // Uses the same config switch as above. The shared path passes no shop id and
                    // no remainder flag.
                    if (cBillCord.ToLower() == "true")
                    {
                        fBill = CNWaybillCodeGetPresenter.GetNewDzmdCode(nBill, orderCodeList, SysHelper.CurrSysId);
                    }
                    else
                    {
                        fBill = OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(nBill, orderCodeList, bill.PrintedShopId, isRemainder, SysHelper.CurrSysId);
                    }

                    // Success and failure are handled as on the '网点' path: errors are appended to
                    // the result, and successes are copied, persisted and added to
                    // updatedOrderList.
                    if (!string.IsNullOrEmpty(fBill.ErrorMsg))
                    {
                        result += fBill.ErrorMsg + "；";
                    }
                    else
                    {
                        this.GetBill(bill, fBill, bill.PrintedShopId);
                        var wdBillList = new List<Bill_order>();
                        wdBillList.Add(bill);

                        this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(wdBillList);
                        updatedOrderList.Add(bill);
                    }
                }
            }

            // Empty when no order failed.
            return result;
        }

        /// <summary>
        /// Saves the orders through the saler presenter and groups them by print number. It then
        /// prints delivery notes with the selected printer and invoice template. Passing true to
        /// SaveAndUniteOrder is the only difference from the grouping step in DeliveryPrintedView.
        /// </summary>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            IList<Bill_order> ordersList = new List<Bill_order>();
            // Reloads each order by Id and collects those whose Isdeliveryprinted is 0 into
            // ordersList.
            foreach (Bill_order order in billOrderList)
            {
                Bill_order newOrder = _orderListService.GetOrder(order.Id);
                if (newOrder.Isdeliveryprinted == 0)
                {
                    ordersList.Add(newOrder);
                }
            }

            // The saved list replaces the argument, so grouping and the printed count use what
            // SaveOrder returns.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);
            _ordersPrintDeliveryService.DeliveryPrinted(dicPrintNoAndOrderList, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            // Passes false for isLogistics, and UploadPrintedNums only uploads when that flag is
            // true.
            UploadPrintedNums(billOrderList.Count, false);
        }

        /// <summary>
        /// Prepares the delivery-note view rather than printing directly. First it caches a QR code
        /// URL for each shop whose Sysid is 1 and has none stored yet.
        /// </summary>
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            string url = string.Empty;
            string shopIds = string.Empty;
            // Builds a comma-separated shop id string. A later id is appended only when its text
            // does not already occur in the string.
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (i == 0)
                {
                    shopIds = billOrderList[i].Shopid.ToString();
                }
                else
                {
                    if (!shopIds.Contains(billOrderList[i].Shopid.ToString()))
                    {
                        shopIds += "," + billOrderList[i].Shopid.ToString();
                    }
                }
            }

            string[] shopIdsList = shopIds.Split(new char[] { ',' });
            for (int i = 0; i < shopIdsList.Length; i++)
            {
                string shopId = shopIdsList[i];
                // Each id is parsed with Convert.ToInt32 and the shop's Sysid is read from the
                // shop data.
                int sysId = ToolServer.ShopData.GetShopById(Convert.ToInt32(shopId)).Sysid;
                if (sysId == 1)
                {
                    string qrcodeUrl = ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", shopId, "");
                    // Only an empty cached value triggers GetQrcodeUrl. The URL is requested with
                    // the first order's Shopid and stored under the current shop id.
                    if (string.IsNullOrEmpty(qrcodeUrl))
                    {
                        url = GetQrcodeUrl(billOrderList[0].Shopid);
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "qrcodeurl", shopId, url);
                    }
                }
            }

            // Same save-and-group step as DeliveryPrinted, but with false as the second argument
            // and a call to the view-based delivery service.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);
            _ordersPrintDeliveryService.DeliveryPrintedView(dicPrintNoAndOrderList, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        public string GetQrcodeUrl(int shopid)
        {
            return string.Empty;
        }

        /// <summary>
        /// 批量打印快递单
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo"></param>
        public void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            string errorMsg = string.Empty;
            // Orders are saved first, and the returned nested map (printer name, then company id,
            // then orders) is what gets printed.
            printNameAndSinglePrintInfo = _ChooseSalerPresenter.SaveOrder(printNameAndSinglePrintInfo);
            // The print service reports problems through errorMsg and does not stop the loop
            // below.
            _ordersPrintLogisticsPluralityService.LogisticsPrinted(printNameAndSinglePrintInfo, ref errorMsg);
            // Every order in the map is reloaded by Id, marked with Islogisticsprinted = 1 and
            // saved, whether or not errorMsg is empty.
            foreach (string printNo in printNameAndSinglePrintInfo.Keys)
            {
                foreach (string companyId in printNameAndSinglePrintInfo[printNo].Keys)
                {
                    foreach (Bill_order bill in printNameAndSinglePrintInfo[printNo][companyId])
                    {
                        Bill_order billOrder = _orderListService.GetOrder(bill.Id);
                        billOrder.Islogisticsprinted = 1;
                        _orderListService.SaveOrder(billOrder);
                    }
                }
            }
            // An error text containing "订单编号" opens the logistics-number record dialog modally,
            // which blocks until it closes. Any other text goes to the print view's message
            // display.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                if (errorMsg.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(errorMsg);
                    ((Form)ShowLogisticsNoRecordView).ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(errorMsg);
                }
            }
        }

        /// <summary>
        /// 批量打印快递单-旧打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            string errorMsg = string.Empty;
            // Older print path with a flat print-number map. Unlike LogisticsPluralityPrinted, it
            // does not mark orders as logistics-printed here.
            dicPrintNoAndOrderList = _ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);
            _ordersPrintLogisticsPluralityService.LogisticsPrintedView(dicPrintNoAndOrderList, out errorMsg);
            // Errors are routed the same way as in LogisticsPluralityPrinted.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                if (errorMsg.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(errorMsg);
                    ((Form)ShowLogisticsNoRecordView).ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(errorMsg);
                }
            }
        }

        /// <summary>
        /// Opens the print settings first and then reads them back. The Usemultiprinter setting
        /// decides whether the plurality or the single express-slip view is shown. When no settings
        /// are found, nothing else happens.
        /// </summary>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            PrintSetPresenter.Start();

            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                // The other kind of view is only hidden and keeps its reference. The view about to
                // be started is hidden and its field cleared before the Start call.
                if (printSet.Usemultiprinter)
                {
                    if (_logisticsSinglePrintView != null)
                    {
                        ((Control)_logisticsSinglePrintView).Hide();
                    }

                    if (_logisticsPluralityPrintView != null)
                    {
                        ((Control)_logisticsPluralityPrintView).Hide();
                        _logisticsPluralityPrintView = null;
                    }

                    StartLogisticsPluralityView(billOrderList);
                }
                else
                {
                    if (_logisticsPluralityPrintView != null)
                    {
                        ((Control)_logisticsPluralityPrintView).Hide();
                    }

                    if (_logisticsSinglePrintView != null)
                    {
                        ((Control)_logisticsSinglePrintView).Hide();
                        _logisticsSinglePrintView = null;
                    }

                    StartLogisticsSingleView(billOrderList);
                }
            }
        }

        /// <summary>
        /// Same switching pattern as LogisticsChangeView, applied to the combined
        /// delivery-and-logistics views.
        /// </summary>
        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            PrintSetPresenter.Start();

            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                if (printSet.Usemultiprinter)
                {
                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        ((Control)_deliveryAndLogisticsSinglePrintView).Hide();
                    }

                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        ((Control)_deliveryAndLogisticsPluralityPrintView).Hide();
                        _deliveryAndLogisticsPluralityPrintView = null;
                    }

                    StartDeliveryAndLogisticsPluralityView(billOrderList);
                }
                else
                {
                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        ((Control)_deliveryAndLogisticsPluralityPrintView).Hide();
                    }

                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        ((Control)_deliveryAndLogisticsSinglePrintView).Hide();
                        _deliveryAndLogisticsSinglePrintView = null;
                    }

                    StartDeliveryAndLogisticsSingleView(billOrderList);
                }
            }
        }

        /// <summary>
        /// Uploads a count only when isLogistics is true. The count is sent in two arguments
        /// together with 0 and the current time, under the description "打印快递单数量".
        /// </summary>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            string description = string.Empty;
            if (isLogistics)
            {
                description = "打印快递单数量";
                ToolServer.RenrafenData.UploadFunDataNum("KSOrderPrint", description, nums, nums, 0, DateTime.Now);
            }
        }

        /// <summary>
        /// No resources are released here.
        /// </summary>
        public void Dispose() { }

        #region 单订单打印快递单
        /// <summary>
        /// 根据店铺ID获取店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }

        /// <summary>
        /// 获取系统图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }
        #endregion

        #region 物流单号生成器
        //自动分配物流单号
        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {
            // The initial empty dictionary is replaced by the result of AutoCreateLogisticNo.
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            string errorMsg = string.Empty;
            // Assigns logistics numbers by print number. errorMsg is filled by the presenter, and
            // an empty value means success.
            dicPrintNoAndOrderList = this.ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out errorMsg);
            foreach (string printNo in dicPrintNoAndOrderList.Keys)
            {
                foreach (Bill_order bill in dicPrintNoAndOrderList[printNo])
                {
                    // Reloads each order and copies only the six logistics and print fields onto
                    // it, so other stored fields stay as saved. Orders returned alongside an error
                    // are still saved.
                    Bill_order newOrder = _orderListService.GetOrder(bill.Id);
                    newOrder.Logisticsno = bill.Logisticsno;
                    newOrder.Logisticscompany = bill.Logisticscompany;
                    newOrder.Deliveryprintno = bill.Deliveryprintno;
                    newOrder.Logisticsprinter = bill.Logisticsprinter;
                    newOrder.Logisticsprinttmpname = bill.Logisticsprinttmpname;
                    newOrder.Logisticsprinttmpid = bill.Logisticsprinttmpid;
                    _orderListService.SaveOrder(newOrder);
                }
            }

            //生成成功关闭设置界面，刷新普通
            if (string.IsNullOrEmpty(errorMsg))
            {
                ((Form)LogisticsPrintSetView).Close();
                LogisticsPluralityPrintView.RefDataGrid(dicPrintNoAndOrderList);
            }
            // The caller receives the presenter's error text unchanged. On error the settings form
            // stays open and the grid is not refreshed.
            return errorMsg;
        }

        //自动分配物流单号
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = new Dictionary<string, IList<Bill_order>>();
            string errorMsg = string.Empty;
            // Same assignment and persistence as SetPrintInfo.
            dicPrintNoAndOrderList = this.ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out errorMsg);
            foreach (string printNo in dicPrintNoAndOrderList.Keys)
            {
                foreach (Bill_order bill in dicPrintNoAndOrderList[printNo])
                {
                    Bill_order newOrder = _orderListService.GetOrder(bill.Id);
                    newOrder.Logisticsno = bill.Logisticsno;
                    newOrder.Logisticscompany = bill.Logisticscompany;
                    newOrder.Deliveryprintno = bill.Deliveryprintno;
                    newOrder.Logisticsprinter = bill.Logisticsprinter;
                    newOrder.Logisticsprinttmpname = bill.Logisticsprinttmpname;
                    newOrder.Logisticsprinttmpid = bill.Logisticsprinttmpid;
                    _orderListService.SaveOrder(newOrder);
                }
            }

            // On success only the settings view's grid is refreshed, and the form stays open.
            if (string.IsNullOrEmpty(errorMsg))
            {
                LogisticsPrintSetView.RefDataGrid(dicPrintNoAndOrderList);
            }
            return errorMsg;
        }
        #endregion

        #region  销售员设置
        /// <summary>
        /// 检验销售员是否选择
        /// </summary>
        /// <returns></returns>
        public string CheckSaler()
        {
            return _ChooseSalerPresenter.Check();
        }
        #endregion

        #region 快递单模板管理
        /// <summary>
        /// 检验快递单模板
        /// </summary>
        public string CheckShipTmpAndLogisticNo()
        {
            return this.ShipTmpAndLogisticNoPresenter.Check();
        }

        #endregion

        #region 发货单模板选择
        /// <summary>
        /// 检验打印机及模板是否符合条件
        /// </summary>
        public string CheckPrinterAndTmp()
        {
            return _ChoosePrinterAndTmpPresenter.Check();
        }

        #endregion

        #region 配货单模板管理
        /// <summary>
        /// 开始配货单管理界面
        /// </summary>
        public void StartInvoiceTemplateManageView()
        {
            StartInvoiceTemplateManageView(_ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        /// <summary>
        /// 开始配货单管理界面
        /// </summary>
        /// <param name="shipTemplateName"></param>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            InvoiceTemplateManagePresenter.Start(shipTemplateName);
        }
        #endregion

        #region 计算发票总数

        /// <summary>
        /// 计算总发票数
        /// </summary>
        /// <param name="listOrder">订单列表</param>
        /// <param name="isUnite">是否合并发票</param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return this.ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }
        #endregion

        #region 20171101新增
        /// <summary>
        /// 检测地区是否符合
        /// </summary>
        /// <param name="tempId"></param>
        /// <param name="Address"></param>
        /// <returns></returns>
        private bool CheckProvinces(int tempId, string Address)
        {
            // Reads the province list configured for the template id. An empty or null list means
            // no restriction, so any address passes.
            string provinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(provinces))
            {
                return true;
            }
            else
            {
                // The list is split on ';', and the address passes when it contains any segment.
                // For example, "A;B" passes an address containing "B". An empty segment, such as
                // one from a trailing ';', matches any address, because IndexOf of an empty string
                // returns 0.
                string[] tmp = provinces.Split(new char[] { ';' });
                foreach (string s in tmp)
                {
                    if (Address.IndexOf(s) >= 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 检测备注
        /// </summary>
        /// <param name="remark"></param>
        /// <returns></returns>
        private IList<string> CheckRemark(string remark)
        {
            // Returns the mapped company values of every ship company whose short name appears in
            // the remark. A remark that mentions several companies yields several values, and
            // companies with the same short name each add one.
            IList<string> companyId = new List<string>();
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            foreach (Sys_shipCompany sys in shipCompanyList)
            {
                string tmp = "";
                // The short name is the first two characters, or the whole name when it has two
                // characters or fewer. For example, a four-character name is matched on its first
                // two.
                if (sys.Name.Length > 2)
                    tmp = sys.Name.Substring(0, 2);
                else
                    tmp = sys.Name;

                if (remark.IndexOf(tmp) >= 0)
                {
                    // Maps the company id to its value for system id 1. Companies without a
                    // mapping are skipped.
                    Sys_sysShipCompany ssc = ToolServer.BaseData.ConvertShipCompanyBySysId(sys.Id, 1);
                    if (ssc != null)
                        companyId.Add(ssc.Value);
                }
            }
            return companyId;
        }

        #region 智能识别

        /// <summary>
        /// 带条码打印判断指定省份
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        private object[] SmartCheckProvinceWithBill(IList<Bill_order> _billOrderList)
        {
            // Runs SmartCheckProvince behind a progress bar titled "智能检测". The as cast gives null
            // if the result is not an object array.
            return ExcuteUseProgessBar.Excute(
            "智能检测",
            SmartCheckProvince,
            new object[] { _billOrderList }) as object[];
        }

        private object[] SmartCheckProvince(params object[] parms)
        {
            // _waits is a field that is reset on each call and holds one wait handle per started
            // thread.
            _waits = new List<EventWaitHandle>();
            IList<Bill_order> _billOrderList = parms[0] as IList<Bill_order>;
            IList<Bill_order> allOrderList = new List<Bill_order>();
            allOrderList.Clear();
            // allOrderList holds clones made before the checks, so the returned list keeps the
            // orders as they were passed in.
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                allOrderList.Add(_billOrderList[i].Clone());
            }

            // All three worker entities receive these same three dictionaries and write their
            // findings into them.
            Dictionary<Bill_order, bool> dicList = new Dictionary<Bill_order, bool>();
            Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> dicInfo = new Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner>();
            Dictionary<Bill_order, string> dicReason = new Dictionary<Bill_order, string>();
            int wrongNums = 0;

            SmartCheckEntity sce1 = new SmartCheckEntity();
            SmartCheckEntity sce2 = new SmartCheckEntity();
            SmartCheckEntity sce3 = new SmartCheckEntity();

            IList<Bill_order> _list1 = new List<Bill_order>();
            IList<Bill_order> _list2 = new List<Bill_order>();
            IList<Bill_order> _list3 = new List<Bill_order>();
            // Orders are dealt round-robin by index into three lists. For example, 7 orders give
            // indexes 0, 3 and 6 to the first list, 1 and 4 to the second, and 2 and 5 to the
            // third.
            for (int i = 0; i < _billOrderList.Count; i++)
            {
                if (i % 3 == 0)
                {
                    _list1.Add(_billOrderList[i]);
                }
                else if (i % 3 == 1)
                {
                    _list2.Add(_billOrderList[i]);
                }
                else if (i % 3 == 2)
                {
                    _list3.Add(_billOrderList[i]);
                }
            }

            // A thread starts only for a non-empty list. Its ManualResetEvent starts unsignalled
            // and is passed to SmartCheck in a one-entry dictionary together with the entity. The
            // threads are background threads, so they do not keep the process alive.
            if (_list1.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dictionary1 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent wait1 = new ManualResetEvent(false);
                _waits.Add(wait1);
                sce1.billOrderList = _list1;
                sce1.DicList = dicList;
                sce1.DicInfo = dicInfo;
                sce1.DicReason = dicReason;
                sce1.wrongNums = wrongNums;
                dictionary1.Add(wait1, sce1);
                new Thread(SmartCheck) { IsBackground = true }.Start(dictionary1);
            }

            if (_list2.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dictionary2 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent wait2 = new ManualResetEvent(false);
                _waits.Add(wait2);
                sce2.billOrderList = _list2;
                sce2.DicList = dicList;
                sce2.DicInfo = dicInfo;
                sce2.DicReason = dicReason;
                sce2.wrongNums = wrongNums;
                dictionary2.Add(wait2, sce2);
                new Thread(SmartCheck) { IsBackground = true }.Start(dictionary2);
            }

            if (_list3.Count > 0)
            {
                Dictionary<EventWaitHandle, SmartCheckEntity> dictionary3 = new Dictionary<EventWaitHandle, SmartCheckEntity>();
                ManualResetEvent wait3 = new ManualResetEvent(false);
                _waits.Add(wait3);
                sce3.billOrderList = _list3;
                sce3.DicList = dicList;
                sce3.DicInfo = dicInfo;
                sce3.DicReason = dicReason;
                sce3.wrongNums = wrongNums;
                dictionary3.Add(wait3, sce3);
                new Thread(SmartCheck) { IsBackground = true }.Start(dictionary3);
            }

            // Waits only when at least one thread was started. With an empty input list the method
            // returns straight away with empty dictionaries.
            if (_waits.Count > 0)
            {
                //等待多个线程执行完。
                WaitAllThreadListClose(_waits);
            }
            // Callers read the result by position: reasons, partner info, flags, the cloned
            // orders, and the number of entries in the reasons dictionary.
            return new object[] { dicReason, dicInfo, dicList, allOrderList, dicReason.Count };
        }
        #endregion
        #endregion
    }
}
