/*
 * Requests electronic waybill numbers for print orders and sends delivery and logistics print
 * jobs. GetNewDzmdCodeLogic removes orders that repeat a logistics number and picks a route for
 * each remaining order. Branch-network or KDN orders go straight to a waybill presenter. Cainiao
 * orders first resolve a shop, a subscription, a branch account and a sender address from user
 * config. In both routes the order is converted to a Bill_orders with GetConvertOrder, the reply
 * is copied back with GetBill, and the result is saved. The print methods first save the chosen
 * salesperson, then let _ChoosePrinterAndTmpPresenter group the orders, and only then call the
 * print service.
 */
using jalrero.Common;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.IView;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.LogisticsTmp;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Top.Api.Response;
using jalrero.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Web;

namespace jalrero.MTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        #region IOrdersPrintPresenter 成员
        /// <summary>
        /// 获取多订单Bill_order
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="order"></param>
        public void GetBill(Bill_order bill, Bill_orders order,int shopID)
        {
            // Copies the waybill reply held in order onto bill in place, so the caller's
            // Bill_order now carries the new logistics number and routing data. ItemPrice and
            // ItemNums are read from bill's own Payment and Nums, not from order. PrintedShopId
            // comes from the shopID argument; the callers in this class pass bo.PrintedShopId.
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;//新加坡十二菱形格需要
            bill.STODesteAddress = order.STODesteAddress;//新加坡十二菱形格需要
            bill.BuyerShopName = order.Buyernick;//新加坡十二菱形格需要
            bill.ItemPrice = bill.Payment;//新加坡十二菱形格需要
            bill.ItemNums = bill.Nums;//新加坡十二菱形格需要
            // MonthAccount and CardNumber come from user config under AppConfig/ShipTemplate,
            // default to an empty string, and are the same for every bill.
            bill.MonthAccount = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            bill.CardNumber = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            bill.PrintedShopId = shopID;
            bill.IsPackage = order.IsPackage;
            bill.PrintConfig = order.PrintConfig;
            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;
            bill.CN_ShopID = order.CN_ShopID;
            bill.CN_IsJoin = order.CN_IsJoin;
            bill.CN_IsFenxiao = order.CN_IsFenxiao;
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
            bill.PrintBatchTime = order.PrintBatchTime;
            bill.PrintPageIndex = order.PrintPageIndex;
            bill.TemplateUrl = order.TemplateUrl;
            bill.IsvUrl = order.IsvUrl;
            bill.RouteCode = order.RouteCode;
            bill.Buyernick = order.Buyernick;
            bill.Buyermessage = order.Buyermessage;
            bill.Orderremark = order.Orderremark;
            bill.Receiverphone = order.Receiverphone;
            bill.Receivermobile = order.Receivermobile;
            bill.KcSaleCheckCode = order.KcSaleCheckCode;
            bill.KcSaleCheckInCode = order.KcSaleCheckInCode;
            bill.EncryptedData = order.EncryptedData;
            bill.Signature = order.Signature;
            bill.Ver = order.Ver;
        }
        /// <summary>
        /// 获取新的电子面单码
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Returns the collected error text, which stays empty when every order succeeds.
            // updatedOrderList must be non-null: successful orders are appended to it and the
            // reference is never replaced. Some Cainiao failures return at once with their own
            // message instead of this accumulated text.
            string showMsg = string.Empty;

            //根据运单号把订单列表分组 排个序
            IList<Bill_order> boList = new List<Bill_order>();
            // Keeps only the first order for each Logisticsno, in input order, without sorting.
            // isAdd ends true only when the inner loop finishes without a match. Example: numbers
            // A, B, A, C give boList A, B, C, where A is the first A order.
            bool isAdd;
            foreach (Bill_order item in _billOrderList)
            {
                isAdd = false;
                if (boList.Count > 0)
                {
                    foreach (Bill_order bo in boList)
                    {
                        // Uses string equality, so two orders whose Logisticsno are both null, or
                        // both empty, also count as duplicates.
                        if (bo.Logisticsno == item.Logisticsno)
                        {
                            isAdd = false;
                            break;
                        }
                        isAdd = true;
                    }
                }
                else
                {
                    isAdd = true;
                }
                if (isAdd)
                {
                    boList.Add(item);
                }
            }

            string ordercodes;
            string dzdom;
            Bill_orders boTemp;//临时Bill_orders
            IList<Bill_order> listTemp;
            bool isDzmd;
            bool isQuse = false;
            string getSendAddress;
            Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain accountDoamin;
            List<Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> storeList;
            bool isHave = false;
            string errorMsg;
            // Defaults to "ByShop". Only the value "ByKdn" sends every order down the
            // branch-network route, whatever its template name.
            string handleShop = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "MTCaiNiaoPrintType", "MTCaiNiaoPrintTypeValue", "ByShop");

            foreach (Bill_order bo in boList)
            {
                ordercodes = string.Empty;
                dzdom = string.Empty;
                // Logisticsprinttmpname must be non-null here, because Contains is called on it
                // before anything else.
                if (bo.Logisticsprinttmpname.Contains("网点") || handleShop == "ByKdn")//网点Win打单方式
                {
                    // Checks carrier names in a fixed order and takes the first that occurs in the
                    // template name. If none occurs, dzdom stays empty and that empty value is
                    // passed to WdWaybillCodeGetPresenter.
                    if (bo.Logisticsprinttmpname.Contains("圆通"))
                    {
                        dzdom = "圆通";
                    }
                    else if (bo.Logisticsprinttmpname.Contains("中通"))
                    {
                        dzdom = "中通";
                    }
                    else if (bo.Logisticsprinttmpname.Contains("申通"))
                    {
                        dzdom = "申通";
                    }
                    else if (bo.Logisticsprinttmpname.Contains("韵达"))
                    {
                        dzdom = "韵达";
                    }
                    else if (bo.Logisticsprinttmpname.Contains("安能"))
                    {
                        dzdom = "安能";
                    }
                    else if (bo.Logisticsprinttmpname.Contains("顺丰"))
                    {
                        dzdom = "顺丰";
                    }
                    // The converted Bill_orders is a separate object, so changes the presenter
                    // makes to it reach bo only through GetBill.
                    Bill_orders order = GetConvertOrder(bo);
                    boTemp = new Bill_orders();
                    // Two of the carrier names use the KDN presenter and all others use the WD
                    // presenter. The constant 49 is passed unchanged to either one.
                    if (dzdom =="中通" || dzdom == "顺丰") {
                        boTemp = KdnWaybillCodeGetPresenter.GetNewDzmdCodeByKdn(order, 49);
                    } else {
                        boTemp = WdWaybillCodeGetPresenter.GetNewDzmdCodeByWD(dzdom,order, 49);
                    }
                    
                    errorMsg = boTemp.ErrorMsg;

                    // A reply with no ErrorMsg counts as success, even if other fields are empty.
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        GetBill(bo, boTemp, bo.PrintedShopId);
                        updatedOrderList.Add(bo);
                        // Called after each success with the whole list gathered so far. On the
                        // third success, for example, the first two orders are passed again with
                        // the third.
                        UpLogisticsNosFunction(updatedOrderList);
                    }
                    else
                    {
                        // Messages are appended with a full-width separator, so two failures give
                        // "e1；e2；".
                        showMsg += errorMsg + "；";
                    }
                }
                else//菜鸟打单方式
                {
                    //把订单合并
                    IList<Bill_order> billTemp = _orderListService.GetOrderByLogisticNo(bo.Logisticsno);
                    // Loads every stored order sharing bo's logistics number and joins their order
                    // codes with commas and no trailing comma. Example: codes 101, 102, 103 give
                    // "101,102,103". If nothing is found, ordercodes stays empty.
                    if (billTemp != null && billTemp.Count > 0)
                    {
                        for (int i = 0; i < billTemp.Count; i++)
                        {
                            if (i == (billTemp.Count - 1))
                            {
                                ordercodes += billTemp[i].Ordercode;
                            }
                            else
                            {
                                ordercodes += billTemp[i].Ordercode + ",";
                            }
                        }
                    }
                    //获取是否分享ISV
                    var isIsv = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                    // isDzmd and isQuse are reset for each order so a value from the previous
                    // order cannot carry over. isDzmd becomes true only on the path for accounts
                    // with quantity limits.
                    isDzmd = false;
                    isQuse = false;
                    #region 检查
                    // The share flag is compared case-insensitively with "true". When it is set,
                    // the whole check region is skipped and CNWaybillCodeGetPresenter gets the
                    // order without shop or account checks.
                    if (isIsv.ToLower() != "true")
                    {
                        // Cleared for each order so an account or subscription list from the
                        // previous order is never reused.
                        accountDoamin = null;
                        storeList = null;
                        // A PrintedShopId of 0 means no shop is set yet. The shop is then taken
                        // from ChoiceShopid config, or found among shops of system 1.
                        if (bo.PrintedShopId == 0)
                        {
                            isHave = false;
                            string ShopID = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                            int[] sysIds = { 1 };
                            IList<Sys_shop> shopList = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopsBySys(sysIds);

                            if (ShopID != "0" && !string.IsNullOrEmpty(ShopID))
                            {
                                // PrintedShopId is set to the configured shop before its
                                // subscription is known. If that shop has none, the fallback loop
                                // below searches other shops and sets PrintedShopId to the shop
                                // it finds.
                                bo.PrintedShopId = DataConvert.ToInt(ShopID);
                                // The fallback search below runs only when IsBuyService returns
                                // null. A non-null empty list keeps the configured shop, and that
                                // order then reaches the not-subscribed branch further down.
                                storeList = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(bo.Logisticscompanyid, DataConvert.ToInt(ShopID));
                                if (storeList == null)
                                {
                                    // Stops at the first shop whose first subscription has branch
                                    // accounts. If none qualifies, storeList keeps the last shop's
                                    // result and PrintedShopId keeps the configured value.
                                    foreach (Sys_shop sho in shopList)
                                    {
                                        storeList = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(bo.Logisticscompanyid, sho.Id);
                                        if (storeList != null && storeList.Count > 0)
                                        {
                                            if (storeList[0].BranchAccountCols != null && storeList[0].BranchAccountCols.Count > 0)
                                            {
                                                bo.PrintedShopId = sho.Id;//该想要查找单号的网点Id
                                                isHave = true;
                                            }
                                        }
                                        if (isHave)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (shopList != null && shopList.Count > 0)
                            {
                                // Same search as above, used when no shop is configured. If no
                                // shop qualifies, PrintedShopId stays 0.
                                foreach (Sys_shop sho in shopList)
                                {
                                    storeList = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(bo.Logisticscompanyid, sho.Id);
                                    if (storeList != null && storeList.Count > 0)
                                    {
                                        if (storeList[0].BranchAccountCols != null && storeList[0].BranchAccountCols.Count > 0)
                                        {
                                            bo.PrintedShopId = sho.Id;//该想要查找单号的网点Id
                                            isHave = true;
                                        }
                                    }
                                    if (isHave)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An order that already has a shop is checked against that shop only,
                            // with no fallback search.
                            storeList = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(bo.Logisticscompanyid, bo.PrintedShopId);
                        }
                        // isGetShop records whether a branch account's shipping address matched
                        // the saved sender address. Without a match, the first account is used
                        // further down.
                        bool isGetShop = false;
                        // The per-shop key is the shop id followed by a fixed suffix, so shop 12
                        // reads "12SaveSendGoodsAddress".
                        getSendAddress = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", bo.PrintedShopId + "SaveSendGoodsAddress", "");
                        if (string.IsNullOrEmpty(getSendAddress))
                        {
                            //不是按网点保存的发货地址
                            string getSendAddressAll = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                            int SendAddressShop = 0;//发货地址设置的店铺ID
                            if (!string.IsNullOrEmpty(getSendAddressAll))
                            {
                                // The global value is read as shopId_address. Example: "12_text"
                                // with PrintedShopId 12 gives "text". Only the part between the
                                // first and second underscore is used as the address.
                                string[] Address = getSendAddressAll.Split('_');
                                if (Address.Length > 0)
                                {
                                    SendAddressShop = DataConvert.ToInt(Address[0]);//获取保存的网点ID
                                    if (SendAddressShop == bo.PrintedShopId)//订单付款网点与保存的网点一致                                         
                                    {
                                        getSendAddress = Address[1];
                                        // Copies the matched address under the per-shop key, so
                                        // later orders for this shop find it in the first lookup.
                                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", bo.PrintedShopId + "SaveSendGoodsAddress", getSendAddress);
                                    }
                                }
                            }
                        }

                        // Needs a subscription whose first entry has at least one branch account.
                        // Otherwise the code jumps to the purchase prompt and returns.
                        if (storeList != null && storeList.Count > 0 && storeList[0].BranchAccountCols != null && storeList[0].BranchAccountCols.Count > 0)//该想要查找单号的网点Id
                        {
                            // Accounts of CpType 1 and 4 are chosen without checking Quantity. All
                            // other types must have remaining quota.
                            if (storeList[0].CpType == 1 || storeList[0].CpType == 4)
                            {
                                // The outer loop does not stop on a match, so when several
                                // accounts match, the last one becomes accountDoamin. isGetShop is
                                // true if any account matched.
                                foreach (var account in storeList[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(getSendAddress))
                                    {

                                        IList<Top.Api.Response.CainiaoWaybillIiSearchResponse.AddressDtoDomain> List = account.ShippAddressCols;
                                        if (List.Count > 0)
                                        {
                                            foreach (var address in List)
                                            {
                                                string sAddress = address.Province + address.City + address.District + address.Detail;
                                                // An account address matches when its
                                                // Province+City+District+Detail, joined with no
                                                // separator, appears anywhere in the saved text.
                                                // Example: parts "P","C","D","X" match the saved
                                                // text "P C D X"? No, but they match "PCDX-door 3".
                                                if (getSendAddress.Contains(sAddress))
                                                {
                                                    //订单付款网点与保存的网点一致
                                                    isGetShop = true;
                                                    accountDoamin = account;
                                                    break;
                                                }
                                            }

                                        }

                                    }
                                    else
                                    {
                                        //新用户没有保存数据
                                        isGetShop = false;
                                    }
                                }
                            }
                            else
                            {
                                // At least one account must have Quantity above 0. Otherwise this
                                // method returns the zero-quota message at once.
                                foreach (var account in storeList[0].BranchAccountCols)
                                {
                                    if (account.Quantity > 0)
                                    {
                                        isQuse = true;
                                        break;
                                    }
                                }


                                if (!isQuse)
                                {
                                    // Returning here stops the loop, so orders after this one are
                                    // not processed and messages gathered earlier in showMsg are
                                    // not returned.
                                    errorMsg = bo.Logisticscompany + "的可用单数是：" + 0 + "，需要找网点帮加单号。";
                                    return errorMsg;
                                }


                                // Only this path sets isDzmd to true, and the value is later
                                // passed to OrderPrintByCaiNiaoPresenter.GetNewDzmdCode.
                                isDzmd = true;

                                // A matching account with no quota still sets isGetShop to true
                                // but leaves accountDoamin null. That sends the order to the
                                // branch further down that reads the first account's addresses.
                                foreach (var account in storeList[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(getSendAddress))
                                    {

                                        IList<Top.Api.Response.CainiaoWaybillIiSearchResponse.AddressDtoDomain> List = account.ShippAddressCols;
                                        if (List.Count > 0)
                                        {
                                            foreach (var address in List)
                                            {
                                                string sAddress = address.Province + address.City + address.District + address.Detail;
                                                if (getSendAddress.Contains(sAddress))
                                                {
                                                    //订单付款网点与保存的网点一致
                                                    isGetShop = true;
                                                    if (account.Quantity <= 0)
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        accountDoamin = account;
                                                        break;
                                                    }

                                                }
                                            }

                                        }

                                    }
                                    else
                                    {
                                        //新用户没有保存数据
                                        isGetShop = false;
                                    }
                                }
                            }

                            // With no address match, CpType 1 and 4 take the first account. Other
                            // types take the first account only when it has quota, otherwise
                            // accountDoamin stays null.
                            if (!isGetShop)
                            {
                                //订单付款网点与保存的网点不一致
                                if (storeList[0].CpType == 1 || storeList[0].CpType == 4)
                                {
                                    accountDoamin = storeList[0].BranchAccountCols[0];
                                }
                                else
                                {
                                    if (storeList[0].BranchAccountCols[0].Quantity > 0)
                                    {
                                        accountDoamin = storeList[0].BranchAccountCols[0].Quantity > 0 ? storeList[0].BranchAccountCols[0] : null;

                                    }

                                }

                            }


                            if (accountDoamin != null)
                            {
                                //发货地址
                                IList<Top.Api.Response.CainiaoWaybillIiSearchResponse.AddressDtoDomain> List = accountDoamin.ShippAddressCols;

                                // Because && binds tighter than ||, this is true for every CpType
                                // 1 subscription, and for CpType 4 only when the account has no
                                // shipping addresses. For CpType 1, the Join address fields are
                                // therefore never filled here.
                                if (storeList[0].CpType == 1 || storeList[0].CpType == 4 && (List == null || List.Count <= 0))
                                {
                                    isDzmd = false;
                                }
                                else if (List.Count > 0)
                                {
                                    if (!string.IsNullOrEmpty(getSendAddress))
                                    {
                                        bool IsNoGetSendAddress = true;
                                        // The loop has no break, so when several addresses match,
                                        // the last one fills the Join fields.
                                        foreach (var address in List)
                                        {
                                            string sAddress = address.Province + address.City + address.District + address.Detail;
                                            if (getSendAddress.Contains(sAddress))
                                            {
                                                IsNoGetSendAddress = false;
                                                bo.JoinProvince = address.Province;
                                                bo.JoinCity = address.City;
                                                bo.JoinArea = address.District;
                                                bo.JoinDetailAddress = address.Detail;
                                            }
                                        }
                                        // If no address matched the saved text, the account's
                                        // first shipping address is used.
                                        if (IsNoGetSendAddress)//没有取到网点的发货地址：不是该网点直接下拉第一个
                                        {
                                            bo.JoinProvince = List[0].Province;
                                            bo.JoinCity = List[0].City;
                                            bo.JoinArea = List[0].District;
                                            bo.JoinDetailAddress = List[0].Detail;
                                        }

                                    }
                                    else
                                    {
                                        bo.JoinProvince = List[0].Province;
                                        bo.JoinCity = List[0].City;
                                        bo.JoinArea = List[0].District;
                                        bo.JoinDetailAddress = List[0].Detail;
                                    }
                                }
                            }
                            else if (storeList[0].BranchAccountCols.Count > 0)
                            {
                                IList<Top.Api.Response.CainiaoWaybillIiSearchResponse.AddressDtoDomain> List = storeList[0].BranchAccountCols[0].ShippAddressCols;
                                if (storeList[0].CpType == 1 || storeList[0].CpType == 4 && (List == null || List.Count <= 0))
                                {
                                    isDzmd = false;
                                }
                                else if (List.Count > 0)
                                {
                                    bo.JoinProvince = List[0].Province;
                                    bo.JoinCity = List[0].City;
                                    bo.JoinArea = List[0].District;
                                    bo.JoinDetailAddress = List[0].Detail;
                                }
                            }
                        }
                        else
                        {
                            // Opens the purchase flow and returns at once, so the remaining orders
                            // are left unprocessed.
                            AddDzmdInfoPresenter.BuyDzOrderPrint();
                            errorMsg = "未订购";
                            return errorMsg;
                        }
                        #endregion
                    }
                    //转化
                    Bill_orders order = GetConvertOrder(bo);
                    // The converted order carries the PrintedShopId and Join sender fields set
                    // above, which the waybill presenter receives.
                    boTemp = new Bill_orders();
                    // Uses the same case-insensitive share flag as the check region, so the
                    // account checks and the presenter choice always agree.
                    if (isIsv.ToLower() != "true")
                    {
                        boTemp = OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(order, ordercodes, bo.PrintedShopId, isDzmd, 49);
                    }
                    else
                    {
                        boTemp = CNWaybillCodeGetPresenter.GetNewDzmdCode(order, ordercodes, 49);
                    }
                    
                    if (!string.IsNullOrEmpty(boTemp.ErrorMsg))
                    {

                        // Plain assignment, so this message replaces all earlier text in showMsg,
                        // including messages from the branch-network route.
                        showMsg = boTemp.ErrorMsg + "；";
                    }
                    else
                    {
                        // A successful Cainiao order is saved twice: alone through
                        // UpdateOrderLogisticNo, then with all earlier successes through
                        // UpLogisticsNosFunction.
                        GetBill(bo, boTemp, bo.PrintedShopId);
                        listTemp = new List<Bill_order>();
                        listTemp.Add(bo);
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listTemp);
                        updatedOrderList.Add(bo);
                        UpLogisticsNosFunction(updatedOrderList);
                    }
                }

            }
            return showMsg;
        }
        /// <summary>
        /// 获取转化后的Bill_orders
        /// </summary>
        /// <param name="bill_order"></param>
        /// <returns></returns>
        public Jalrero.OrderCommon.Common.DbEntity.Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            // Builds a new Bill_orders field by field from bill_order. Several fields such as
            // TemplateUrl, Buyernick and Logisticsprinttime are assigned twice with the same
            // value, and JdPromiseType is read from JDPromiseType.
            Jalrero.OrderCommon.Common.DbEntity.Bill_orders order = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
            order.Id = bill_order.Id;
            order.Shopid = bill_order.Shopid;
            order.Receiverdistrictid = bill_order.Receiverdistrictid;
            order.Deliveryaddressid = bill_order.Deliveryaddressid;
            order.Receivermobile = bill_order.Receivermobile;
            order.Receiverphone = bill_order.Receiverphone;
            order.Logisticscompanyid = bill_order.Logisticscompanyid;
            order.Logisticsno = bill_order.Logisticsno;
            order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            order.Receivername = bill_order.Receivername;
            order.Buyernick = bill_order.Buyernick;
            order.Buyername = bill_order.Buyername;
            order.Logisticscompany = bill_order.Logisticscompany;
            order.JoinProvince = bill_order.JoinProvince;
            order.JoinCity = bill_order.JoinCity;
            order.JoinArea = bill_order.JoinArea;
            order.JoinDetailAddress = bill_order.JoinDetailAddress;
            order.Ordercode = bill_order.Ordercode;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.DealType = bill_order.DealType;
            order.Islogisticsprinted = bill_order.Islogisticsprinted;
            order.Productname = bill_order.Productname;
            order.Logisticsprinter = bill_order.Logisticsprinter;
            order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
            order.Logisticsprinttime = bill_order.Logisticsprinttime;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.Nums = bill_order.Nums;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.Receiverdistrict = bill_order.Receiverdistrict;
            order.IsPackage = bill_order.IsPackage;
            order.PrintedShopId = bill_order.PrintedShopId;
            order.ShortAddress = bill_order.ShortAddress;
            order.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            order.Buyernick = bill_order.Buyernick;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            order.Paytime = bill_order.Paytime;
            order.Tradetime = bill_order.Tradetime;
            order.Deliveryprintno = bill_order.Deliveryprintno;
            order.JdLogisticsNo = bill_order.JdLogisticsNo;
            order.Road = bill_order.Road;
            order.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
            order.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
            order.JDPackgeNum = bill_order.JDPackgeNum;
            order.StartStation = bill_order.StartStation;
            order.EndStation = bill_order.EndStation;
            order.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            order.Logisticsprinttime = bill_order.Logisticsprinttime;
            order.ZDLogisticsno = bill_order.ZDLogisticsno;
            order.Payment = bill_order.Payment;
            order.State = bill_order.State;
            order.Postfee = bill_order.Postfee;
            order.PrintCount = bill_order.PrintCount;
            order.PddReceiverdistrictid = bill_order.PddReceiverdistrictid;
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;
            order.PddReceiverDistrict = bill_order.PddReceiverDistrict;
            order.PddReceiverStreetAddress = bill_order.PddReceiverStreetAddress;
            order.JdPromiseType = bill_order.JDPromiseType;
            order.SiteName = bill_order.SiteName;
            order.JDTransType = bill_order.JDTransType;
            return order;
        }

        /// <summary>
        /// Reverse conversion that copies only part of the fields. Paytime, Tradetime,
        /// Logisticsprinttime, Payment, State, ZDLogisticsno, KcSaleCheckInCode and the JD routing
        /// fields keep the defaults of a new Bill_order.
        /// </summary>
        public jalrero.MTOrderPrint.DbEntity.Bill_order GetConvertOrder(Jalrero.OrderCommon.Common.DbEntity.Bill_orders bill_order)
        {
            Bill_order order = new Bill_order();
            order.Id = bill_order.Id;
            order.Shopid = bill_order.Shopid;
            order.Receiverdistrictid = bill_order.Receiverdistrictid;
            order.Deliveryaddressid = bill_order.Deliveryaddressid;
            order.Receivermobile = bill_order.Receivermobile;
            order.Receiverphone = bill_order.Receiverphone;
            order.Logisticscompanyid = bill_order.Logisticscompanyid;
            order.Logisticsno = bill_order.Logisticsno;
            order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            order.Receivername = bill_order.Receivername;
            order.Buyernick = bill_order.Buyernick;
            order.Buyername = bill_order.Buyername;
            order.Logisticscompany = bill_order.Logisticscompany;
            order.JoinProvince = bill_order.JoinProvince;
            order.JoinCity = bill_order.JoinCity;
            order.JoinArea = bill_order.JoinArea;
            order.JoinDetailAddress = bill_order.JoinDetailAddress;
            order.Ordercode = bill_order.Ordercode;
            order.TemplateUrl = bill_order.TemplateUrl;
            order.DealType = bill_order.DealType;
            order.Islogisticsprinted = bill_order.Islogisticsprinted;
            order.Productname = bill_order.Productname;
            order.Logisticsprinter = bill_order.Logisticsprinter;
            order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;

            order.TemplateUrl = bill_order.TemplateUrl;
            order.Nums = bill_order.Nums;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.Receiverdistrict = bill_order.Receiverdistrict;
            order.IsPackage = bill_order.IsPackage;
            order.PrintedShopId = bill_order.PrintedShopId;
            order.ShortAddress = bill_order.ShortAddress;
            order.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
            order.Buyernick = bill_order.Buyernick;
            order.Buyermessage = bill_order.Buyermessage;
            order.Orderremark = bill_order.Orderremark;
            order.KcSaleCheckCode = bill_order.KcSaleCheckCode;
            order.Deliveryprintno = bill_order.Deliveryprintno;
            order.Postfee = bill_order.Postfee;
            order.PrintCount = bill_order.PrintCount;
            order.PddReceiverdistrictid = bill_order.PddReceiverdistrictid;
            order.EncryptedData = bill_order.EncryptedData;
            order.Signature = bill_order.Signature;
            order.Ver = bill_order.Ver;
            order.PddReceiverDistrict = bill_order.PddReceiverDistrict;
            order.PddReceiverStreetAddress = bill_order.PddReceiverStreetAddress;
            return order;
        }

        /// <summary>
        /// Returns one converted item per input order, in the same order, and an empty list for
        /// empty input. Unlike the single-order overload, it does not copy Paytime, Tradetime,
        /// Payment, State, ZDLogisticsno, KcSaleCheckInCode, JdLogisticsNo, Road, the cross and
        /// station codes or JDPackgeNum.
        /// </summary>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> GetConvertOrder(IList<Bill_order> bill_orderlist)
        {
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> billList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            foreach (var bill_order in bill_orderlist)
            {
                Jalrero.OrderCommon.Common.DbEntity.Bill_orders order = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                order.Id = bill_order.Id;
                order.Shopid = bill_order.Shopid;
                order.Receiverdistrictid = bill_order.Receiverdistrictid;
                order.Deliveryaddressid = bill_order.Deliveryaddressid;
                order.Receivermobile = bill_order.Receivermobile;
                order.Receiverphone = bill_order.Receiverphone;
                order.Logisticscompanyid = bill_order.Logisticscompanyid;
                order.Logisticsno = bill_order.Logisticsno;
                order.Receiverstreetaddress = bill_order.Receiverstreetaddress;
                order.Receivername = bill_order.Receivername;
                order.Buyernick = bill_order.Buyernick;
                order.Buyername = bill_order.Buyername;
                order.Logisticscompany = bill_order.Logisticscompany;
                order.JoinProvince = bill_order.JoinProvince;
                order.JoinCity = bill_order.JoinCity;
                order.JoinArea = bill_order.JoinArea;
                order.JoinDetailAddress = bill_order.JoinDetailAddress;
                order.Ordercode = bill_order.Ordercode;
                order.TemplateUrl = bill_order.TemplateUrl;
                order.DealType = bill_order.DealType;
                order.Islogisticsprinted = bill_order.Islogisticsprinted;
                order.Productname = bill_order.Productname;
                order.Logisticsprinter = bill_order.Logisticsprinter;
                order.Logisticsprinttmpname = bill_order.Logisticsprinttmpname;
                order.Logisticsprinttime = bill_order.Logisticsprinttime;
                order.TemplateUrl = bill_order.TemplateUrl;
                order.Nums = bill_order.Nums;
                order.Buyermessage = bill_order.Buyermessage;
                order.Orderremark = bill_order.Orderremark;
                order.Receiverdistrict = bill_order.Receiverdistrict;
                order.IsPackage = bill_order.IsPackage;
                order.PrintedShopId = bill_order.PrintedShopId;
                order.ShortAddress = bill_order.ShortAddress;
                order.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
                order.Buyernick = bill_order.Buyernick;
                order.Buyermessage = bill_order.Buyermessage;
                order.Orderremark = bill_order.Orderremark;
                order.KcSaleCheckCode = bill_order.KcSaleCheckCode;
                order.Deliveryprintno = bill_order.Deliveryprintno;
                order.Postfee = bill_order.Postfee;
                order.PrintCount = bill_order.PrintCount;
                order.PddReceiverdistrictid = bill_order.PddReceiverdistrictid;
                order.EncryptedData = bill_order.EncryptedData;
                order.Signature = bill_order.Signature;
                order.Ver = bill_order.Ver;
                order.PddReceiverDistrict = bill_order.PddReceiverDistrict;
                order.PddReceiverStreetAddress = bill_order.PddReceiverStreetAddress;
                order.JdPromiseType = bill_order.JDPromiseType;
                order.SiteName = bill_order.SiteName;
                order.JDTransType = bill_order.JDTransType;
                billList.Add(order);
            } 
            return billList;
        }
        /// <summary>
        /// Runs the delivery-slip print flow: reload each order, save salespeople, group the orders
        /// for printing, print, then report the printed count.
        /// </summary>
        public void DeliveryPrinted(IList<Bill_order> billOrderList,bool isUnite)
        {
            IList<Bill_order> updatenumOrder = new List<Bill_order>();
            foreach (Bill_order bill in billOrderList)
            {
                Bill_order billTemp = _orderListService.GetOrder(bill.Id);
                if (billTemp.Isdeliveryprinted == 0)
                {
                    updatenumOrder.Add(billTemp);
                }
            }

            //保存业务员
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            //保存第二面的相关，并拆分校验
            Dictionary<string, IList<Bill_order>> printContent;
            // The second argument is true here and false in DeliveryPrintedView. This is the only
            // difference in how the two methods call SaveAndUniteOrder.
            printContent = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);

            // Printer and InvoiceTmp are read from the printer/template presenter after grouping,
            // so they hold whatever that presenter has at this point.
            _ordersPrintDeliveryService.DeliveryPrinted(printContent, _ChoosePrinterAndTmpPresenter.Printer,
                _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            // Counts the list returned by SaveOrder, not the grouped dictionary.
            UploadPrintedNums(billOrderList.Count, false);
        } 

     /// <summary>
     /// billOrderList must not be empty. An empty list leaves shopidStore as "", and
     /// Convert.ToInt32 on the single empty piece throws.
     /// </summary>
     public void DeliveryPrintedView(IList<Bill_order> billOrderList,bool isUnite)
        {
            //保存业务员
            string shopidStore = string.Empty;
            // Collects distinct shop ids as comma-separated text. Wrapping both sides in commas
            // keeps "5" from matching inside "15". Example: shops 5, 15, 5 give "5,15".
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (i == 0)
                {
                    shopidStore = billOrderList[i].Shopid.ToString();
                }
                else
                {
                    if (!(("," + shopidStore + ",").Contains("," + billOrderList[i].Shopid.ToString() + ",")))
                    {
                        shopidStore = shopidStore + "," + billOrderList[i].Shopid.ToString();
                    }
                }
            }

            string[] shopidall = shopidStore.Split(',');
            string qrcodeUrl=string.Empty;
            foreach (string shopids in shopidall)
            {
                // Only shops whose Sysid is 1 get a QR code URL cached in config under their id.
                Sys_shop shopInfo = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(Convert.ToInt32(shopids));
                if (shopInfo.Sysid == 1)
                {
                    string qrcodeUrlStore = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", shopids, "");
                    if (string.IsNullOrEmpty(qrcodeUrlStore))
                    {
                        // The URL is requested for the first order's shop, not for the shop id
                        // being checked. It is stored under shopids.
                        qrcodeUrl = GetQrcodeUrl(billOrderList[0].Shopid);
                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "qrcodeurl", shopids, qrcodeUrl);
                    }
                }
            }

            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);
            Dictionary<string, IList<Bill_order>> printContent;

            {
                // Same save-then-group order as DeliveryPrinted, but the result goes to the view
                // service and no printed count is uploaded.
                printContent = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);

                _ordersPrintDeliveryService.DeliveryPrintedView(printContent, _ChoosePrinterAndTmpPresenter.Printer,
                _ChoosePrinterAndTmpPresenter.InvoiceTmp);

            }

        }

     /// <summary>
     /// Returns an empty string for every shop id, so the cached value stays empty and each later
     /// call runs the lookup again.
     /// </summary>
     public string GetQrcodeUrl(int shopid)
     {
         return string.Empty;
        }

        /// <summary>
        /// 物流单打印（单次打印）---多个物流
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo"></param>
        public void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // lognticsnoReturn is filled by the print service through ref and decides the message
            // shown after printing. billss collects the orders to report afterwards.
            string lognticsnoReturn = string.Empty;
            IList<Bill_order> billss = new List<Bill_order>();
            //保存所选择的业务员
            printNameAndSinglePrintInfo = _ChooseSalerPresenter.SaveOrder(printNameAndSinglePrintInfo);
            //对所选择的订单打印
            _ordersPrintLogisticsPluralityService.LogisticsPrinted(printNameAndSinglePrintInfo, ref lognticsnoReturn);
            IList<Bill_order> billTempList;
            Bill_order billTemp;

            //打印成功后改变的信息
            foreach (string name in printNameAndSinglePrintInfo.Keys)
            {
                // The outer keys group by one name and the inner keys by template, and each inner
                // value is a list of orders.
                foreach (string tmp in printNameAndSinglePrintInfo[name].Keys)
                {
                    billTempList = printNameAndSinglePrintInfo[name][tmp];
                    foreach (Bill_order bill in billTempList)
                    {
                        // Reloads each order by Id and marks it printed. This happens for every
                        // order passed in, whatever text the print service put in
                        // lognticsnoReturn.
                        billTemp = _orderListService.GetOrder(bill.Id);
                        billTemp.Islogisticsprinted = 1;
                        _orderListService.SaveOrder(billTemp);
                        // Adds the caller's object, not the reloaded one, so
                        // UpLogisticsNosFunction receives the values as they were passed in.
                        billss.Add(bill);

                    }
                }
            }

            // Text that contains the order-number marker opens the record window as a modal
            // dialog. Any other text is shown as a plain message.
            if (!string.IsNullOrEmpty(lognticsnoReturn))
            {
                //显示订单错误信息
                if (lognticsnoReturn.Contains("订单编号"))
                {
                    // ShowLogisticsNoRecordView must be a Windows Forms Form for the cast on the
                    // next line. ShowDialog blocks until the window closes, so logistics numbers
                    // are uploaded only after that.
                    ShowLogisticsNoRecordView.Start(lognticsnoReturn);
                    ((System.Windows.Forms.Form)ShowLogisticsNoRecordView).ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(lognticsnoReturn);
                }
            }
            if (billss != null && billss.Count > 0)
            {
                // Runs after the dialog or message, once for all printed orders together.
                UpLogisticsNosFunction(billss);
            }

        }
        #endregion
    }
}
