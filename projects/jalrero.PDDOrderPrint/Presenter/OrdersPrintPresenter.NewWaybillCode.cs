/*
 * Reissues waybill numbers for orders whose numbers were unbound in bulk, converts orders between
 * the Bill_order and Bill_orders entity shapes, and drives delivery-slip printing, preview and the
 * switch between single and multi-printer logistics views. GetNewDzmdCodeLogic first reduces its
 * input to one order per logistics number. For each such order it requests a new number through
 * the Kdn or outlet presenters, or through the CaiNiao path, which first resolves the printing
 * shop, the sender address and a branch account from user config and subscription data. Each
 * success is written back, appended to the caller's list and pushed through
 * UpLogisticsNosFunction, while failures are joined into the returned message. The GetConvertOrder
 * overloads copy properties by hand, so a property added to either entity must be added to every
 * overload that should carry it.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IService;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using static Top.Api.Response.CainiaoWaybillIiSearchResponse;

namespace jalrero.PDDOrderPrint.Presenter
{
	public partial class OrdersPrintPresenter : CommonBasePresenter, IPresenter.IOrdersPrintPresenter, IPresenterBase
	{
        /// <summary>
        /// 获取新的运单号，批量解绑了运单号,需要重新生成
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // The result is the accumulated error text, each error followed by a full-width "；",
            // or an empty string when every request succeeds. Two early returns below replace it
            // with a single message. updatedOrderList is only appended to, never created here, so
            // the caller must pass a non-null list; it receives one entry per distinct logistics
            // number that got a new code.
            string msg = string.Empty;
            // Keeps the first order for each distinct Logisticsno and drops later ones with the
            // same number. Example: A(X), B(X), C(Y) leaves A and C, so only one new number is
            // requested for the orders that shared X.
            IList<Bill_order> billOrderList = new List<Bill_order>();
            foreach (Bill_order o in _billOrderList)
            {
                bool flag = false;
                if (billOrderList.Count > 0)
                {
                    // flag ends true only when no kept order has the same number: a match sets it
                    // false and breaks, so a later non-matching kept order cannot set it back to
                    // true.
                    foreach (Bill_order item in billOrderList)
                    {
                        if (item.Logisticsno == o.Logisticsno)
                        {
                            flag = false;
                            break;
                        }
                        else
                        {
                            flag = true;
                        }
                    }
                }
                else
                {
                    // The first order is always kept because there is nothing yet to compare it
                    // with.
                    flag = true;
                }
                if (flag)
                {
                    billOrderList.Add(o);
                }
            }
            // Read once before the loop and applied to every order; "ByShop" is the default when
            // the setting is missing, and only the value "ByKdn" changes routing below.
            string cainaioPrintType = ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            foreach (Bill_order item in billOrderList)
            {
                string orderCodes = string.Empty;//获取订单号列表
                string praseValue = string.Empty;
                // Templates whose name contains "网点", or every order when the setting is "ByKdn",
                // take this branch; all other orders take the CaiNiao branch further down.
                if (item.Logisticsprinttmpname.Contains("网点") || cainaioPrintType == "ByKdn")
                {
                    // The first courier keyword found in the template name wins, checked in this
                    // order. If none matches, praseValue stays empty and the order still goes to
                    // the outlet presenter with that empty courier value.
                    if (item.Logisticsprinttmpname.Contains("圆通"))
                        praseValue = "圆通";
                    else if (item.Logisticsprinttmpname.Contains("中通"))
                        praseValue = "中通";
                    else if (item.Logisticsprinttmpname.Contains("申通"))
                        praseValue = "申通";
                    else if (item.Logisticsprinttmpname.Contains("韵达"))
                        praseValue = "韵达";
                    else if (item.Logisticsprinttmpname.Contains("安能"))
                        praseValue = "安能";
                    else if (item.Logisticsprinttmpname.Contains("顺丰"))
                        praseValue = "顺丰";
                    
                    // Requests are made with a converted Bill_orders copy; the original item is
                    // the object that later receives the result and is added to updatedOrderList.
                    var billOrder = GetConvertOrder(item);
                    Bill_orders newbill_order = new Bill_orders();
                    // Only the Zhongtong and Shunfeng values go to KdnWaybillCodeGetPresenter;
                    // every other value, including the empty one, goes to
                    // WdWaybillCodeGetPresenter.
                    if (praseValue == "中通" || praseValue == "顺丰")
                    {
                        newbill_order = KdnWaybillCodeGetPresenter.GetNewDzmdCodeByKdn(billOrder,26);
                    }
                    else
                    {
                        newbill_order = WdWaybillCodeGetPresenter.GetNewDzmdCodeByWD(praseValue,billOrder,26);
                    }
                    // An empty ErrorMsg is the success test; GetBill is handed the original item,
                    // the returned Bill_orders and the item's PrintedShopId.
                    if (string.IsNullOrEmpty(newbill_order.ErrorMsg))
                    {
                        GetBill(item, newbill_order, item.PrintedShopId);
                        updatedOrderList.Add(item);
                        // UpLogisticsNosFunction receives the whole accumulated list after each
                        // success, so earlier orders are passed again each time. Example: three
                        // successes call it three times, with 1, 2 and 3 orders.
                        UpLogisticsNosFunction(updatedOrderList);
                    }
                    else
                    {
                        // A failure does not stop the loop; two failures give "errA；errB；" while
                        // the other orders are still processed.
                        msg = msg + newbill_order.ErrorMsg + "；";
                    }
                }
                else
                {
                    // Collects every stored order sharing this logistics number and joins their
                    // order codes with commas for the CaiNiao request. Example: codes a, b, c give
                    // "a,b,c"; a null or empty result leaves orderCodes empty.
                    IList<Bill_order> bill_orderList = _orderListService.GetOrderByLogisticNo(item.Logisticsno);
                    if (bill_orderList != null && bill_orderList.Count > 0)
                    {
                        for (int i = 0; i < bill_orderList.Count; i++)
                        {
                            if (i == bill_orderList.Count - 1)
                            {
                                orderCodes = orderCodes + bill_orderList[i].Ordercode;
                            }
                            else
                            {
                                orderCodes = orderCodes + bill_orderList[i].Ordercode + ",";
                            }
                        }
                    }
                    // When Share is "true" in any letter case (compared after ToLower), the shop
                    // and subscription resolution below is skipped and CNWaybillCodeGetPresenter
                    // is used; the default is "false".
                    string share = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                    // Becomes true only for subscriptions whose CpType is neither 1 nor 4, and is
                    // passed to the CaiNiao request.
                    bool isLogoPrint = false;
                    // Records whether some branch account has a shipping address found inside the
                    // configured sender address; false triggers the first-account fallback below.
                    bool provinceFlag = false;
                    // Starts true and is cleared when any branch account has Quantity above zero;
                    // it is checked only for CpType other than 1 and 4.
                    bool isEnough = true;
                    if (share.ToLower() != "true")
                    {
                        string sendgoodsAddressStr = string.Empty;
                        WaybillBranchAccountDomain branchAccount = null;
                        List<WaybillApplySubscriptionInfoDomain> infos = null;
                        // A PrintedShopId of 0 means no shop chosen yet; the resolution writes the
                        // chosen id onto item, which the address config keys and the CaiNiao
                        // request use afterwards.
                        if (item.PrintedShopId == 0)
                        {
                            bool isBy = false;
                            string id = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                            // Only shops returned for system id 1 are candidates in the scans
                            // below.
                            int[] sys = new int[] { 1 };
                            IList<Sys_shop> shops = ToolServer.ShopData.GetShopsBySys(sys);
                            // A configured shop id other than "0" is stored on the item before
                            // checking its subscription. Only when IsBuyService returns null are
                            // the candidate shops scanned; a non-null but empty result keeps the
                            // configured shop.
                            if (id != "0" && !string.IsNullOrEmpty(id))
                            {
                                item.PrintedShopId = DataConvert.ToInt(id);
                                infos = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(item.Logisticscompanyid, DataConvert.ToInt(id));
                                if (infos == null)
                                {
                                    foreach (Sys_shop shop in shops)
                                    {
                                        infos = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(item.Logisticscompanyid, shop.Id);
                                        // isBy is set together with the shop id and the loop
                                        // breaks on that same pass, so the first shop with at
                                        // least one branch account wins.
                                        if (infos != null && infos.Count > 0 && infos[0].BranchAccountCols != null && infos[0].BranchAccountCols.Count > 0)
                                        {
                                            item.PrintedShopId = shop.Id;
                                            isBy = true;
                                        }
                                        if (isBy)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (shops != null && shops.Count > 0)
                            {
                                // With no configured shop, the first candidate shop having branch
                                // accounts is chosen. If none qualifies, PrintedShopId stays 0 and
                                // infos keeps the result for the last shop tried.
                                foreach (Sys_shop shop in shops)
                                {
                                    infos = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(item.Logisticscompanyid, shop.Id);
                                    if (infos != null && infos.Count > 0 && infos[0].BranchAccountCols != null && infos[0].BranchAccountCols.Count > 0)
                                    {
                                        item.PrintedShopId = shop.Id;
                                        isBy = true;
                                    }
                                    if (isBy)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A shop already set on the order is queried directly, with no scan
                            // over other shops.
                            infos = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(item.Logisticscompanyid, item.PrintedShopId);
                        }
                        // The sender address is stored per shop under the key
                        // "<shopId>SaveSendGoodsAddress".
                        sendgoodsAddressStr = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", item.PrintedShopId.ToString() + "SaveSendGoodsAddress", "");
                        if (string.IsNullOrEmpty(sendgoodsAddressStr))
                        {
                            // Fallback to a shop-independent entry of the form
                            // "<shopId>_<address>". It is used only when its prefix equals the
                            // order's shop, and is then copied into the per-shop key so later
                            // lookups find it directly. Example: "12_addrtext" for shop 12 yields
                            // "addrtext".
                            string txtshipaddress = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                            if (!string.IsNullOrEmpty(txtshipaddress))
                            {
                                string[] addressArray = txtshipaddress.Split('_');
                                if (addressArray.Length > 0 && DataConvert.ToInt(addressArray[0]) == item.PrintedShopId)
                                {
                                    sendgoodsAddressStr = addressArray[1];
                                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", item.PrintedShopId.ToString() + "SaveSendGoodsAddress", sendgoodsAddressStr);
                                }
                            }
                        }
                        // A subscription with at least one branch account is required; otherwise
                        // the else branch at the end opens the purchase screen and returns.
                        if (infos != null && infos.Count > 0 && infos[0].BranchAccountCols != null && infos[0].BranchAccountCols.Count > 0)
                        {
                            // CpType 1 and 4 pick a branch by address alone, without looking at
                            // Quantity; other types must also have stock.
                            if (infos[0].CpType == 1 || infos[0].CpType == 4)
                            {
                                // A branch address matches when Province+City+District+Detail,
                                // concatenated with no separators, occurs inside the sender
                                // address string. The break leaves only the address loop, so the
                                // account loop continues and the last account with a match ends up
                                // in branchAccount.
                                foreach (WaybillBranchAccountDomain account in infos[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(sendgoodsAddressStr))
                                    {
                                        IList<AddressDtoDomain> addressList = account.ShippAddressCols;
                                        if (addressList.Count > 0)
                                        {
                                            foreach (AddressDtoDomain address in addressList)
                                            {
                                                string addressStrJoin = address.Province + address.City + address.District + address.Detail;
                                                if (sendgoodsAddressStr.Contains(addressStrJoin))//判断是否属于要发货的网点
                                                {
                                                    provinceFlag = true;
                                                    branchAccount = account;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no sender address configured, provinceFlag is reset
                                        // to false on each pass, which sends the code to the
                                        // first-account fallback below.
                                        provinceFlag = false;
                                    }
                                }
                            }
                            else
                            {
                                // Any account with Quantity above zero clears isEnough; only when
                                // every account has zero or less does the method return the
                                // message below.
                                foreach (var account in infos[0].BranchAccountCols)
                                {
                                    if (account.Quantity > 0)
                                    {
                                        isEnough = false;
                                        break;
                                    }
                                }
                                if (isEnough)
                                {
                                    // This return ends the whole method: remaining orders are not
                                    // processed and errors gathered in msg are not returned,
                                    // although earlier successes are already in updatedOrderList.
                                    return item.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                                }
                                // Only these other subscription types set isLogoPrint, after the
                                // stock check has passed.
                                isLogoPrint = true;
                                foreach (WaybillBranchAccountDomain account in infos[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(sendgoodsAddressStr))
                                    {
                                        IList<AddressDtoDomain> addressList = account.ShippAddressCols;
                                        if (addressList.Count > 0)
                                        {
                                            foreach (AddressDtoDomain address in addressList)
                                            {
                                                string addressStrJoin = address.Province + address.City + address.District + address.Detail;
                                                if (sendgoodsAddressStr.Contains(addressStrJoin))//判断是否属于要发货的网点
                                                {
                                                    provinceFlag = true;
                                                    // A matching account without stock still sets
                                                    // provinceFlag, which skips the first-account
                                                    // fallback; branchAccount is then set only if
                                                    // another account matches and has stock.
                                                    if (account.Quantity <= 0)
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        branchAccount = account;
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        provinceFlag = false;
                                    }
                                }
                            }
                            // Fallback when no account matched: CpType 1 and 4 take the first
                            // account unconditionally, other types only when it has stock,
                            // otherwise branchAccount stays null.
                            if (!provinceFlag)//如果发货地址不在购买网点地址中
                            {
                                if (infos[0].CpType == 1 || infos[0].CpType == 4)
                                {
                                    branchAccount = infos[0].BranchAccountCols[0];
                                }
                                else
                                {
                                    if (infos[0].BranchAccountCols[0].Quantity > 0)
                                    {
                                        branchAccount = infos[0].BranchAccountCols[0];
                                    }
                                }
                            }
                            if (branchAccount != null)
                            {
                                IList<AddressDtoDomain> addressList = branchAccount.ShippAddressCols;
                                // && binds tighter than ||, so this reads CpType == 1 || (CpType
                                // == 4 && the list is null or empty). For CpType 1, and for CpType
                                // 4 without addresses, the Join fields are left as they were;
                                // every other case goes on to copy an address.
                                if (infos[0].CpType == 1 || infos[0].CpType == 4 && (addressList == null || addressList.Count <= 0))
                                {
                                    isLogoPrint = false;
                                }
                                else if (addressList.Count > 0)
                                {
                                    if (!string.IsNullOrEmpty(sendgoodsAddressStr))
                                    {
                                        // Fills the Join address fields, which GetConvertOrder
                                        // later copies into the request. The loop has no break, so
                                        // with several matches the last one wins; with none,
                                        // setdefault keeps true and the first address is used.
                                        bool setdefault = true;
                                        foreach (AddressDtoDomain address in addressList)
                                        {
                                            string addressStrJoin = address.Province + address.City + address.District + address.Detail;
                                            if (sendgoodsAddressStr.Contains(addressStrJoin))//判断是否属于要发货的网点
                                            {
                                                setdefault = false;
                                                item.JoinProvince = address.Province;
                                                item.JoinCity = address.City;
                                                item.JoinArea = address.District;
                                                item.JoinDetailAddress = address.Detail;
                                            }
                                        }
                                        if (setdefault)
                                        {
                                            item.JoinProvince = addressList[0].Province;
                                            item.JoinCity = addressList[0].City;
                                            item.JoinArea = addressList[0].District;
                                            item.JoinDetailAddress = addressList[0].Detail;
                                        }
                                    }
                                    else
                                    {
                                        // Without a configured sender address the account's first
                                        // shipping address is used.
                                        item.JoinProvince = addressList[0].Province;
                                        item.JoinCity = addressList[0].City;
                                        item.JoinArea = addressList[0].District;
                                        item.JoinDetailAddress = addressList[0].Detail;
                                    }
                                }
                            }
                            else
                            {
                                // When no account was chosen, the first account's first address
                                // still fills the Join fields, under the same CpType rule as
                                // above.
                                if (infos[0].BranchAccountCols.Count > 0)
                                {
                                    IList<AddressDtoDomain> addressList = infos[0].BranchAccountCols[0].ShippAddressCols;
                                    if (infos[0].CpType == 1 || infos[0].CpType == 4 && (addressList == null || addressList.Count <= 0))
                                    {
                                        isLogoPrint = false;
                                    }
                                    else if (addressList.Count > 0)
                                    {
                                        item.JoinProvince = addressList[0].Province;
                                        item.JoinCity = addressList[0].City;
                                        item.JoinArea = addressList[0].District;
                                        item.JoinDetailAddress = addressList[0].Detail;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No subscription with branch accounts: the purchase screen is opened
                            // and the method returns "未订购" at once, leaving the remaining orders
                            // unprocessed and not returning msg.
                            AddDzmdInfoPresenter.BuyDzOrderPrint();
                            return "未订购";
                        }
                    }
                    // Converted only after PrintedShopId and the Join fields have been set on
                    // item, so the request carries the resolved values.
                    var billOrder = GetConvertOrder(item);
                    Bill_orders newbill_order = new Bill_orders();
                    // Share mode sends only the order and its joined codes; otherwise the resolved
                    // shop id and isLogoPrint are also passed.
                    if (share.ToLower() == "true")
                    {
                        newbill_order = CNWaybillCodeGetPresenter.GetNewDzmdCode(billOrder, orderCodes, 26);
                    }
                    else
                    {
                        newbill_order = OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(billOrder, orderCodes, item.PrintedShopId, isLogoPrint, 26);
                    }
                    if (!string.IsNullOrEmpty(newbill_order.ErrorMsg))
                    {
                        msg = msg + newbill_order.ErrorMsg + "；";
                    }
                    else
                    {
                        // On success the new logistics number is saved for this single order
                        // through ShipTmpAndLogisticNoPresenter, then the order joins
                        // updatedOrderList and the accumulated list is pushed as in the first
                        // branch.
                        GetBill(item, newbill_order, item.PrintedShopId);
                        IList<Bill_order> billorderlist = new List<Bill_order>();
                        billorderlist.Add(item);
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(billorderlist);
                        updatedOrderList.Add(item);
                        UpLogisticsNosFunction(updatedOrderList);
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// Builds a new Bill_orders by assigning properties one by one; reference-type values are
        /// shared with the source, not cloned. A few properties are assigned twice with the same
        /// value, and JDPromiseType feeds JdPromiseType.
        /// </summary>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            Bill_orders bill_orders = new Bill_orders();
            bill_orders.Id = bill_order.Id;
            bill_orders.Shopid = bill_order.Shopid;
            bill_orders.Receiverdistrictid = bill_order.Receiverdistrictid;
            bill_orders.Deliveryaddressid = bill_order.Deliveryaddressid;
            bill_orders.Receivermobile = bill_order.Receivermobile;
            bill_orders.Receiverphone = bill_order.Receiverphone;
            bill_orders.Logisticscompanyid = bill_order.Logisticscompanyid;
            bill_orders.Logisticsno = bill_order.Logisticsno;
            bill_orders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            bill_orders.Receivername = bill_order.Receivername;
            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.Buyername = bill_order.Buyername;
            bill_orders.Logisticscompany = bill_order.Logisticscompany;
            bill_orders.JoinProvince = bill_order.JoinProvince;
            bill_orders.JoinCity = bill_order.JoinCity;
            bill_orders.JoinArea = bill_order.JoinArea;
            bill_orders.JoinDetailAddress = bill_order.JoinDetailAddress;
            bill_orders.Ordercode = bill_order.Ordercode;
            bill_orders.TemplateUrl = bill_order.TemplateUrl;
            bill_orders.DealType = bill_order.DealType;
            bill_orders.Islogisticsprinted = bill_order.Islogisticsprinted;
            bill_orders.Productname = bill_order.Productname;
            bill_orders.Logisticsprinter = bill_order.Logisticsprinter;
            bill_orders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            bill_orders.Logisticsprinttime = bill_order.Logisticsprinttime;
            bill_orders.TemplateUrl = bill_order.TemplateUrl;
            bill_orders.Nums = bill_order.Nums;
            bill_orders.Buyermessage = bill_order.Buyermessage;
            bill_orders.Orderremark = bill_order.Orderremark;
            bill_orders.Receiverdistrict = bill_order.Receiverdistrict;
            bill_orders.IsPackage = bill_order.IsPackage;
            bill_orders.PrintedShopId = bill_order.PrintedShopId;
            bill_orders.ShortAddress = bill_order.ShortAddress;
            bill_orders.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.Buyermessage = bill_order.Buyermessage;
            bill_orders.Orderremark = bill_order.Orderremark;
            bill_orders.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            bill_orders.Paytime = bill_order.Paytime;
            bill_orders.Tradetime = bill_order.Tradetime;
            bill_orders.Deliveryprintno = bill_order.Deliveryprintno;
            bill_orders.JdLogisticsNo = bill_order.JdLogisticsNo;
            bill_orders.Road = bill_order.Road;
            bill_orders.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
            bill_orders.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
            bill_orders.JDPackgeNum = bill_order.JDPackgeNum;
            bill_orders.JdPromiseType = bill_order.JDPromiseType;
            bill_orders.SiteName = bill_order.SiteName;
            bill_orders.JDTransType = bill_order.JDTransType;
            bill_orders.Payment = bill_order.Payment;
            bill_orders.StartStation = bill_order.StartStation;
            bill_orders.EndStation = bill_order.EndStation;
            bill_orders.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            bill_orders.Logisticsprinttime = bill_order.Logisticsprinttime;
            bill_orders.ZDLogisticsno = bill_order.ZDLogisticsno;
            bill_orders.Payment = bill_order.Payment;
            bill_orders.State = bill_order.State;
            bill_orders.Postfee = bill_order.Postfee;
            bill_orders.PrintCount = bill_order.PrintCount;
            bill_orders.PddReceiverdistrictid = bill_order.PddReceiverdistrictid;
            bill_orders.EncryptedData = bill_order.EncryptedData;
            bill_orders.Signature = bill_order.Signature;
            bill_orders.Ver = bill_order.Ver;
            bill_orders.PddReceiverDistrict = bill_order.PddReceiverDistrict;
            bill_orders.PddReceiverStreetAddress = bill_order.PddReceiverStreetAddress;
            bill_orders.CodingMapping = bill_order.CodingMapping;
            bill_orders.CodingMappingOut = bill_order.CodingMappingOut;
            bill_orders.LimitTypeCode = bill_order.LimitTypeCode;
            bill_orders.PayType = bill_order.PayType;
            bill_orders.PrintIcon = bill_order.PrintIcon;
            bill_orders.ProCode = bill_order.ProCode;
            bill_orders.ProCodeUrl = bill_order.ProCodeUrl;
            bill_orders.SourceTransferCode = bill_order.SourceTransferCode;
            bill_orders.TwoDimensionCode = bill_order.TwoDimensionCode;
            bill_orders.Weight = bill_order.Weight;
            bill_orders.EncryptReceiverAddress = bill_order.EncryptReceiverAddress;
            bill_orders.EncryptReceiverName = bill_order.EncryptReceiverName;
            bill_orders.EncryptReceiverPhone = bill_order.EncryptReceiverPhone;
            return bill_orders;
        }

        /// <summary>
        /// Reverse copy covering fewer properties than the forward one: Logisticsprinttime,
        /// Paytime, Tradetime, State, ZDLogisticsno, KcSaleCheckInCode, the JD routing fields and
        /// the three Encrypt* fields are not assigned, so they keep the defaults of a new
        /// Bill_order.
        /// </summary>
        public Bill_order GetConvertOrder(Bill_orders bill_order)
        {
            Bill_order bill_orders = new Bill_order();
            bill_orders.Id = bill_order.Id;
            bill_orders.Shopid = bill_order.Shopid;
            bill_orders.Receiverdistrictid = bill_order.Receiverdistrictid;
            bill_orders.Deliveryaddressid = bill_order.Deliveryaddressid;
            bill_orders.Receivermobile = bill_order.Receivermobile;
            bill_orders.Receiverphone = bill_order.Receiverphone;
            bill_orders.Logisticscompanyid = bill_order.Logisticscompanyid;
            bill_orders.Logisticsno = bill_order.Logisticsno;
            bill_orders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            bill_orders.Receivername = bill_order.Receivername;
            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.Buyername = bill_order.Buyername;
            bill_orders.Logisticscompany = bill_order.Logisticscompany;
            bill_orders.JoinProvince = bill_order.JoinProvince;
            bill_orders.JoinCity = bill_order.JoinCity;
            bill_orders.JoinArea = bill_order.JoinArea;
            bill_orders.JoinDetailAddress = bill_order.JoinDetailAddress;
            bill_orders.Ordercode = bill_order.Ordercode;
            bill_orders.TemplateUrl = bill_order.TemplateUrl;
            bill_orders.DealType = bill_order.DealType;
            bill_orders.Islogisticsprinted = bill_order.Islogisticsprinted;
            bill_orders.Productname = bill_order.Productname;
            bill_orders.Logisticsprinter = bill_order.Logisticsprinter;
            bill_orders.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            bill_orders.TemplateUrl = bill_order.TemplateUrl;
            bill_orders.Nums = bill_order.Nums;
            bill_orders.Buyermessage = bill_order.Buyermessage;
            bill_orders.Orderremark = bill_order.Orderremark;
            bill_orders.Receiverdistrict = bill_order.Receiverdistrict;
            bill_orders.IsPackage = bill_order.IsPackage;
            bill_orders.PrintedShopId = bill_order.PrintedShopId;
            bill_orders.ShortAddress = bill_order.ShortAddress;
            bill_orders.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.Buyermessage = bill_order.Buyermessage;
            bill_orders.Orderremark = bill_order.Orderremark;
            bill_orders.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            bill_orders.Deliveryprintno = bill_order.Deliveryprintno;
            bill_orders.Postfee = bill_order.Postfee;
            bill_orders.PrintCount = bill_order.PrintCount;
            bill_orders.PddReceiverdistrictid = bill_order.PddReceiverdistrictid;
            bill_orders.EncryptedData = bill_order.EncryptedData;
            bill_orders.Signature = bill_order.Signature;
            bill_orders.Ver = bill_order.Ver;
            bill_orders.PddReceiverDistrict = bill_order.PddReceiverDistrict;
            bill_orders.PddReceiverStreetAddress = bill_order.PddReceiverStreetAddress;
            bill_orders.CodingMapping = bill_order.CodingMapping;
            bill_orders.CodingMappingOut = bill_order.CodingMappingOut;
            bill_orders.LimitTypeCode = bill_order.LimitTypeCode;
            bill_orders.PayType = bill_order.PayType;
            bill_orders.PrintIcon = bill_order.PrintIcon;
            bill_orders.ProCode = bill_order.ProCode;
            bill_orders.ProCodeUrl = bill_order.ProCodeUrl;
            bill_orders.SourceTransferCode = bill_order.SourceTransferCode;
            bill_orders.TwoDimensionCode = bill_order.TwoDimensionCode;
            bill_orders.Weight = bill_order.Weight;
            bill_orders.Payment = bill_order.Payment;
            return bill_orders;
        }

        /// <summary>
        /// Returns a new list in input order, one Bill_orders per order; an empty input gives an
        /// empty list and a null input fails in the foreach. Unlike the single-order overload it
        /// does not copy Paytime, Tradetime, KcSaleCheckInCode, ZDLogisticsno or State.
        /// </summary>
        public IList<Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            IList<Bill_orders> bill_orders = new List<Bill_orders>();
            foreach (Bill_order bill_order in bill_orderlist)
            {
                Bill_orders bill_order1 = new Bill_orders();
                bill_order1.Id = bill_order.Id;
                bill_order1.Shopid = bill_order.Shopid;
                bill_order1.Receiverdistrictid = bill_order.Receiverdistrictid;
                bill_order1.Deliveryaddressid = bill_order.Deliveryaddressid;
                bill_order1.Receivermobile = bill_order.Receivermobile;
                bill_order1.Receiverphone = bill_order.Receiverphone;
                bill_order1.Logisticscompanyid = bill_order.Logisticscompanyid;
                bill_order1.Logisticsno = bill_order.Logisticsno;
                bill_order1.Receiverstreetaddress = bill_order.Receiverstreetaddress;
                bill_order1.Receivername = bill_order.Receivername;
                bill_order1.Buyernick = bill_order.Buyernick;
                bill_order1.Buyername = bill_order.Buyername;
                bill_order1.Logisticscompany = bill_order.Logisticscompany;
                bill_order1.JoinProvince = bill_order.JoinProvince;
                bill_order1.JoinCity = bill_order.JoinCity;
                bill_order1.JoinArea = bill_order.JoinArea;
                bill_order1.JoinDetailAddress = bill_order.JoinDetailAddress;
                bill_order1.Ordercode = bill_order.Ordercode;
                bill_order1.TemplateUrl = bill_order.TemplateUrl;
                bill_order1.DealType = bill_order.DealType;
                bill_order1.Islogisticsprinted = bill_order.Islogisticsprinted;
                bill_order1.Productname = bill_order.Productname;
                bill_order1.Logisticsprinter = bill_order.Logisticsprinter;
                bill_order1.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
                bill_order1.Logisticsprinttime = bill_order.Logisticsprinttime;
                bill_order1.TemplateUrl = bill_order.TemplateUrl;
                bill_order1.Nums = bill_order.Nums;
                bill_order1.Buyermessage = bill_order.Buyermessage;
                bill_order1.Orderremark = bill_order.Orderremark;
                bill_order1.Receiverdistrict = bill_order.Receiverdistrict;
                bill_order1.IsPackage = bill_order.IsPackage;
                bill_order1.PrintedShopId = bill_order.PrintedShopId;
                bill_order1.ShortAddress = bill_order.ShortAddress;
                bill_order1.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
                bill_order1.Buyernick = bill_order.Buyernick;
                bill_order1.Buyermessage = bill_order.Buyermessage;
                bill_order1.Orderremark = bill_order.Orderremark;
                bill_order1.KcSaleCheckCode = bill_order.KcSaleCheckCode;
                bill_order1.Deliveryprintno = bill_order.Deliveryprintno;
                bill_order1.Postfee = bill_order.Postfee;
                bill_order1.PrintCount = bill_order.PrintCount;
                bill_order1.PddReceiverdistrictid = bill_order.PddReceiverdistrictid;
                bill_order1.EncryptedData = bill_order.EncryptedData;
                bill_order1.Signature = bill_order.Signature;
                bill_order1.Ver = bill_order.Ver;
                bill_order1.PddReceiverDistrict = bill_order.PddReceiverDistrict;
                bill_order1.PddReceiverStreetAddress = bill_order.PddReceiverStreetAddress;
                bill_order1.CodingMapping = bill_order.CodingMapping;
                bill_order1.CodingMappingOut = bill_order.CodingMappingOut;
                bill_order1.LimitTypeCode = bill_order.LimitTypeCode;
                bill_order1.PayType = bill_order.PayType;
                bill_order1.PrintIcon = bill_order.PrintIcon;
                bill_order1.ProCode = bill_order.ProCode;
                bill_order1.ProCodeUrl = bill_order.ProCodeUrl;
                bill_order1.SourceTransferCode = bill_order.SourceTransferCode;
                bill_order1.TwoDimensionCode = bill_order.TwoDimensionCode;
                bill_order1.Weight = bill_order.Weight;
                bill_order1.JdLogisticsNo = bill_order.JdLogisticsNo;
                bill_order1.Road = bill_order.Road;
                bill_order1.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
                bill_order1.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
                bill_order1.JDPackgeNum = bill_order.JDPackgeNum;
                bill_order1.JdPromiseType = bill_order.JDPromiseType;
                bill_order1.StartStation = bill_order.StartStation;
                bill_order1.EndStation = bill_order.EndStation;
                bill_order1.SiteName = bill_order.SiteName;
                bill_order1.JDTransType = bill_order.JDTransType;
                bill_order1.Payment = bill_order.Payment;
                bill_order1.EncryptReceiverAddress = bill_order.EncryptReceiverAddress;
                bill_order1.EncryptReceiverName = bill_order.EncryptReceiverName;
                bill_order1.EncryptReceiverPhone = bill_order.EncryptReceiverPhone;
                bill_orders.Add(bill_order1);
            }
            return bill_orders;
        }

     
        /// <summary>
        /// 解绑运单号的打印
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            IList<Bill_order> billorderNotprint = new List<Bill_order>();
            foreach (Bill_order bill_order in billOrderList)
            {
                Bill_order order = _orderListService.GetOrder(bill_order.Id);
                if (order.Isdeliveryprinted == 0)
                {
                    billorderNotprint.Add(order);
                }
                
            }
            // Orders pass through SaveOrder, then SaveAndUniteOrder with true and the caller's
            // isUnite to group them per printer, and are printed with the presenter's chosen
            // printer and invoice template. billOrderList is reassigned to SaveOrder's result, so
            // UploadPrintedNums receives that result's count.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            var ordersByPrinter = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);
            _ordersPrintDeliveryService.DeliveryPrinted(ordersByPrinter, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            UploadPrintedNums(billOrderList.Count,false);
        }
      
        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Builds comma-separated shop-id text, appending an id only when its text is not
            // already a substring of what has been built. The list must be non-empty: an empty one
            // splits into a single empty id, which Convert.ToInt32 cannot parse.
            string qrcodeurl = string.Empty;
            string shopidstr = string.Empty;
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (i == 0)
                {
                    shopidstr = billOrderList[i].Shopid.ToString();
                }
                else
                {
                    if (!shopidstr.Contains(billOrderList[i].Shopid.ToString()))
                    {
                        shopidstr = shopidstr + "," + billOrderList[i].Shopid.ToString();
                    }
                }
            }
            string[] shopidarray = shopidstr.Split(',');
            // For each Taobao shop without a cached "qrcodeurl" entry, a value is fetched and
            // stored under that shop id, so later previews skip the fetch.
            for (int i = 0; i < shopidarray.Length; i++)
            {
                string id = shopidarray[i];
                if (ToolServer.ShopData.GetShopById(Convert.ToInt32(id)).Sysid == (int)Sys_E.淘宝 && string.IsNullOrEmpty(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", id, "")))
                {
                    qrcodeurl = GetQrcodeUrl(billOrderList[0].Shopid);
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "qrcodeurl", id, qrcodeurl);
                }
            }
            // Same save and grouping steps as DeliveryPrinted, except that SaveAndUniteOrder gets
            // false as its second argument; the preview service is called and no printed count is
            // uploaded.
            var options = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            var ordersByPrinter = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(options, false, isUnite);
            _ordersPrintDeliveryService.DeliveryPrintedView(ordersByPrinter, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }
					  		    
        public string GetQrcodeUrl(int shopid)
        {
            return string.Empty;
        }

        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            // PrintSetPresenter.Start runs before the print set is read; when GetPrintSet returns
            // null, neither view is opened.
            PrintSetPresenter.Start();
            var printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                // In multi-printer mode the single view is hidden but its reference kept, while
                // the plurality view is hidden and its reference cleared before
                // StartLogisticsPluralityView; the else branch mirrors this for the single view.
                if (printSet.Usemultiprinter)
                {
                    if (_logisticsSinglePrintView != null)
                    {
                        _logisticsSinglePrintView.Hide();
                    }
                    if (_logisticsPluralityPrintView != null)
                    {
                        _logisticsPluralityPrintView.Hide();
                        _logisticsPluralityPrintView = null;
                    }
                    StartLogisticsPluralityView(billOrderList);
                }
                else
                {
                    if (_logisticsPluralityPrintView != null)
                    {
                        _logisticsPluralityPrintView.Hide();
                    }
                    if (_logisticsSinglePrintView != null)
                    {
                        _logisticsSinglePrintView.Hide();
                        _logisticsSinglePrintView = null;
                    }
                    StartLogisticsSingleView(billOrderList);
                }
            }
        }
    }
}
