/*
 * Gets courier waybill numbers for the selected orders, saves them back onto the orders and
 * refreshes the print views. SetPrintInfoViewDzmd first stores the print-mode choice and groups
 * the orders with ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany. It then searches shops
 * for a subscription with a usable branch account and, per group, fills the sender address,
 * obtains or updates a number through GetLogisticsID or UpdateLogicticsID, writes rows with
 * GetBill and saves the numbers. SetPrintInfoViewWD and SetPrintInfoWD read a customer id and
 * password from GetAccount, prompt once through AddKdInfoPresenter when either is missing, then
 * send one courier request per group and copy the returned number onto every order in it. The
 * error text collected while grouping decides whether a grid is refreshed or the text is shown.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.View;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.Common;
using System;
using System.Collections;
using jalrero.OrderSaleQuery.IService;
using jalrero.Common.DalFactory;
using OBTEVO;
using YunDaSDK;
using Top.Api.Util;
using System.Web;
using Top.Api;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Tool.ExpressApi.ExpressService;
using Top.Api.Domain;
using jalrero.Tool.LoadingPicture;
using Renrafen.ToolBox.CallBack;
using jalrero.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Linq;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.IView;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using jalrero.OrderSaleQuery.IView;
using Jalrero.OrderCommon.DeliveryTmp;


namespace jalrero.OrderSaleQuery.Presenter
{
    /// <summary>
    /// 打印预览中心
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 设置打印快递的面单(电子)
        /// </summary>
        /// <param name="_billOrderList">打印快递的订单集合</param>
        /// <param name="isUnite">是否组合打印</param>
        /// <param name="isSF">是否顺丰</param>
        /// <param name="isCaiNiaoPrint">是否菜鸟打印true是，false不是</param>
        public void SetPrintInfoViewDzmd(IList<Bill_order> _billOrderList,bool isUnite,bool isSF,bool isCaiNiaoPrint)
        {
            // The flag is stored as the text "true" or "false" because the user config holds
            // strings.
            string isStrCaiNiaoPrint = string.Empty;
            if (isCaiNiaoPrint)
            {
                isStrCaiNiaoPrint = "true";
            }
            else
            {
                isStrCaiNiaoPrint = "false";
            }
            // The choice is written before any subscription check, so it is kept even when the
            // method later ends with a quantity tip or a purchase prompt.
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", isStrCaiNiaoPrint);

            #region 验证是否开通服务(如果没有开通就购买新的)
            // Set to true inside the print loop when the accepted subscription's first entry has
            // CpType 2, then passed to CheckPrint and GetLogisticsID; once set it stays true for
            // the remaining groups.
            bool isShowUploadBtn = false;//是否显示揽收一键下单按钮
            // Id of the shop whose subscription is used for the requests; it stays 0 unless one of
            // the search branches below accepts a shop.
            int tempShopID = 0;
            // Collects "number:message;" entries returned by CheckPrint. They are shown after the
            // grid refresh, and only when the grouping produced no error text.
            string tipMsg = string.Empty;//提示信息
            Dictionary<string, IList<Bill_order>> dicBillOrder =new Dictionary<string,IList<Bill_order>>();
            string errMsg = string.Empty;
            // Each value list is printed as one waybill further down, with its first order
            // carrying the request data. A non-empty errMsg does not stop the number requests; it
            // only replaces the grid refresh with a message at the end.
            dicBillOrder = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out errMsg);
            // Holds the list returned by the most recent IsBuyService call. After the search it
            // belongs to the accepted shop, or to the last shop tried when none was accepted, and
            // both the print loop and the final tip check read it.
            IList<WaybillApplySubscriptionInfo> isBuyCol =null;
            Bill_order tempBillOrder = null;
            // Set when a tried shop's first entry has CpType 2 but was not accepted. When no shop
            // is accepted, it chooses the quantity tip over the purchase prompt.
            bool isPickup = false;//是否有包月网点账号
            // Passed to CheckPrint, GetLogisticsID and UpdateLogicticsID. The search sets it to
            // true for accepted shops outside the sysid 1 list, and the explicit-shop branch
            // derives it from Sysid.
            bool isCanPickup = false;//是否可以做一键揽件
            // True once the branch code saved in config has been found among the current shop's
            // branch accounts, even if that branch has no quantity left.
            bool isExistAccount = false;//是否匹配到网点信息
            // True once a branch account with Quantity > 0 has been chosen for the current shop.
            // For CpType 2 subscriptions it is the condition for acceptance.
            bool isQuantity = false;//是否匹配到网点信息且有余量
            // Gate for the whole print loop: the numbers are requested only when a shop's
            // subscription was accepted.
            bool isCanDoPickup = false;//是否能一建下单
            // Branch account whose ShippAddressCols later supply the sender address. It is reset
            // to null for each shop tried, so it always belongs to the shop last examined.
            WaybillBranchAccount SelectAccount = null;
           
            // When this holds a shop id, only that shop is checked (the else branch further down).
            // It is parsed with Convert.ToInt32, so non-numeric text throws a FormatException
            // there.
            string cNSelectShopID = ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");//手工执行电子面单商家，解决指定商家执行问题。
            string caiNiaoSenderCode = ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");//保存的店铺id、网点编码和取件地址id 格式（店铺id_网点编码_地址id）
            string branchSenderCode = string.Empty;//网点编码
            string caiNiaoAccountId = string.Empty;//取件地址id
            string tmpCaiNiaoAccId = string.Empty;
            string[] caiNiaoSenderCodeArry;
            // Missing segments leave their fields empty. For example "12_B01_345" gives shop id
            // "12", branch code "B01" and address id "345", while "12" alone gives only the shop
            // id, so no saved branch can match and the first branch account is used instead.
            if (!string.IsNullOrEmpty(caiNiaoSenderCode))
            {
                caiNiaoSenderCodeArry = caiNiaoSenderCode.Split('_');
                if (caiNiaoSenderCodeArry != null && caiNiaoSenderCodeArry.Length > 0)
                {
                    tmpCaiNiaoAccId = caiNiaoSenderCodeArry[0];
                    if (caiNiaoSenderCodeArry.Length > 1)
                    {
                        branchSenderCode = caiNiaoSenderCodeArry[1];
                    }
                    if (caiNiaoSenderCodeArry.Length > 2)
                    {
                        caiNiaoAccountId = caiNiaoSenderCodeArry[2];
                    }
                }
            }
            // The search stops at the first accepted shop. Shops with sysid 1 are tried first;
            // shops with sysid 11 are tried only when the first query returns none or none of them
            // is accepted.
            if (string.IsNullOrEmpty(cNSelectShopID))//未指定商家时先查连锁店铺，再查个人店铺
            {
                int[] NTKOOArry = new int[1] { 1 };//连锁
                // The whole search is keyed on the first order's Logisticscompanyid, so every
                // group is served by the subscription found for that one courier id.
                IList<Sys_shop> NTKOOCol = ShopData.GetShopsBySys(NTKOOArry);
                if (NTKOOCol.Count <= 0)
                {
                    int[] ShiWeiArry = new int[1] { 11 };//个人
                    IList<Sys_shop> shopCol = ShopData.GetShopsBySys(ShiWeiArry);
                    // When neither query returns a shop, the recommendation view is shown.
                    // isBuyCol stays null and isPickup false, so the method later also reaches
                    // AddDzmdInfoPresenter.BuyDzOrderPrint.
                    if (shopCol.Count <= 0)
                    {//没有找到其他店铺信息，直接执行电子面单下单推荐购买
                        _logisticsSinglePrintView.printRecommand();
                    }
                    else
                    {
                        foreach (Sys_shop shop in shopCol)
                        {
                            // The shop that owns the first order is skipped, so in this pass only
                            // other shops' subscriptions are considered.
                            if (shop.Id != _billOrderList[0].Shopid)
                            {
                                // Only the first entry of the returned list is examined below;
                                // later entries never affect the choice.
                                isBuyCol = IsBuyService(_billOrderList[0].Logisticscompanyid, shop.Id);
                                // Reset per shop so that a match or selection from a previously
                                // tried shop cannot carry over to this one.
                                isExistAccount = false; isQuantity = false; SelectAccount = null;
                                // A null result skips the shop without touching isPickup, so such
                                // shops never trigger the quantity tip.
                                if (isBuyCol == null) { continue; }
                                if (isBuyCol != null && isBuyCol.Count > 0)
                                {
                                    if (isBuyCol[0].BranchAccountCols != null && isBuyCol[0].BranchAccountCols.Count > 0)
                                    {
                                        // A saved branch is looked for only when a saved shop id
                                        // exists and equals this shop. The branch whose BranchCode
                                        // equals the saved code is marked as found and selected
                                        // only if its Quantity is above 0, and the loop then
                                        // stops; every other branch is passed over.
                                        foreach (var branch in isBuyCol[0].BranchAccountCols)
                                        {
                                            //指定网点账户的网点编号打印
                                            if (!string.IsNullOrEmpty(tmpCaiNiaoAccId))
                                            {
                                                if (shop.Id == DataConvert.ToInt(tmpCaiNiaoAccId))
                                                {
                                                    if (!string.IsNullOrEmpty(branchSenderCode) && branch.BranchCode == branchSenderCode)
                                                    {
                                                        isExistAccount = true;
                                                        if (branch.Quantity > 0)
                                                        {
                                                            SelectAccount = branch;
                                                            isQuantity = true;
                                                        }
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                isExistAccount = false;
                                            }
                                        }
                                        // Fallback when the saved branch was not found: the first
                                        // branch account is used if it has quantity. A saved
                                        // branch that exists but has Quantity 0 blocks this
                                        // fallback, leaving SelectAccount null and isQuantity
                                        // false for this shop.
                                        if (!isExistAccount)
                                        {
                                            if (isBuyCol[0].BranchAccountCols[0].Quantity > 0)
                                            {
                                                SelectAccount = isBuyCol[0].BranchAccountCols[0];
                                                isQuantity = true;
                                            }
                                        }
                                    }
                                }
                                // && binds tighter than ||, so a shop is accepted when its first
                                // entry has CpType 2 and a branch with quantity was chosen, or
                                // when it has CpType 1 whatever the quantity. Example: CpType 2
                                // with all branches at Quantity 0 is not accepted, sets isPickup
                                // below, and the search moves on.
                                if (isBuyCol.Count > 0 && isBuyCol[0].CpType == 2 && isQuantity != false || isBuyCol.Count > 0 && isBuyCol[0].CpType == 1)
                                {
                                    isCanDoPickup = true;
                                    isCanPickup = true;
                                    // Records the accepted shop for the requests and ends the
                                    // search of this list.
                                    tempShopID = shop.Id;
                                    break;
                                }
                                // Reached only for shops that were not accepted. It marks that a
                                // CpType 2 account exists but had no quantity, which later selects
                                // QuantityTips over the purchase prompt.
                                if (isBuyCol.Count > 0 && isBuyCol[0].CpType == 2)
                                {//有包月网点账号标志
                                    isPickup = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Shops with sysid 1 are checked without excluding the owner of the first
                    // order. Acceptance here leaves isCanPickup false.
                    foreach (Sys_shop shop in NTKOOCol)
                    {
                        isBuyCol = IsBuyService(_billOrderList[0].Logisticscompanyid, shop.Id);
                        // Same per-shop reset as in the sysid 11 pass, so state from the previous
                        // chain shop is dropped.
                        isExistAccount = false; isQuantity = false; SelectAccount = null;
                        if (isBuyCol == null) { continue; }
                        if (isBuyCol != null && isBuyCol.Count > 0)
                        {
                            if (isBuyCol[0].BranchAccountCols != null && isBuyCol[0].BranchAccountCols.Count > 0)
                            {
                                // Same branch matching as in the sysid 11 pass: the saved branch
                                // code counts only when the saved shop id equals this shop.
                                foreach (var branch in isBuyCol[0].BranchAccountCols)
                                {
                                    //指定网点账户的网点编号打印
                                    if (!string.IsNullOrEmpty(tmpCaiNiaoAccId))
                                    {
                                        if (shop.Id == DataConvert.ToInt(tmpCaiNiaoAccId))
                                        {
                                            if (!string.IsNullOrEmpty(branchSenderCode) && branch.BranchCode == branchSenderCode)
                                            {
                                                isExistAccount = true;
                                                if (branch.Quantity > 0)
                                                {
                                                    SelectAccount = branch;
                                                    isQuantity = true;
                                                }
                                                break;
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        isExistAccount = false;
                                    }
                                }
                                // Falls back to the first branch account when the saved branch was
                                // not found, under the same Quantity > 0 rule.
                                if (!isExistAccount)
                                {
                                    if (isBuyCol[0].BranchAccountCols[0].Quantity > 0)
                                    {
                                        SelectAccount = isBuyCol[0].BranchAccountCols[0];
                                        isQuantity = true;
                                    }
                                }
                            }
                        }
                        // Same acceptance rule as in the sysid 11 pass: CpType 2 needs a branch
                        // with quantity, CpType 1 needs none.
                        if (isBuyCol.Count > 0 && isBuyCol[0].CpType == 2 && isQuantity != false || isBuyCol.Count > 0 && isBuyCol[0].CpType == 1)
                        {
                            isCanDoPickup = true;
                            tempShopID = shop.Id;
                            break;
                        }
                        if (isBuyCol.Count > 0 && isBuyCol[0].CpType == 2)
                        {//有包月网点账号标志
                            isPickup = true;
                        }
                    }
                    // No chain shop was accepted, so the individual shops are searched with the
                    // same rules as in the branch for an empty chain list. isPickup keeps any
                    // value set during the chain pass.
                    if (!isCanDoPickup)
                    {
                        int[] ShiWeiArry = new int[1] { 11 };//个人
                        IList<Sys_shop> shopCol = ShopData.GetShopsBySys(ShiWeiArry);
                        foreach (Sys_shop shop in shopCol)
                        {
                            // As in the other sysid 11 pass, the owner of the first order is
                            // skipped.
                            if (shop.Id != _billOrderList[0].Shopid)
                            {
                                isBuyCol = IsBuyService(_billOrderList[0].Logisticscompanyid, shop.Id);
                                isExistAccount = false; isQuantity = false; SelectAccount = null;
                                if (isBuyCol == null) { continue; }
                                if (isBuyCol != null && isBuyCol.Count > 0)
                                {
                                    if (isBuyCol[0].BranchAccountCols != null && isBuyCol[0].BranchAccountCols.Count > 0)
                                    {
                                        foreach (var branch in isBuyCol[0].BranchAccountCols)
                                        {
                                            //指定网点账户的网点编号打印
                                            if (!string.IsNullOrEmpty(tmpCaiNiaoAccId))
                                            {
                                                if (shop.Id == DataConvert.ToInt(tmpCaiNiaoAccId))
                                                {
                                                    if (!string.IsNullOrEmpty(branchSenderCode) && branch.BranchCode == branchSenderCode)
                                                    {
                                                        isExistAccount = true;
                                                        if (branch.Quantity > 0)
                                                        {
                                                            SelectAccount = branch;
                                                            isQuantity = true;
                                                        }
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                isExistAccount = false;
                                            }
                                        }
                                        if (!isExistAccount)
                                        {
                                            if (isBuyCol[0].BranchAccountCols[0].Quantity > 0)
                                            {
                                                SelectAccount = isBuyCol[0].BranchAccountCols[0];
                                                isQuantity = true;
                                            }
                                        }
                                    }
                                }
                                // Acceptance in this pass also sets isCanPickup, unlike the chain
                                // pass above.
                                if (isBuyCol.Count > 0 && isBuyCol[0].CpType == 2 && isQuantity != false || isBuyCol.Count > 0 && isBuyCol[0].CpType == 1)
                                {
                                    isCanDoPickup = true;
                                    isCanPickup = true;
                                    tempShopID = shop.Id;
                                    break;
                                }
                                if (isBuyCol.Count > 0 && isBuyCol[0].CpType == 2)
                                {//有包月网点账号标志
                                    isPickup = true;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Only the configured shop is queried. The flags need no reset here because they
                // still hold their initial false and null values.
                isBuyCol = IsBuyService(_billOrderList[0].Logisticscompanyid, Convert.ToInt32(cNSelectShopID));
                if (isBuyCol != null && isBuyCol.Count > 0)
                {
                    if (isBuyCol[0].BranchAccountCols != null && isBuyCol[0].BranchAccountCols.Count > 0)
                    {
                        foreach (var branch in isBuyCol[0].BranchAccountCols)
                        {
                            //指定网点账户的网点编号打印
                            if (!string.IsNullOrEmpty(tmpCaiNiaoAccId))
                            {
                                // The saved shop id is compared with the configured shop, so the
                                // saved branch counts only when both settings name the same shop.
                                if (Convert.ToInt32(cNSelectShopID) == DataConvert.ToInt(tmpCaiNiaoAccId))
                                {
                                    if (!string.IsNullOrEmpty(branchSenderCode) && branch.BranchCode == branchSenderCode)
                                    {
                                        isExistAccount = true;
                                        if (branch.Quantity > 0)
                                        {
                                            SelectAccount = branch;
                                            isQuantity = true;
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                isExistAccount = false;
                            }
                        }
                        // Fallback to the first branch account with quantity when the saved branch
                        // was not matched.
                        if (!isExistAccount)
                        {
                            if (isBuyCol[0].BranchAccountCols[0].Quantity > 0)
                            {
                                SelectAccount = isBuyCol[0].BranchAccountCols[0];
                                isQuantity = true;
                            }
                        }
                    }
                }
                // The same acceptance rule as in the search loops, with an added null check
                // because this path has no skip for a null result.
                if (isBuyCol != null && isBuyCol.Count > 0 && isBuyCol[0].CpType == 2 && isQuantity != false || isBuyCol != null && isBuyCol.Count > 0 && isBuyCol[0].CpType == 1)
                {
                    isCanDoPickup = true;
                    tempShopID = Convert.ToInt32(cNSelectShopID);
                    // isCanPickup is derived from the shop's Sysid: 1 gives false and any other
                    // value gives true, as in the search branches, where chain shops leave it
                    // false.
                    Sys_shop shop = ShopData.GetShopById(Convert.ToInt32(cNSelectShopID));
                    if (shop.Sysid == 1)
                    {
                        isCanPickup = false;
                    }
                    else
                    {
                        isCanPickup = true;
                    }
                }
                else if (isBuyCol != null && isBuyCol.Count > 0 && isBuyCol[0].CpType == 2)
                {//有包月网点账号标志
                    // A CpType 2 account without quantity on the configured shop leads to the
                    // quantity tip instead of the purchase prompt.
                    isPickup = true;
                }
            }
            #endregion

            // Numbers are requested only with an accepted subscription; otherwise control goes to
            // the tip or purchase branch at the end.
            if (isCanDoPickup)
            {
                #region  查看是否有店铺sf快递信息
                //查看店铺是否有电子面单对应的信息
                if (isSF)
                {
                    // When isSF is set and either the month account or the card number is missing
                    // from config, the add dialog opens. The loop below runs afterwards in either
                    // case, and the values are not read again here.
                    string SFMonthACCADDKD = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                    string SFACADDKD = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                    if (string.IsNullOrEmpty(SFMonthACCADDKD) || string.IsNullOrEmpty(SFACADDKD))
                    {
                        #region 添加电子面单信息
                        AddDzmdInfoPresenter.Start();
                        #endregion
                    }
                }
                #endregion
                // Each group shares one request. Its first order carries the request data and the
                // sender address, and the other orders receive the same result through GetBill and
                // UpdateOrderLogisticNo.
                foreach (string tmpStr in dicBillOrder.Keys)
                {
                    string tmpNukiNo = string.Empty;
                    IList<Bill_order> printOrderCol = dicBillOrder[tmpStr];
                    if (printOrderCol.Count > 0)
                    {
                        tempBillOrder = printOrderCol[0];
                        // For CpType 2 subscriptions the sender fields (Join*) of the first order
                        // are filled from a branch account's pickup address. For CpType 1 the
                        // order's existing values are left as they are.
                        if (isBuyCol[0].CpType == 2)
                        {//包月网点账号：取网点的取件地址
                            isShowUploadBtn = true;
                            if (SelectAccount != null)
                            {
                                IList<WaybillAddress> addressCol = SelectAccount.ShippAddressCols;
                                if (addressCol.Count > 0)
                                {
                                    // When an address id is saved, the address whose
                                    // WaybillAddressId matches it is used. The loop does not
                                    // break, so if several addresses match, the last one's values
                                    // remain.
                                    if (!string.IsNullOrEmpty(caiNiaoAccountId))
                                    {
                                        foreach (WaybillAddress address in addressCol)
                                        {
                                            if (address.WaybillAddressId.ToString() == caiNiaoAccountId)
                                            {
                                                tempBillOrder.JoinProvince = address.Province;
                                                tempBillOrder.JoinCity = address.City;
                                                tempBillOrder.JoinArea = address.Area;
                                                tempBillOrder.JoinDetailAddress = address.AddressDetail;
                                            }
                                        }
                                        // If province, city or area is still empty after the
                                        // search (no saved id matched and the order had none), the
                                        // first address is used. Values the order already held are
                                        // kept when nothing matched.
                                        if (string.IsNullOrEmpty(tempBillOrder.JoinProvince) || string.IsNullOrEmpty(tempBillOrder.JoinCity) || string.IsNullOrEmpty(tempBillOrder.JoinArea))
                                        {
                                            tempBillOrder.JoinProvince = addressCol[0].Province;
                                            tempBillOrder.JoinCity = addressCol[0].City;
                                            tempBillOrder.JoinArea = addressCol[0].Area;
                                            tempBillOrder.JoinDetailAddress = addressCol[0].AddressDetail;
                                        }
                                    }
                                    else
                                    {
                                        // With no saved address id, the account's first pickup
                                        // address is used.
                                        tempBillOrder.JoinProvince = addressCol[0].Province;
                                        tempBillOrder.JoinCity = addressCol[0].City;
                                        tempBillOrder.JoinArea = addressCol[0].Area;
                                        tempBillOrder.JoinDetailAddress = addressCol[0].AddressDetail;
                                    }
                                }
                            }
                            else if (isBuyCol[0].BranchAccountCols.Count > 0)
                            {
                                // Without a selected account, the first branch account's first
                                // address is used if it has one.
                                IList<WaybillAddress> firstAddressCol = isBuyCol[0].BranchAccountCols[0].ShippAddressCols;
                                if (firstAddressCol.Count > 0)
                                {
                                    tempBillOrder.JoinProvince = firstAddressCol[0].Province;
                                    tempBillOrder.JoinCity = firstAddressCol[0].City;
                                    tempBillOrder.JoinArea = firstAddressCol[0].Area;
                                    tempBillOrder.JoinDetailAddress = firstAddressCol[0].AddressDetail;
                                }
                            }
                        }
                        // Only the group's first order gets the flag, because that is the order
                        // passed to CheckPrint, GetLogisticsID and UpdateLogicticsID.
                        tempBillOrder.IsCaiNiaoPrint = isCaiNiaoPrint;//菜鸟打印标志输出门电子面单接口参数
                        Bill_order billOrder = null;
                        // Several orders are joined in list order with commas, for example codes
                        // A1, A2 and A3 give "A1,A2,A3"; a single order uses its own code.
                        if (printOrderCol.Count > 1)
                        {
                            for (int i = 0; i < printOrderCol.Count; i++)
                            {
                                if (i == printOrderCol.Count - 1)
                                {
                                    tmpNukiNo += printOrderCol[i].Ordercode;
                                }
                                else
                                {
                                    tmpNukiNo += printOrderCol[i].Ordercode + ",";
                                }
                            }
                        }
                        else
                        {
                            tmpNukiNo = tempBillOrder.Ordercode;
                        }
                        // When the first order already has both a number and a short address,
                        // CheckPrint runs first. A non-empty reply is added to tipMsg, for example
                        // "7788:message;". The number request below still runs afterwards.
                        if (!string.IsNullOrEmpty(tempBillOrder.Logisticsno) && !string.IsNullOrEmpty(tempBillOrder.ShortAddress))
                        {//批量打印时已存在运单号就直接写入上传队列（前提：已获取单号的同一凭证如果再获取单号不能重新获取）
                            string strUROrderWD = CheckPrint(tempBillOrder, tempShopID, tempBillOrder.Logisticsno, isShowUploadBtn, isCanPickup);
                            if (!string.IsNullOrEmpty(strUROrderWD))
                            {
                                tipMsg += tempBillOrder.Logisticsno + ":" + strUROrderWD + ";";
                            }
                        }
                        //获取打印WD对象
                        if (string.IsNullOrEmpty(tempBillOrder.Logisticsno))
                        {//没有物流单号
                            billOrder = GetLogisticsID(tempBillOrder, isShowUploadBtn, tempShopID, tmpNukiNo, isCanPickup);
                        }
                        else
                        {//已有物流单号
                            if (tempBillOrder.DealType == "0" || tempBillOrder.DealType == "")
                            {
                                billOrder = GetLogisticsID(tempBillOrder, isShowUploadBtn, tempShopID, tmpNukiNo, isCanPickup);
                            }
                            else
                            {
                                //更新物流单号
                                billOrder = UpdateLogicticsID(tempBillOrder, tempShopID, tmpNukiNo, isCanPickup);
                            }
                        }
                        //写入“物流单上传”数据库
                        GetBill(tempBillOrder, billOrder, tempShopID);
                        // The remaining orders of the group get GetBill rows built from the same
                        // billOrder result as the first.
                        if (printOrderCol.Count > 1)
                        {
                            for (int i = 1; i < printOrderCol.Count; i++)
                            {
                                GetBill(printOrderCol[i], billOrder, tempShopID);
                            }
                        }
                        //写入“订单管理”
                        IList<Bill_order> _billOrderList_new = new List<Bill_order>();
                        // UpdateOrderLogisticNo receives a fresh list holding the same order
                        // objects, so the numbers of every order in the group are saved.
                        foreach (var itemOrder in printOrderCol)
                        {
                            _billOrderList_new.Add(itemOrder);
                        }
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(_billOrderList_new);
                    }
                }
                // Grouping errors take priority: with errMsg set, only that message is shown and
                // the grid is not refreshed, although numbers were requested and saved above.
                if (string.IsNullOrEmpty(errMsg))
                {
                    LogisticsPrintSetView.RefDataGrid(dicBillOrder);
                    if (!string.IsNullOrEmpty(tipMsg))
                    {//存在审核失败的订单
                        LogisticsPrintSetView.ShowMsg(tipMsg);
                    }
                }
                else
                {//存在没有关联快递模板的订单
                    LogisticsPrintSetView.ShowMsg(errMsg);
                }
            }
            else
            {
                // No subscription was accepted. If the last IsBuyService call returned entries, or
                // a CpType 2 account without quantity was seen, a quantity tip is shown; otherwise
                // the purchase flow starts.
                if (isBuyCol != null && isBuyCol.Count > 0 || isPickup)
                {
                    // Only the first key is looked at: the loop breaks after it. An empty first
                    // group exits without any tip.
                    foreach (string tmpStr in dicBillOrder.Keys)
                    {
                        IList<Bill_order> printOrderCol = dicBillOrder[tmpStr];
                        if (printOrderCol.Count <= 0)
                        { break; }
                        // The tip names the courier of the first order in the first group.
                        LogisticsPrintSetView.QuantityTips(printOrderCol[0].Logisticscompany);
                        break;
                    }
                }
                else
                {
                    // Also reached after printRecommand when no shop of either sysid exists, since
                    // isBuyCol is then null and isPickup false.
                    AddDzmdInfoPresenter.BuyDzOrderPrint();
                }
            }
        }
        /// <summary>
        /// 设置打印快递的面单(自由版中通、圆通)
        /// </summary>
        /// <param name="kdName">快递公司名称</param>
        /// <param name="_billOrderList">打印快递的订单集合</param>
        /// <param name="isUnite">是否组合打印</param>
        /// <param name="isLogisticsAndDelivery">是否生成物流单与物流配送单</param>
        public void SetPrintInfoViewWD(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            #region 保存销售员
            // The list is replaced by SaveOrder's return value before grouping, so everything
            // below works on that returned list.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            #endregion

            #region 先保存快递公司再获取账号信息
            Dictionary<string, IList<Bill_order>> dicBillOrder = new Dictionary<string, IList<Bill_order>>();
            string errMsg = string.Empty;
            // The same grouping as in the electronic path. errMsg is shown only at the end and
            // does not stop the requests.
            dicBillOrder = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out errMsg);
            #endregion

            #region 获取客户账户信息
            string customerid = string.Empty;
            string password = string.Empty;
            // The account text is split on '_' into customer id and password, for example
            // "C100_pw" gives "C100" and "pw"; any further segments are ignored.
            string kdNameInfo = GetAccount(kdName);
            if (!string.IsNullOrEmpty(kdNameInfo))
            {
                var kdNameInfoArry = kdNameInfo.Split('_');
                if (kdNameInfoArry.Length > 0)
                {
                    customerid = kdNameInfoArry[0];
                    password = kdNameInfoArry[1];
                }
            }
            #endregion

            // When either part is missing, the account dialog opens once and the text is read
            // again. If it is still incomplete the method returns before any request, grid refresh
            // or message.
            if (string.IsNullOrEmpty(customerid) || string.IsNullOrEmpty(password))
            {
                #region 添加快递信息
                AddKdInfoPresenter.Start(kdName);
                #endregion
                kdNameInfo = GetAccount(kdName);
                if (!string.IsNullOrEmpty(kdNameInfo))
                {
                    var kdNameInfoArry = kdNameInfo.Split('_');
                    if (kdNameInfoArry.Length > 0)
                    {
                        customerid = kdNameInfoArry[0];
                        password = kdNameInfoArry[1];
                    }
                }
                if (string.IsNullOrEmpty(customerid) || string.IsNullOrEmpty(password))
                {
                    return;
                }
            }

            #region 下单获取物流单号
            // One request per group. A group without orders is sent with an empty Bill_order and
            // an empty code list.
            foreach (string tmpStr in dicBillOrder.Keys)
            {
                IList<Bill_order> printOrderCol = dicBillOrder[tmpStr];
               
                //获取打印WD对象
                Bill_order billOrder = null;
                if (printOrderCol.Count > 0)
                {
                    billOrder = printOrderCol[0];
                }
                else
                {
                    billOrder = new Bill_order();
                }
                // Codes are joined with trailing commas and then trimmed, for example "A1,A2,"
                // becomes "A1,A2". Trim also removes leading commas.
                var billOrderIds = string.Empty;
                foreach (var order in printOrderCol)
                {
                    billOrderIds += order.Ordercode + ",";
                }
                if (!string.IsNullOrEmpty(billOrderIds))
                {
                    billOrderIds = billOrderIds.Trim(',');
                }

                // Only the 中通 and 圆通 names send a request. Any other kdName makes no request, but
                // the grid is still refreshed at the end.
                if (kdName == "中通")
                {
                    var result = GetZTOResponse(billOrder, customerid, password, billOrderIds);
                    if (!string.IsNullOrEmpty(result))
                    {
                        // A reply without '_' is shown as a message. A reply with '_' is split
                        // into number and short address, for example "7788_ABC" gives Logisticsno
                        // "7788" and ShortAddress "ABC". An empty reply skips the group silently.
                        if (!result.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(result);
                        }
                        else
                        {
                            string logisticsNo = string.Empty;
                            string jj = string.Empty;
                            var resultArray = result.Split('_');
                            if (resultArray.Length > 0)
                            {
                                logisticsNo = resultArray[0];
                                jj = resultArray[1];
                            }
                            //更新对象
                            billOrder.Logisticsno = logisticsNo;
                            billOrder.ShortAddress = jj;
                            // Orders after the first receive the same number and short address, as
                            // they share one waybill.
                            if (printOrderCol.Count > 1)
                            {
                                for (int i = 1; i < printOrderCol.Count; i++)
                                {
                                    printOrderCol[i].Logisticsno = logisticsNo;
                                    printOrderCol[i].ShortAddress = jj;
                                }
                            }
                            //更新数据库
                            IList<Bill_order> _billOrderList_new = new List<Bill_order>();
                            // Assigns the number to every order again, which also covers the first
                            // order, before UpdateOrderLogisticNo saves the whole group.
                            foreach (var itemOrder in printOrderCol)
                            {
                                itemOrder.Logisticsno = logisticsNo;
                                _billOrderList_new.Add(itemOrder);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(printOrderCol);
                        }
                    }
                }
                else if (kdName == "圆通")
                {
                    // Same flow as the 中通 branch, with GetYTOResponse building the request.
                    var result = GetYTOResponse(billOrder, customerid, password, billOrderIds);
                    if (!string.IsNullOrEmpty(result))
                    {
                        if (!result.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(result);
                        }
                        else
                        {
                            string logisticsNo = string.Empty;
                            string jj = string.Empty;
                            var resultArray = result.Split('_');
                            if (resultArray.Length > 0)
                            {
                                logisticsNo = resultArray[0];
                                jj = resultArray[1];
                            }
                            //更新对象
                            billOrder.Logisticsno = logisticsNo;
                            billOrder.ShortAddress = jj;
                            // Copies the number and short address to the remaining orders of the
                            // group.
                            if (printOrderCol.Count > 1)
                            {
                                for (int i = 1; i < printOrderCol.Count; i++)
                                {
                                    printOrderCol[i].Logisticsno = logisticsNo;
                                    printOrderCol[i].ShortAddress = jj;
                                }
                            }
                            //更新数据库
                            IList<Bill_order> _billOrderList_new = new List<Bill_order>();
                            foreach (var itemOrder in printOrderCol)
                            {
                                itemOrder.Logisticsno = logisticsNo;
                                _billOrderList_new.Add(itemOrder);
                            }
                            // Saves the numbers for all orders of the group.
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(printOrderCol);
                        }
                    }
                }
            }
            #endregion

            #region 展示结果
            // Grouping errors replace the grid refresh, even when some groups received numbers
            // above.
            if (string.IsNullOrEmpty(errMsg))
            {
                LogisticsPrintSetView.RefDataGrid(dicBillOrder);
            }
            else
            {//存在没有关联快递模板的订单
                LogisticsPrintSetView.ShowMsg(errMsg);
            }
            #endregion
        }
        /// <summary>
        /// 设置打印快递的面单(自由版)
        /// </summary>
        /// <param name="kdName">快递公司名称</param>
        /// <param name="_billOrderList">打印快递的订单集合</param>
        /// <param name="isUnite">是否组合打印</param>
        /// <param name="isLogisticsAndDelivery">是否生成物流单与物流配送单</param>
        public void SetPrintInfoWD(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            #region 保存销售员
            // Same preparation as SetPrintInfoViewWD: the list returned by SaveOrder replaces the
            // input.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            #endregion

           #region 先保存快递公司再获取账号信息
           Dictionary<string, IList<Bill_order>> dicBillOrder = new Dictionary<string, IList<Bill_order>>();
            string errMsg = string.Empty;
            // Groups the orders; each group below gets one courier request.
            dicBillOrder = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out errMsg);
            #endregion

            #region 获取客户账户信息
            string customerid = string.Empty;
            string password = string.Empty;
            // Same "customerid_password" split and single retry through the account dialog as in
            // SetPrintInfoViewWD.
            string kdNameInfo = GetAccount(kdName);
            if (!string.IsNullOrEmpty(kdNameInfo))
            {
                var kdNameInfoArry = kdNameInfo.Split('_');
                if (kdNameInfoArry.Length > 0)
                {
                    customerid = kdNameInfoArry[0];
                    password = kdNameInfoArry[1];
                }
            }
            #endregion

            if (string.IsNullOrEmpty(customerid) || string.IsNullOrEmpty(password))
            {
                #region 添加快递信息
                AddKdInfoPresenter.Start(kdName);
                #endregion
                kdNameInfo = GetAccount(kdName);
                if (!string.IsNullOrEmpty(kdNameInfo))
                {
                    var kdNameInfoArry = kdNameInfo.Split('_');
                    if (kdNameInfoArry.Length > 0)
                    {
                        customerid = kdNameInfoArry[0];
                        password = kdNameInfoArry[1];
                    }
                }
                // Still no complete account after the dialog: the method returns without sending
                // requests or showing anything.
                if (string.IsNullOrEmpty(customerid) || string.IsNullOrEmpty(password))
                {
                    return;
                }
            }

            #region 下单获取物流单号
            // 韵达 orders are built and sent here through YunDaSDK; 中通 and 圆通 use the shared
            // response helpers in the else branch.
            if (kdName == "韵达")
            {
                foreach (string tmpStr in dicBillOrder.Keys)
                {
                    IList<Bill_order> printOrderCol = dicBillOrder[tmpStr];

                    #region 韵达订单下载

                    //获取Bill_order对象
                    Bill_order billOrder = null;
                    // The first order supplies sender, receiver, items and remarks; a group
                    // without orders is sent with an empty Bill_order.
                    if (printOrderCol.Count > 0)
                    {
                        billOrder = printOrderCol[0];
                    }
                    else
                    {
                        billOrder = new Bill_order();
                    }
                    #region 韵达面单tmpNukiNo
                    // Each group produces one Orders request holding a single Order.
                    YunDaSDK.Orders request = new YunDaSDK.Orders();
                    List<YunDaSDK.Order> list = new List<YunDaSDK.Order>();
                    //订单赋值
                    string tmpNukiNo = string.Empty;
                    // Joined order codes, trimmed of commas, for example "A1,A2". The same text is
                    // put into both order_serial_no and khddh.
                    foreach (Bill_order order in printOrderCol)
                    {
                        tmpNukiNo += order.Ordercode + ",";
                    }
                    if (!string.IsNullOrEmpty(tmpNukiNo))
                    {
                        tmpNukiNo = tmpNukiNo.Trim(',');
                    }

                    //发件人
                    YunDaSDK.Order order01 = new YunDaSDK.Order();
                    order01.order_serial_no = tmpNukiNo;
                    order01.khddh = tmpNukiNo;
                    // Sender data comes from the first order's Deliveryaddressid. city joins
                    // province, city and district with no separator (for example "P"+"C"+"D" gives
                    // "PCD"), address adds the street, and the single phone value fills both
                    // mobile and phone.
                    DeliveryDetail deliveryDetail = GetDeleveryDetail(billOrder.Deliveryaddressid);
                    YunDaSDK.Sender from = new YunDaSDK.Sender();
                    from.name = deliveryDetail.DeliveryContact;
                    from.city = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict;
                    from.address = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + deliveryDetail.DeliveryStreetaddress;
                    from.mobile = deliveryDetail.DeleveryPhone;
                    from.phone = deliveryDetail.DeleveryPhone;
                    order01.sender = from;

                    //收件人
                    ReceiverDetail rec = GetReceiverDetail(billOrder);
                    // The receiver is built the same way from GetReceiverDetail for the first
                    // order, with the consignee phone in both phone fields.
                    YunDaSDK.Receiver receiver = new YunDaSDK.Receiver();
                    receiver.name = rec.OrderReceivername;
                    receiver.city = rec.Province + rec.City + rec.Area;
                    receiver.address = rec.Province + rec.City + rec.Area + rec.OrderReceiverstreetaddress;
                    receiver.mobile = rec.ConsigneePhone;
                    receiver.phone = rec.ConsigneePhone;
                    order01.receiver = receiver;

                    //商品明细
                    List<YunDaSDK.Item> itemList = new List<YunDaSDK.Item>();
                    YunDaSDK.Items items = new YunDaSDK.Items();
                    // Only one item is sent, built from the first order's product name, count and
                    // buyer message.
                    YunDaSDK.Item item1 = new YunDaSDK.Item();

                    #region 获取已引用名称与规格编码
                    // Builds a text line for each product of the first order: short title or else
                    // product name, then outer code and sell property, each followed by "-", then
                    // the quantity if non-zero, then a newline. Example: "Tee", "T1", "Red", 2
                    // gives "Tee-T1-Red-2\n"; with Nums 0 the line ends in "-".
                    string csvalue01 = string.Empty;
                    var shopProCol = _batchEditPrintInfoService.GetOrderProductList(billOrder.Id);
                    foreach (var var in shopProCol)
                    {
                        if (!string.IsNullOrEmpty(var.Shorttitle))
                        {
                            csvalue01 += var.Shorttitle + "-";
                        }
                        else
                        {
                            csvalue01 += var.Productname + "-";
                        }
                        if (!string.IsNullOrEmpty(var.Outercode))
                        {
                            csvalue01 += var.Outercode + "-";
                        }
                        if (!string.IsNullOrEmpty(var.Productsellproperty))
                        {
                            csvalue01 += var.Productsellproperty + "-";
                        }
                        if (var.Nums != 0)
                        {
                            csvalue01 += var.Nums;
                        }
                        csvalue01 += "\n";
                    }
                    // The total uses the first order's Nums, for example "…\n共2件", not a sum over
                    // the group.
                    csvalue01 = csvalue01 + "共" + billOrder.Nums + "件";

                    //商品明细：货品名称关键字
                    item1.name = billOrder.Productname;
                    //商品明细：商品数量
                    item1.number = billOrder.Nums;
                    //商品明细：商品属性（商品备注）
                    item1.remark = billOrder.Buyermessage;
                    // The item list holds just this one item.
                    itemList.Add(item1);
                    items.item = itemList;
                    order01.items = items;

                    //商品明细：规格编码
                    order01.cus_area1 = csvalue01;

                    #region 商品明细：增值服务（订单标识）
                    // Combines buyer message and seller remark. With no buyer message, "；卖家备注：x"
                    // loses its leading full-width semicolon through the Trim, giving "卖家备注：x";
                    // with both present the joining semicolon stays.
                    string cusarea2 = string.Empty;
                    if (!string.IsNullOrEmpty(billOrder.Buyermessage))
                    {
                        cusarea2 += "买家留言：" + billOrder.Buyermessage;
                    }
                    if (!string.IsNullOrEmpty(billOrder.Orderremark))
                    {
                        cusarea2 += "；卖家备注：" + billOrder.Orderremark;
                    }
                    if (!string.IsNullOrEmpty(cusarea2))
                    {
                        cusarea2 = cusarea2.Trim('；');
                    }
                    
                    //商品明细：增值服务（订单标识）
                    order01.cus_area2 = cusarea2;

                    #endregion

                    #endregion


                    list.Add(order01);


                    request.order = list;

                    //网络请求
                    YunDaSDK.RequestVO req = new YunDaSDK.RequestVO();
                    // Credentials come from the account text read above. version and request are
                    // fixed values, and the order list is serialized to XML by obj2Xml.
                    req.partnerid = customerid;
                    req.password = password;
                    req.version = "1.0";
                    req.request = "data";
                    req.xmldata = YunDaSDK.DataTransform.obj2Xml(typeof(YunDaSDK.Orders), request);


                    // The raw reply string is deserialized into ResponseVO. A null result skips
                    // the group without any message.
                    string result = YunDaSDK.InterfaceAPI.CreateOrder(req);
                    YunDaSDK.ResponseVO response = (YunDaSDK.ResponseVO)YunDaSDK.DataTransform.Deserialize(typeof(YunDaSDK.ResponseVO), result);
                    if (response == null)
                    {
                        continue;
                    }

                    // A status of "0" means the order failed and its msg is shown. Otherwise
                    // mail_no is written to every order of the group, saved, and pdf_info is sent
                    // to CallDirectPrintService for printing.
                    YunDaSDK.ResponseData responseData = (YunDaSDK.ResponseData)response.responseData;
                    if (responseData.status == "0") // 提交失败
                    {
                        LogisticsSinglePrintView.ShowMsg(responseData.msg);
                    }
                    else
                    {
                        IList<Bill_order> _billOrderList_new = new List<Bill_order>();
                        foreach (var itemorder in printOrderCol)
                        {
                            itemorder.Logisticsno = responseData.mail_no;
                            _billOrderList_new.Add(itemorder);
                        }
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(printOrderCol);
                        CallDirectPrintService(responseData.pdf_info);
                    }
                    #endregion

                    #endregion
                }
            }
            else
            {
                // The 中通 and 圆通 branches repeat the request and save steps of SetPrintInfoViewWD,
                // but they close the settings view and refresh the multi-order view instead.
                if (kdName == "中通")
                {
                    foreach (string tmpStr in dicBillOrder.Keys)
                    {
                        IList<Bill_order> printOrderCol = dicBillOrder[tmpStr];

                        //获取打印WD对象
                        Bill_order billOrder = null;
                        // A group without orders is sent with an empty Bill_order.
                        if (printOrderCol.Count > 0)
                        {
                            billOrder = printOrderCol[0];
                        }
                        else
                        {
                            billOrder = new Bill_order();
                        }
                        // Comma-joined order codes with the outer commas trimmed, sent with the
                        // request.
                        var billOrderIds = string.Empty;
                        foreach (var order in printOrderCol)
                        {
                            billOrderIds += order.Ordercode + ",";
                        }
                        if (!string.IsNullOrEmpty(billOrderIds))
                        {
                            billOrderIds = billOrderIds.Trim(',');
                        }

                        // The same reply rules as in SetPrintInfoViewWD: text without '_' is an
                        // error message, and "number_shortaddress" is applied to the group.
                        var result = GetZTOResponse(billOrder, customerid, password, billOrderIds);
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (!result.Contains("_"))
                            {
                                LogisticsSinglePrintView.ShowMsg(result);
                            }
                            else
                            {
                                string logisticsNo = string.Empty;
                                string jj = string.Empty;
                                var resultArray = result.Split('_');
                                if (resultArray.Length > 0)
                                {
                                    logisticsNo = resultArray[0];
                                    jj = resultArray[1];
                                }
                                //更新对象
                                billOrder.Logisticsno = logisticsNo;
                                billOrder.ShortAddress = jj;
                                // The remaining orders receive the same number and short address.
                                if (printOrderCol.Count > 1)
                                {
                                    for (int i = 1; i < printOrderCol.Count; i++)
                                    {
                                        printOrderCol[i].Logisticsno = logisticsNo;
                                        printOrderCol[i].ShortAddress = jj;
                                    }
                                }
                                //更新数据库
                                IList<Bill_order> _billOrderList_new = new List<Bill_order>();
                                // Assigns the number to every order and saves the whole group.
                                foreach (var itemOrder in printOrderCol)
                                {
                                    itemOrder.Logisticsno = logisticsNo;
                                    _billOrderList_new.Add(itemOrder);
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(printOrderCol);
                            }
                        }
                    }
                   
                    // Without grouping errors, the settings view is cast to Form and closed before
                    // the multi-order grid refreshes; the cast throws InvalidCastException if the
                    // view is not a Form. With errors, only the message is shown.
                    if (string.IsNullOrEmpty(errMsg))
                    {
                        ((Form)LogisticsPrintSetView).Close();
                        LogisticsPluralityPrintView.RefDataGrid(dicBillOrder);
                    }
                    else
                    {
                        LogisticsPrintSetView.ShowMsg(errMsg);
                    }
                    // Reports the count of the whole list returned by SaveOrder, whether or not
                    // each request succeeded and whether or not errMsg was set.
                    UploadPrintedNums(_billOrderList.Count, true);
                }
                else if (kdName == "圆通")
                {
                    // Same flow as the 中通 branch, using GetYTOResponse.
                    foreach (string tmpStr in dicBillOrder.Keys)
                    {
                        IList<Bill_order> printOrderCol = dicBillOrder[tmpStr];

                        //获取打印WD对象
                        Bill_order billOrder = null;
                        if (printOrderCol.Count > 0)
                        {
                            billOrder = printOrderCol[0];
                        }
                        else
                        {
                            billOrder = new Bill_order();
                        }
                        var billOrderIds = string.Empty;
                        foreach (var order in printOrderCol)
                        {
                            billOrderIds += order.Ordercode + ",";
                        }
                        if (!string.IsNullOrEmpty(billOrderIds))
                        {
                            billOrderIds = billOrderIds.Trim(',');
                        }

                        // An empty reply skips the group; text without '_' is shown as a message.
                        var result = GetYTOResponse(billOrder, customerid, password, billOrderIds);
                        if (!string.IsNullOrEmpty(result))
                        {
                            if (!result.Contains("_"))
                            {
                                LogisticsSinglePrintView.ShowMsg(result);
                            }
                            else
                            {
                                string logisticsNo = string.Empty;
                                string jj = string.Empty;
                                var resultArray = result.Split('_');
                                if (resultArray.Length > 0)
                                {
                                    logisticsNo = resultArray[0];
                                    jj = resultArray[1];
                                }
                                //更新对象
                                billOrder.Logisticsno = logisticsNo;
                                billOrder.ShortAddress = jj;
                                // The remaining orders receive the same number and short address.
                                if (printOrderCol.Count > 1)
                                {
                                    for (int i = 1; i < printOrderCol.Count; i++)
                                    {
                                        printOrderCol[i].Logisticsno = logisticsNo;
                                        printOrderCol[i].ShortAddress = jj;
                                    }
                                }
                                //更新数据库
                                IList<Bill_order> _billOrderList_new = new List<Bill_order>();
                                foreach (var itemOrder in printOrderCol)
                                {
                                    itemOrder.Logisticsno = logisticsNo;
                                    _billOrderList_new.Add(itemOrder);
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(printOrderCol);
                            }
                        }
                    }

                    // The same close, refresh and error handling as the 中通 branch.
                    if (string.IsNullOrEmpty(errMsg))
                    {
                        ((Form)LogisticsPrintSetView).Close();
                        LogisticsPluralityPrintView.RefDataGrid(dicBillOrder);
                    }
                    else
                    {
                        LogisticsPrintSetView.ShowMsg(errMsg);
                    }
                    // The count again covers all orders in the list, including groups whose
                    // request returned an error.
                    UploadPrintedNums(_billOrderList.Count, true);
                }
                else
                {
                    // Any other courier name gets only this message: no request is sent and no
                    // printed count is reported.
                    LogisticsPrintSetView.ShowMsg("暂时不支持此电子面单（网点账号）版！");
                }
            }
            #endregion
           
        }                                             

        /// <summary>
        /// 验证快递公司是否必须选择设计师
        /// </summary>
        /// <returns></returns>
        public string CheckSaler()
        {
            // Returns the text from _ChooseSalerPresenter.Check unchanged, so callers read its
            // meaning from that presenter.
            return _ChooseSalerPresenter.Check();
        }
    }
}
