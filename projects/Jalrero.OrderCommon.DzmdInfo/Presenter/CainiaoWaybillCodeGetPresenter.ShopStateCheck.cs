/*
 * Works out which shop and Cainiao waybill account a print job should use for one logistics
 * company, then hands the job to a background worker that fetches waybill numbers. When no shop id
 * is saved in user config, CheckCaiNiaoState scans shops of system 1 and then system 11; otherwise
 * it checks the saved shop. For each shop it resolves a saved send address, matches that address
 * against the shipping addresses of the accounts returned by GetDzmdApiInfo.IsBuyService, and
 * stops at the first shop that qualifies. The returned CaiNiaoEntity carries the shop id, account,
 * search result and send address, the same kinds of values GetInfoFromAPIDZMD takes.
 * GetInfoFromAPIDZMD packs its values into an object array in a fixed order for a progress-bar
 * run. GetInfoDZMDCopy unpacks that order, builds one PrintEntity per print-number key, starts one
 * background thread on the list and waits on its event handle.
 */
#region using

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Response;
using WaybillApplySubscriptionInfoDomain = Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain;
using WaybillBranchAccountDomain = Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain;

#endregion

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class OrderPrintByCaiNiaoPresenter
    {
        /// <summary>
        /// 检查菜鸟是否拥有物流权限
        /// </summary>
        /// <returns></returns>
        public CaiNiaoEntity CheckCaiNiaoState(int billShopId, int billLogisticscompanyid)
        {
            //当前表单选中的店铺ID
            var curChooseShopid = 0;
            // Set to true at two points: when a shop opens in the pass that runs because no system
            // 1 shop exists, and on the saved-shop path when that shop's Sysid is not 1. Every
            // other path leaves it false.
            var isFenxiao = false;
            // Becomes true when a shop passes the open test. In the scan it also stops the shop
            // loop and decides whether the system 11 shops still need to be tried after the system
            // 1 shops.
            var isOpen = false;
            // Set to true whenever a CpType 2 shop is examined without opening. Nothing sets it
            // back to false, so the result can carry IsRecommand and IsOpen both true when a later
            // shop opens.
            var isRecommand = false;
            // True once a saved send address matched any account's shipping address for the
            // current shop. For CpType other than 1 or 4 it is set even when that account has no
            // remaining Quantity, and its value decides whether the first-account fallback runs.
            var addressMatched = false;
            // Tracks whether branch was assigned while examining the current shop. Unlike branch,
            // it is reset at the start of every shop, so the CpType 2 open test uses it rather
            // than branch being non-null.
            var accountChosen = false;
            // Holds a shop id as text. When it is empty, the shops are scanned. When it is not
            // empty, it is parsed with Convert.ToInt32, which throws FormatException or
            // OverflowException if the text is not a valid Int32.
            var SaveSendGoodsAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
            // Ends up holding the address resolved for the last shop examined, which is the opened
            // shop whenever one opens. It is returned in the entity as SendAddress.
            var sendAddress = string.Empty;

            // Replaced with each shop's IsBuyService result, and only element 0 of it is ever
            // inspected. Because it is returned as SearchList, it reflects the opened shop, or the
            // last shop tried when none opened.
            List<WaybillApplySubscriptionInfoDomain> searchdomain = null;
            // The chosen account. It is never cleared between shops, so it keeps whatever the last
            // assignment left in it, possibly from a shop that did not open.
            WaybillBranchAccountDomain branch = null;
            //查询表单上是否有选中店铺,有登陆id下单
            if (string.IsNullOrEmpty(SaveSendGoodsAddress))
            {
                // System id 1 shops are looked up first. Their count picks between the two scan
                // orders below.
                var sysids = new[] { 1 };
                var PDDlist = ToolServer.ShopData.GetShopsBySys(sysids);
                // Only a non-null, empty result takes this branch and goes straight to the system
                // 11 shops. A non-empty result, or a null one, falls to the else branch, which
                // walks PDDlist first.
                if (PDDlist != null && PDDlist.Count <= 0)
                {
                    var sysid = new[] { 11 };
                    // If this list is null or empty, no shop is examined, and the result keeps
                    // shopID 0, IsOpen false and a null Branch and SearchList.
                    var list = ToolServer.ShopData.GetShopsBySys(sysid);
                    if (list != null && list.Count > 0)
                    {
                        // Shops are tried in list order. The break after a shop opens means
                        // earlier shops win over later ones.
                        foreach (var item in list)
                        {
                            // Both flags are per-shop state. Without this reset, a match or choice
                            // from a previous shop would skip this shop's fallback or make a
                            // CpType 2 shop look open.
                            addressMatched = false;
                            accountChosen = false;
                            // Asks for this shop's subscription info for the bill's logistics
                            // company. A null or empty result skips the shop entirely, so it can
                            // neither open nor set isRecommand.
                            searchdomain = GetDzmdApiInfo.IsBuyService(billLogisticscompanyid, item.Id);
                            // The per-shop key is the shop id followed by a fixed suffix. For
                            // example, shop 12 reads key "12SaveSendGoodsAddress"; an unset key
                            // yields the empty default.
                            sendAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                                 item.Id + "SaveSendGoodsAddress", "");
                            if (string.IsNullOrEmpty(sendAddress))
                            {
                                // Used only when the per-shop key is empty. This shared key stores
                                // one shop id and one address joined by an underscore, so it can
                                // supply an address for at most one shop.
                                var save = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                                      "SaveSendGoodsAddress", "");
                                //获取上次发货地址对应的店铺ID
                                var lastsaveid = 0;

                                if (!string.IsNullOrEmpty(save))
                                {
                                    // Example: "12_PCDX" splits into "12" and "PCDX". Only segment
                                    // 1 is used as the address, so any text after a second
                                    // underscore is not carried over.
                                    var saveids = save.Split('_');

                                    //获取发货地址前面的ID
                                    if (saveids.Length > 0)
                                        lastsaveid = DataConvert.ToInt(saveids[0]);

                                    //如果上次发货地址对应的店铺id和当前的店铺ID相等则赋值
                                    if (lastsaveid == item.Id)
                                    {
                                        // The recovered address is written under the per-shop key.
                                        // Later calls then read it directly instead of going
                                        // through the shared key.
                                        sendAddress = saveids[1];
                                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress",
                                             item.Id + "SaveSendGoodsAddress", sendAddress);
                                    }
                                }
                            }
                            // All account selection below uses only searchdomain[0]. Any further
                            // subscription entries returned for the shop are ignored.
                            if (searchdomain != null && searchdomain.Count > 0)
                            {
                                // With no accounts listed, matching and the fallback are skipped,
                                // but the open test below still runs. A CpType 1 or 4 shop then
                                // opens with branch left as it was.
                                if (searchdomain[0].BranchAccountCols != null &&
                                         searchdomain[0].BranchAccountCols.Count > 0)
                                {
                                    // For CpType 1 and 4, an account is accepted without looking
                                    // at Quantity. The other branch below requires Quantity above
                                    // zero before taking an account.
                                    if (searchdomain[0].CpType == 1 || searchdomain[0].CpType == 4)
                                    {
                                        // The loop over accounts does not stop once a match is
                                        // found; the break only leaves the inner address loop. A
                                        // later account whose address matches exactly can
                                        // therefore replace branch. Once addressMatched is true, the
                                        // contains-match pass below is skipped for the remaining
                                        // accounts.
                                        foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                                        {
                                            // sendAddress is fixed for the whole shop, so either
                                            // every account goes through the matching passes or
                                            // none does.
                                            if (!string.IsNullOrEmpty(sendAddress))
                                            {
                                                //获取账号的寄件地址
                                                var addressDtoDomains = waybillBranchAccountDomain.ShippAddressCols;
                                                // An account with zero shipping addresses cannot
                                                // match and leaves the flags untouched for this
                                                // account.
                                                if (addressDtoDomains.Count > 0)
                                                {
                                                    //优先匹配全的
                                                    foreach (var addressDtoDomain in addressDtoDomains)
                                                    {
                                                        // The parts are joined with no separator. Example:
                                                        // Province "P", City "C", District "D" and Detail
                                                        // "X" give "PCDX", and the saved address must use
                                                        // the same joined form.
                                                        var address = addressDtoDomain.Province +
                                                                        addressDtoDomain.City +
                                                                        addressDtoDomain.District +
                                                                        addressDtoDomain.Detail;
                                                        // An ordinal, whole-string equality test. Any
                                                        // difference in spacing or punctuation sends the
                                                        // account on to the looser contains pass.
                                                        if (sendAddress == address)
                                                        {
                                                            addressMatched = true;
                                                            branch = waybillBranchAccountDomain;
                                                            accountChosen = true;
                                                            break;
                                                        }
                                                    }
                                                    // The looser pass matches when the saved address
                                                    // contains the account's joined address. Example:
                                                    // saved "PCDX-5" contains "PCDX", so the account is
                                                    // taken.
                                                    if (!addressMatched)
                                                    {
                                                        foreach (var addressDtoDomain in addressDtoDomains)
                                                        {
                                                            var address =
                                                                addressDtoDomain.Province +
                                                                addressDtoDomain.City + addressDtoDomain.District +
                                                                addressDtoDomain.Detail;
                                                            if (sendAddress.Contains(address))
                                                            {
                                                                addressMatched = true;
                                                                branch = waybillBranchAccountDomain;
                                                                accountChosen = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                                addressMatched = false;
                                        }
                                    }
                                    else
                                    {
                                        // For CpType other than 1 or 4, a match on an account with
                                        // Quantity <= 0 still sets addressMatched but leaves branch unset.
                                        // Because addressMatched is then true, the fallback below is skipped
                                        // for this shop.
                                        foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                                        {
                                            // Same matching as the CpType 1 and 4 branch, except
                                            // that a matched account is taken only if it still has
                                            // Quantity above zero.
                                            if (!string.IsNullOrEmpty(sendAddress))
                                            {
                                                //获取账号的寄件地址
                                                var addressDtoDomains = waybillBranchAccountDomain.ShippAddressCols;
                                                if (addressDtoDomains.Count > 0)
                                                {
                                                    //优先匹配全的
                                                    foreach (var addressDtoDomain in addressDtoDomains)
                                                    {
                                                        var address = addressDtoDomain.Province +
                                                                        addressDtoDomain.City +
                                                                        addressDtoDomain.District +
                                                                        addressDtoDomain.Detail;
                                                        if (sendAddress == address)
                                                        {
                                                            addressMatched = true;
                                                            // Breaking here keeps addressMatched true but leaves
                                                            // branch and accountChosen unchanged. A CpType 2
                                                            // shop matched only this way does not pass the open
                                                            // test unless accountChosen was already set.
                                                            if (waybillBranchAccountDomain.Quantity <= 0)
                                                                break;
                                                            branch = waybillBranchAccountDomain;
                                                            accountChosen = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!addressMatched)
                                                    {
                                                        foreach (var addressDtoDomain in addressDtoDomains)
                                                        {
                                                            var address =
                                                                addressDtoDomain.Province +
                                                                addressDtoDomain.City + addressDtoDomain.District +
                                                                addressDtoDomain.Detail;
                                                            // Example: saved "PCDX-5" contains account address
                                                            // "PCDX", but an account Quantity of 0 only marks
                                                            // the match and does not choose the account.
                                                            if (sendAddress.Contains(address))
                                                            {
                                                                addressMatched = true;
                                                                if (waybillBranchAccountDomain.Quantity <= 0)
                                                                    break;
                                                                branch = waybillBranchAccountDomain;
                                                                accountChosen = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                                addressMatched = false;
                                        }
                                    }
                                    // This fallback runs only when no address matched at all. That
                                    // includes the case where no send address is saved, because
                                    // the else branches reset addressMatched to false.
                                    if (!addressMatched)
                                    {
                                        // Accounts are checked in the order returned by the
                                        // service. The first one that qualifies is taken and the
                                        // loop stops.
                                        foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                                        {
                                            // For CpType 1 or 4, the first account is taken as is.
                                            // For other types, the first account with Quantity > 0
                                            // is taken. If no account qualifies, branch and accountChosen
                                            // keep their earlier values.
                                            if (searchdomain[0].CpType == 1 || searchdomain[0].CpType == 4)
                                            {
                                                branch = waybillBranchAccountDomain;
                                                accountChosen = true;
                                                break;
                                            }
                                            // Reached only for CpType other than 1 and 4, because
                                            // those types break out on the first account above.
                                            if (waybillBranchAccountDomain.Quantity > 0)
                                            {
                                                branch = waybillBranchAccountDomain;
                                                accountChosen = true;
                                                break;
                                            }
                                        }
                                    }
                                }


                                // A CpType 2 shop counts as open only if an account was set
                                // through accountChosen, while CpType 1 and 4 count as open even when
                                // branch is null. addressMatched and accountChosen are reset at the start of each
                                // shop.
                                if (((searchdomain.Count > 0 && searchdomain[0].CpType == 2 && accountChosen &&
                                     searchdomain[0].CpType == 2)
                                     || (searchdomain.Count > 0 && ((searchdomain[0].CpType == 1) ||
                                         searchdomain[0].CpType == 4))))
                                {
                                    // The scan stops at the first shop that opens. That shop's id
                                    // becomes the result's shopID, and searchdomain keeps that
                                    // shop's data for SearchList.
                                    isOpen = true;
                                    isFenxiao = true;
                                    curChooseShopid = item.Id;
                                    break;
                                }
                                // Reached only when the shop did not open. For CpType 2 that means
                                // no account with remaining Quantity was chosen.
                                if (searchdomain.Count > 0 && searchdomain[0].CpType == 2)
                                {
                                    isRecommand = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Applies the same per-shop steps to the system 1 shops. A shop that opens
                    // here ends the whole scan, because the system 11 pass below runs only while
                    // isOpen is false.
                    foreach (var item in PDDlist)
                    {
                        addressMatched = false;
                        accountChosen = false;
                        searchdomain = GetDzmdApiInfo.IsBuyService(billLogisticscompanyid, item.Id);
                        sendAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                             item.Id + "SaveSendGoodsAddress", "");
                        // Same fallback to the shared "id_address" key as in the system 11 pass,
                        // with the recovered address copied to this shop's own key.
                        if (string.IsNullOrEmpty(sendAddress))
                        {
                            var save = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                                  "SaveSendGoodsAddress", "");
                            //获取上次发货地址对应的店铺ID
                            var lastsaveid = 0;

                            if (!string.IsNullOrEmpty(save))
                            {
                                var saveids = save.Split('_');

                                //获取发货地址前面的ID
                                if (saveids.Length > 0)
                                    lastsaveid = DataConvert.ToInt(saveids[0]);

                                //如果上次发货地址对应的店铺id和当前的店铺ID相等则赋值
                                if (lastsaveid == item.Id)
                                {
                                    sendAddress = saveids[1];
                                    ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress",
                                          item.Id + "SaveSendGoodsAddress", sendAddress);
                                }
                            }
                        }

                        if (searchdomain != null && searchdomain.Count > 0)
                        {
                            // Uses only the first subscription entry. With no accounts, a CpType 1
                            // or 4 shop can still open below.
                            if (searchdomain[0].BranchAccountCols != null && searchdomain[0].BranchAccountCols.Count > 0)
                            {
                                if (searchdomain[0].CpType == 1 || searchdomain[0].CpType == 4)
                                {
                                    // addressMatched is not reset between accounts. After one
                                    // account matches, later accounts try only the exact pass and
                                    // can still replace branch on an exact match.
                                    foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                                    {
                                        if (!string.IsNullOrEmpty(sendAddress))
                                        {
                                            //获取账号的寄件地址
                                            var addressDtoDomains = waybillBranchAccountDomain.ShippAddressCols;
                                            if (addressDtoDomains.Count > 0)
                                            {
                                                //优先匹配全的
                                                foreach (var addressDtoDomain in addressDtoDomains)
                                                {
                                                    var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                    if (sendAddress == address)
                                                    {
                                                        addressMatched = true;
                                                        branch = waybillBranchAccountDomain;
                                                        accountChosen = true;
                                                        break;
                                                    }
                                                }
                                                if (!addressMatched)
                                                {
                                                    foreach (var addressDtoDomain in addressDtoDomains)
                                                    {
                                                        var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                        if (sendAddress.Contains(address))
                                                        {
                                                            addressMatched = true;
                                                            branch = waybillBranchAccountDomain;
                                                            accountChosen = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            addressMatched = false;
                                    }
                                }
                                else
                                {
                                    // For other CpType values, a matching account with Quantity <=
                                    // 0 sets addressMatched without setting branch, so the fallback is
                                    // skipped.
                                    foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                                    {
                                        // Each account's shipping addresses are tried first by
                                        // exact equality and then by containment. A matched
                                        // account is used only when its Quantity is above zero.
                                        if (!string.IsNullOrEmpty(sendAddress))
                                        {
                                            //获取账号的寄件地址
                                            var addressDtoDomains = waybillBranchAccountDomain.ShippAddressCols;
                                            if (addressDtoDomains.Count > 0)
                                            {
                                                //优先匹配全的
                                                foreach (var addressDtoDomain in addressDtoDomains)
                                                {
                                                    var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                    if (sendAddress == address)
                                                    {
                                                        addressMatched = true;
                                                        if (waybillBranchAccountDomain.Quantity <= 0)
                                                            break;
                                                        branch = waybillBranchAccountDomain;
                                                        accountChosen = true;
                                                        break;
                                                    }
                                                }
                                                if (!addressMatched)
                                                {
                                                    foreach (var addressDtoDomain in addressDtoDomains)
                                                    {
                                                        var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                        if (sendAddress.Contains(address))
                                                        {
                                                            addressMatched = true;
                                                            if (waybillBranchAccountDomain.Quantity <= 0)
                                                                break;
                                                            branch = waybillBranchAccountDomain;
                                                            accountChosen = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                            addressMatched = false;
                                    }
                                }
                                // Picks the first qualifying account when the saved address
                                // matched nothing, including when no address was saved.
                                if (!addressMatched)
                                {
                                    foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                                    {
                                        if (searchdomain[0].CpType == 1 || searchdomain[0].CpType == 4)
                                        {
                                            branch = waybillBranchAccountDomain;
                                            accountChosen = true;
                                            break;
                                        }
                                        if (waybillBranchAccountDomain.Quantity > 0)
                                        {
                                            branch = waybillBranchAccountDomain;
                                            accountChosen = true;
                                            break;
                                        }
                                    }
                                }
                            }


                            // CpType 2 needs an account chosen for this shop. CpType 1 and 4 open
                            // unconditionally once the lookup returned data.
                            if (((searchdomain.Count > 0 && searchdomain[0].CpType == 2 && accountChosen) || (searchdomain.Count > 0 && ((searchdomain[0].CpType == 1) || searchdomain[0].CpType == 4))))
                            {
                                // Unlike the system 11 pass above, this path leaves isFenxiao
                                // false when a system 1 shop opens.
                                isOpen = true;
                                curChooseShopid = item.Id;
                                break;
                            }
                            // Marks that a CpType 2 shop was seen but had no usable account.
                            // Scanning continues with the next shop.
                            if (searchdomain.Count > 0 && searchdomain[0].CpType == 2)
                            {
                                isRecommand = true;
                            }
                        }
                    }
                    // The system 11 shops are tried only when no system 1 shop opened. branch
                    // carries over from the loop above into this one.
                    if (!isOpen)
                    {
                        var sysid = new[] { 11 };
                        // The system 11 list is walked here without checking it for null first.
                        var list = ToolServer.ShopData.GetShopsBySys(sysid);
                        foreach (var item in list)
                        {
                            // The flags are reset per shop, but branch is not, so a failing system
                            // 11 shop can leave an account from an earlier shop in branch.
                            addressMatched = false;
                            accountChosen = false;
                            searchdomain = GetDzmdApiInfo.IsBuyService(billLogisticscompanyid, item.Id);
                            sendAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                                 item.Id + "SaveSendGoodsAddress", "");
                            // Resolves the address from the shared key when this shop's own key is
                            // empty, persisting a recovered value under the per-shop key.
                            if (string.IsNullOrEmpty(sendAddress))
                            {
                                var save = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                                   "SaveSendGoodsAddress", "");
                                //获取上次发货地址对应的店铺ID
                                var lastsaveid = 0;

                                if (!string.IsNullOrEmpty(save))
                                {
                                    var saveids = save.Split('_');

                                    //获取发货地址前面的ID
                                    if (saveids.Length > 0)
                                        lastsaveid = DataConvert.ToInt(saveids[0]);

                                    //如果上次发货地址对应的店铺id和当前的店铺ID相等则赋值
                                    if (lastsaveid == item.Id)
                                    {
                                        sendAddress = saveids[1];
                                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress",
                                             item.Id + "SaveSendGoodsAddress", sendAddress);
                                    }
                                }
                            }
                            if (searchdomain != null && searchdomain.Count > 0)
                            {
                                if (searchdomain[0].BranchAccountCols != null && searchdomain[0].BranchAccountCols.Count > 0)
                                {
                                    // Same CpType split as before: types 1 and 4 accept an address
                                    // match without checking Quantity.
                                    if (searchdomain[0].CpType == 1 || searchdomain[0].CpType == 4)
                                    {
                                        foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                                        {
                                            if (!string.IsNullOrEmpty(sendAddress))
                                            {
                                                //获取账号的寄件地址
                                                var addressDtoDomains = waybillBranchAccountDomain.ShippAddressCols;
                                                if (addressDtoDomains.Count > 0)
                                                {
                                                    //优先匹配全的
                                                    foreach (var addressDtoDomain in addressDtoDomains)
                                                    {
                                                        var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                        if (sendAddress == address)
                                                        {
                                                            addressMatched = true;
                                                            branch = waybillBranchAccountDomain;
                                                            accountChosen = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!addressMatched)
                                                    {
                                                        foreach (var addressDtoDomain in addressDtoDomains)
                                                        {
                                                            var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                            if (sendAddress.Contains(address))
                                                            {
                                                                addressMatched = true;
                                                                branch = waybillBranchAccountDomain;
                                                                accountChosen = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                                addressMatched = false;
                                        }
                                    }
                                    else
                                    {
                                        // Other types accept a matched account only if its
                                        // Quantity is above zero.
                                        foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                                        {
                                            if (!string.IsNullOrEmpty(sendAddress))
                                            {
                                                //获取账号的寄件地址
                                                var addressDtoDomains = waybillBranchAccountDomain.ShippAddressCols;
                                                if (addressDtoDomains.Count > 0)
                                                {
                                                    //优先匹配全的
                                                    foreach (var addressDtoDomain in addressDtoDomains)
                                                    {
                                                        var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                        if (sendAddress == address)
                                                        {
                                                            addressMatched = true;
                                                            if (waybillBranchAccountDomain.Quantity <= 0)
                                                                break;
                                                            branch = waybillBranchAccountDomain;
                                                            accountChosen = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!addressMatched)
                                                    {
                                                        foreach (var addressDtoDomain in addressDtoDomains)
                                                        {
                                                            var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                            if (sendAddress.Contains(address))
                                                            {
                                                                addressMatched = true;
                                                                if (waybillBranchAccountDomain.Quantity <= 0)
                                                                    break;
                                                                branch = waybillBranchAccountDomain;
                                                                accountChosen = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                                addressMatched = false;
                                        }
                                    }
                                    // The fallback runs when no address matched for this shop.
                                    if (!addressMatched)
                                    {
                                        foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                                        {
                                            if (searchdomain[0].CpType == 1 || searchdomain[0].CpType == 4)
                                            {
                                                branch = waybillBranchAccountDomain;
                                                accountChosen = true;
                                                break;
                                            }
                                            if (waybillBranchAccountDomain.Quantity > 0)
                                            {
                                                branch = waybillBranchAccountDomain;
                                                accountChosen = true;
                                                break;
                                            }
                                        }
                                    }
                                }


                                // Same open test as the other passes. When a shop opens here, the
                                // code sets shopID and stops the loop, but does not touch
                                // isFenxiao.
                                if (((searchdomain.Count > 0 && searchdomain[0].CpType == 2 && accountChosen) || (searchdomain.Count > 0 && ((searchdomain[0].CpType == 1) || searchdomain[0].CpType == 4))))
                                {
                                    isOpen = true;
                                    curChooseShopid = item.Id;
                                    break;
                                }
                                // Reached only for a shop that did not open, so isRecommand
                                // records a CpType 2 shop without an account.
                                if (searchdomain.Count > 0 && searchdomain[0].CpType == 2)
                                {
                                    isRecommand = true;
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                //如果表单中选中了店铺，判断选中的是否开启礼物物流
                searchdomain = GetDzmdApiInfo.IsBuyService(billLogisticscompanyid, Convert.ToInt32(SaveSendGoodsAddress));
                // The saved shop id text is used directly as the key prefix, so "12" reads
                // "12SaveSendGoodsAddress", matching the keys the scan writes for shop 12.
                sendAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                     SaveSendGoodsAddress + "SaveSendGoodsAddress", "");
                if (string.IsNullOrEmpty(sendAddress))
                {
                    var save = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                          "SaveSendGoodsAddress", "");
                    //获取上次发货地址对应的店铺ID
                    var lastsaveid = 0;

                    if (!string.IsNullOrEmpty(save))
                    {
                        var saveids = save.Split('_');

                        //获取发货地址前面的ID
                        if (saveids.Length > 0)
                            lastsaveid = DataConvert.ToInt(saveids[0]);

                        //如果上次发货地址对应的店铺id和当前的店铺ID相等则赋值
                        if (lastsaveid == Convert.ToInt32(SaveSendGoodsAddress))
                        {
                            sendAddress = saveids[1];
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress",
                                  SaveSendGoodsAddress + "SaveSendGoodsAddress", sendAddress);
                        }
                    }
                }

                // Unlike the scan, only this one shop is examined. If its lookup is null or empty,
                // the result has IsOpen false and a null SearchList.
                if (searchdomain != null && searchdomain.Count > 0)
                {
                    if (searchdomain[0].BranchAccountCols != null && searchdomain[0].BranchAccountCols.Count > 0)
                    {
                        // For CpType 1 and 4, any shipping-address match chooses the account
                        // regardless of Quantity.
                        if (searchdomain[0].CpType == 1 || searchdomain[0].CpType == 4)
                        {
                            foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                            {
                                if (!string.IsNullOrEmpty(sendAddress))
                                {
                                    //获取账号的寄件地址
                                    var addressDtoDomains = waybillBranchAccountDomain.ShippAddressCols;
                                    if (addressDtoDomains.Count > 0)
                                    {
                                        //优先匹配全的
                                        foreach (var addressDtoDomain in addressDtoDomains)
                                        {
                                            var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                            if (sendAddress == address)
                                            {
                                                addressMatched = true;
                                                branch = waybillBranchAccountDomain;
                                                accountChosen = true;
                                                break;
                                            }
                                        }
                                        if (!addressMatched)
                                        {
                                            foreach (var addressDtoDomain in addressDtoDomains)
                                            {
                                                var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                if (sendAddress.Contains(address))
                                                {
                                                    addressMatched = true;
                                                    branch = waybillBranchAccountDomain;
                                                    accountChosen = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                    addressMatched = false;
                            }
                        }
                        else
                        {
                            // For other CpType values, Quantity must be above zero for a matched
                            // account to be chosen.
                            foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                            {
                                if (!string.IsNullOrEmpty(sendAddress))
                                {
                                    //获取账号的寄件地址
                                    var addressDtoDomains = waybillBranchAccountDomain.ShippAddressCols;
                                    if (addressDtoDomains.Count > 0)
                                    {
                                        //优先匹配全的
                                        foreach (var addressDtoDomain in addressDtoDomains)
                                        {
                                            var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                            if (sendAddress == address)
                                            {
                                                addressMatched = true;
                                                if (waybillBranchAccountDomain.Quantity <= 0)
                                                    break;
                                                branch = waybillBranchAccountDomain;
                                                accountChosen = true;
                                                break;
                                            }
                                        }
                                        if (!addressMatched)
                                        {
                                            foreach (var addressDtoDomain in addressDtoDomains)
                                            {
                                                var address = addressDtoDomain.Province + addressDtoDomain.City + addressDtoDomain.District + addressDtoDomain.Detail;
                                                if (sendAddress.Contains(address))
                                                {
                                                    addressMatched = true;
                                                    if (waybillBranchAccountDomain.Quantity <= 0)
                                                        break;
                                                    branch = waybillBranchAccountDomain;
                                                    accountChosen = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                    addressMatched = false;
                            }
                        }
                        // With no address match, the first account is taken for CpType 1 and 4, or
                        // the first account with Quantity above zero for other types.
                        if (!addressMatched)
                        {
                            foreach (var waybillBranchAccountDomain in searchdomain[0].BranchAccountCols)
                            {
                                if (searchdomain[0].CpType == 1 || searchdomain[0].CpType == 4)
                                {
                                    branch = waybillBranchAccountDomain;
                                    accountChosen = true;
                                    break;
                                }
                                if (waybillBranchAccountDomain.Quantity > 0)
                                {
                                    branch = waybillBranchAccountDomain;
                                    accountChosen = true;
                                    break;
                                }
                            }
                        }
                    }


                    // The same open test as in the scan: CpType 2 needs a chosen account, while
                    // CpType 1 and 4 open on any non-empty lookup.
                    if (((searchdomain.Count > 0 && searchdomain[0].CpType == 2 && accountChosen) || (searchdomain.Count > 0 && ((searchdomain[0].CpType == 1) || searchdomain[0].CpType == 4))))
                    {
                        isOpen = true;
                        curChooseShopid = Convert.ToInt32(SaveSendGoodsAddress);
                        // The shop record is fetched only on this path, to decide isFenxiao from
                        // its system id.
                        var shop = ToolServer.ShopData.GetShopById(Convert.ToInt32(SaveSendGoodsAddress));
                        // A system 1 shop gives isFenxiao false. Any other Sysid, including 11,
                        // gives true.
                        if (shop.Sysid == 1)
                        {
                            isFenxiao = false;
                        }
                        else
                        {
                            isFenxiao = true;
                        }
                    }
                    else if (searchdomain.Count > 0 && searchdomain[0].CpType == 2)
                    {
                        isRecommand = true;
                    }
                }
            }
            // Builds the result from whatever the chosen path left in the locals. When nothing
            // opened, shopID stays 0 while Branch, SearchList and SendAddress may still hold
            // values from the last shop tried.
            var entity = new CaiNiaoEntity();
            entity.shopID = curChooseShopid;
            entity.Branch = branch;
            entity.IsFenxiao = isFenxiao;
            entity.IsOpen = isOpen;
            entity.IsRecommand = isRecommand;
            // The returned SearchList is searchdomain itself, the same list the code just
            // inspected.
            entity.SearchList = searchdomain;
            entity.SendAddress = sendAddress;
            return entity;
        }



        /// <summary>
        /// 接入菜鸟API，获取子母件单号、物流行号
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">子母件订单对应关系</param>
        /// <param name="Infolist">菜鸟信息</param>
        /// <param name="isJoin">子母件是否合并</param>
        /// <param name="waybillBranchAccount">账号信息</param>
        /// <param name="shopID">选中的店铺Id</param>
        /// <param name="isFenxiao">是否开启分销打印</param>
        public void GetInfoFromAPIDZMD(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, List<WaybillApplySubscriptionInfoDomain> Infolist, bool isJoin, WaybillBranchAccountDomain waybillBranchAccount, int shopID, bool isFenxiao, bool isCaiNiao, int sysId, string sendAddress, Dictionary<int, List<WaybillApplySubscriptionInfoDomain>> dicSearchList, Dictionary<int, WaybillBranchAccountDomain> dicBranchList)
        {
            // Forwards to the full overload with isSplit false and isPrintDic null. The remaining
            // arguments pass through unchanged.
            GetInfoFromAPIDZMD(dicPrintNoAndOrderList, Infolist, isJoin, waybillBranchAccount,
                                shopID, isFenxiao, isCaiNiao, sysId, sendAddress, false, null, dicSearchList, dicBranchList);
        }

        public void GetInfoFromAPIDZMD(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, List<WaybillApplySubscriptionInfoDomain> Infolist, bool isJoin, WaybillBranchAccountDomain waybillBranchAccount, int shopID, bool isFenxiao, bool isCaiNiao, int sysId, string sendAddress, bool isSplit, Dictionary<string, bool> isPrintDic, Dictionary<int, List<WaybillApplySubscriptionInfoDomain>> dicSearchList, Dictionary<int, WaybillBranchAccountDomain> dicBranchList)
        {
            // The object array's order must match the positions the worker reads. GetInfoDZMDCopy
            // reads the same order, from index 0 for the order dictionary to index 12 for the
            // branch dictionary.
            ExcuteUseProgessBar.Excute("获取单号", GetInfoDZMD, new object[] { dicPrintNoAndOrderList, Infolist, isJoin,
              waybillBranchAccount, shopID, isFenxiao, isCaiNiao, sysId, sendAddress, isSplit, isPrintDic, dicSearchList, dicBranchList });
            // Runs after the progress-bar call returns and passes null as its only argument.
            PrintCommonPresenter.UpLogisticsNos(null);
        }

        /// <summary>
        /// 调用菜鸟API接口调用代码
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private string GetInfoDZMDCopy(params object[] parms)
        {
            // Each parameter is read back by position. Reference types use "as", so an entry of
            // the wrong type becomes null instead of throwing.
            Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList = parms[0] as Dictionary<string, IList<Bill_orders>>;
            List<WaybillApplySubscriptionInfoDomain> Infolist = parms[1] as List<WaybillApplySubscriptionInfoDomain>;
            // Value-type parameters go through DataConvert, so boxed values from the object array
            // are converted rather than cast.
            bool isJoin = DataConvert.ToBoolean(parms[2]);
            WaybillBranchAccountDomain waybillBranchAccount = parms[3] as WaybillBranchAccountDomain;
            int shopID = DataConvert.ToInt(parms[4]);
            bool isFenxiao = DataConvert.ToBoolean(parms[5]);
            bool isCaiNiao = DataConvert.ToBoolean(parms[6]);
            int sysId = DataConvert.ToInt(parms[7]);
            string sendAddress = DataConvert.ToString(parms[8]);
            bool isSplit = DataConvert.ToBoolean(parms[9]);
            Dictionary<string, bool> isPrintDic = parms[10] as Dictionary<string, bool>;
            // Empty dictionaries are the defaults, kept when the caller supplies fewer trailing
            // entries.
            Dictionary<int, List<WaybillApplySubscriptionInfoDomain>> dicSearchList = new Dictionary<int, List<Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>>();
            Dictionary<int, WaybillBranchAccountDomain> dicBranchList = new Dictionary<int, WaybillBranchAccountDomain>();
            // When the trailing entries are present, the two dictionaries are taken from positions
            // 11 and 12, replacing the defaults. An entry of the wrong type becomes null through
            // "as".
            if (parms.Length >= 12)
            {
                dicSearchList = parms[11] as Dictionary<int, List<Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>>;
                dicBranchList = parms[12] as Dictionary<int, WaybillBranchAccountDomain>;
            }

            // _waits is a field, so it is replaced on every call. It collects the handles that the
            // wait at the end blocks on.
            _waits = new List<EventWaitHandle>();
            IList<PrintEntity> printEntityList = new List<PrintEntity>();
            PrintEntity printEntity = null;
            // Copies the keys into a list so they can be read by index inside the for loop.
            List<string> keyList = new List<string>(dicPrintNoAndOrderList.Keys);
            for (int i = 0; i < dicPrintNoAndOrderList.Keys.Count; i++)
            {
                string key = string.Empty;
                if (keyList.Count > 0)
                {
                    key = keyList[i];
                }
                IList<Bill_orders> orderTempList = new List<Bill_orders>();
                // An empty key leaves the order list empty, so that entity carries no orders.
                if (!string.IsNullOrEmpty(key))
                {
                    orderTempList = dicPrintNoAndOrderList[key];
                }
                // Every entity shares the same search list, account, shop and flags, and differs
                // only in its OrderList. Example: keys "A" and "B" give two entities with A's and
                // B's orders respectively.
                printEntity = new PrintEntity();
                printEntity.SearchList = Infolist;
                printEntity.Domain = waybillBranchAccount;
                printEntity.IsFenxiao = isFenxiao;
                printEntity.IsJoin = isJoin;
                printEntity.IsCaiNiaoPrint = isCaiNiao;
                printEntity.ShopID = shopID;
                printEntity.OrderList = orderTempList;
                printEntity.SysId = sysId;
                printEntity.SendAddress = sendAddress;
                printEntity.IsSplit = isSplit;
                printEntity.isPrintDic = isPrintDic;
                printEntity.dicSearchList = dicSearchList;
                printEntity.dicBranchList = dicBranchList;
                printEntityList.Add(printEntity);
            }
            if (printEntityList.Count > 0)
            {
                // All entities go to one thread, keyed by one event handle. The handle is created
                // unsignalled, so waiting on it finishes only once something sets it.
                var tags = new Dictionary<EventWaitHandle, IList<PrintEntity>>();
                var wait = new ManualResetEvent(false);
                _waits.Add(wait);
                tags.Add(wait, printEntityList);
                // The thread is marked background, so it does not keep the process alive on exit.
                // It receives the handle-to-entities dictionary as its start argument.
                new Thread(PrintedDzmd) { IsBackground = true }.Start(tags);
            }


            // Nothing is added to _waits when there are no print numbers, so no wait happens in
            // that case.
            if (_waits.Count > 0)
            {
                // 等待所有线程都执行完毕
                PrintCommonPresenter.WaitAllThreadListClose(_waits);
            }
            // Always returns an empty string. The results are left to PrintedDzmd on the worker
            // thread.
            return "";
        }
    }
}
