/*
 * Assigns waybill numbers to the selected orders and passes them on for printing, through three
 * entry points: one for CaiNiao electronic waybills obtained through a subscribing shop, and two
 * for carrier outlet accounts. Each entry point first groups the orders with
 * ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany. The keys of that dictionary drive a loop
 * over the groups, and its checkRes output decides at the end whether a grid is refreshed or a
 * message is shown. The CaiNiao path first searches for a shop whose IsBuyService subscription
 * passes the checks, picks a branch account and sender address from it, and then calls CheckPrint,
 * GetLogisticsID or UpdateLogicticsID and GetBill for each group. The outlet paths read an
 * "account_password" pair through GetAccount, asking for it once if missing, and then request one
 * number per group from the carrier. The orders of a group always share one waybill number, and
 * their order codes are joined with commas for the request.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IView;
using static Renrafen.ToolBox.Tool.ToolServer;
using Top.Api.Util;
using jalrero.OrderSaleCount.View;
using System.Windows.Forms;
using Top.Api.Domain;
using Top.Api;
using TopSdk;
using Jalrero.OrderCommon.Common;
using jalrero.OrderSaleCount.Common;
using Jalrero.OrderCommon.DzmdInfo;
using jalrero.shensuan;
using System.Web;
using YunDaSDK;
using ZTOSDK;
using Sender = YunDaSDK.Sender;
using Receiver = YunDaSDK.Receiver;

namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// isUnite is passed through to the grouping call and isSF only adds the month-account
        /// check. The carrier subscription is looked up only for the first order's logistics
        /// company, and its outcome decides how every group is handled.
        /// </summary>
        public void SetPrintInfoViewDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint)
        {
            // Saves the chosen print mode as the text "true" or "false" before any lookup, so the
            // setting is kept even when no waybill is produced afterwards.
            string uesCaiNiaoPrint = string.Empty;
            if (isCaiNiaoPrint)
            {
                uesCaiNiaoPrint = "true";
            }
            else
            {
                uesCaiNiaoPrint = "false";
            }
            ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", uesCaiNiaoPrint);
            // Becomes true at the first group handled under a CpType 2 subscription and is not
            // reset, so it is passed as true to CheckPrint and GetLogisticsID for that group and
            // every later one.
            bool isBoom = false;
            // Id of the shop whose subscription supplies the waybills; it stays 0 unless one of
            // the checks below accepts a subscription.
            int oppositeShopid = 0;
            // Gathers CheckPrint failures as "number:message;" entries so they can be shown
            // together after all groups are processed.
            string arrLogisErrTips=string.Empty;
            Dictionary<string, IList<Bill_order>> _billOrders = new Dictionary<string, IList<Bill_order>>();
            string checkRes = string.Empty;
            // Each key maps to the orders that will share one waybill. A non-empty checkRes means
            // the grouping reported a problem, and the last step then shows it instead of
            // refreshing the grid.
            _billOrders = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite,true, out checkRes);
            #region 菜鸟电子面单
                // Holds the result of the latest IsBuyService call. Each search loop breaks right
                // after accepting a shop, so when isBuyServiceOk ends up true this is the accepted
                // subscription, and later code reads buyRes[0] from it.
                List<WaybillApplySubscriptionInfo> buyRes = null;
                Bill_order billOrder=null;
                // The branch flags are reset for each shop checked.
                bool isBuyServiceOk = false, isBuyServiceMyselfOk = false, isPrintCpType2 = false, hasBranchAccount = false, isMebrachAccountNumOk = false;
                // Branch account whose quantity was found usable and whose shipping addresses fill
                // the sender fields. It is null when no branch with a quantity above zero was
                // chosen.
                WaybillBranchAccount MaxBranchAccount = null;
                // A saved shop id skips the search and uses only that shop's subscription.
                string oppositShopid = ConfigData.GetUserConfig("AppConfig", "ChoiceShop", "ChoiceShopid", "");
                 // The saved sender choice has the form "shopId_branchCode_shippingAddressId". For
                 // example, "12_B01_345" gives addressShopid "12", branchCode "B01" and
                 // spShippAddressId "345". Missing trailing parts leave the later values empty.
                 string SaveSendGoodsAddress = ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                 string branchCode= string.Empty,addressShopid=string.Empty,spShippAddressId=string.Empty;
                 if (!string.IsNullOrEmpty(SaveSendGoodsAddress))
                 {
                     string[] branchInfo = SaveSendGoodsAddress.Split('_');
                     if (branchInfo != null && branchInfo.Length > 0)
                     {
                         addressShopid = branchInfo[0];
                         if (branchInfo.Length > 1)
                         {
                             branchCode = branchInfo[1];
                         }
                         if (branchInfo.Length > 2)
                         {
                             spShippAddressId = branchInfo[2];
                         }
                     }
                 }
               
               
                // With no saved shop, shops of system 1 are tried first. Shops of system 11 are
                // tried only when no system 1 shop is accepted, and the first order's own shop is
                // skipped among them.
                if (string.IsNullOrEmpty(oppositShopid))
                {
                    int[] caiNiaoSys = { 1 };
                    IList<Sys_shop> ssShops = ShopData.GetShopsBySys(caiNiaoSys);
                    // With no system 1 shops, only system 11 shops are tried. If there are none of
                    // those either, printRecommand is shown; isBuyServiceOk stays false and buyRes
                    // stays null, so the method ends by opening BuyDzOrderPrint.
                    if (ssShops.Count <= 0)
                    {
                        int[] otherSys = { 11 };
                        IList<Sys_shop> ssOtherShops = ShopData.GetShopsBySys(otherSys);
                        if (ssOtherShops.Count <= 0)
                        {
                            _logisticsSinglePrintView.printRecommand();
                        }                        
                        else
                        {
                            foreach (Sys_shop ssShop in ssOtherShops)
                            {
                                // The first order's own shop is never used as the subscribing shop
                                // in the system 11 search.
                                if (ssShop.Id != _billOrderList[0].Shopid)
                                {
                                    // A null result skips the shop. An empty list also fails the
                                    // acceptance check below, but it still counts as a found
                                    // result for the closing quantity-tip decision.
                                    buyRes = IsBuyService(_billOrderList[0].Logisticscompanyid, ssShop.Id);
                                    hasBranchAccount = false; isMebrachAccountNumOk = false; MaxBranchAccount = null;
                                    if (buyRes == null) { continue; }
                                    if (buyRes != null && buyRes.Count > 0 && buyRes[0].BranchAccountCols != null && buyRes[0].BranchAccountCols.Count > 0)
                                    {
                                        // Branch choice: when a sender choice is saved and this
                                        // shop is the saved shop, the branch with the saved code
                                        // is taken if its quantity is above zero. A matching
                                        // branch with zero quantity ends the scan and leaves
                                        // hasBranchAccount true with no usable branch.
                                        foreach (WaybillBranchAccount branchAccount in buyRes[0].BranchAccountCols)
                                        {
                                            if (!string.IsNullOrEmpty(addressShopid) )
                                            {
                                                 if (ssShop.Id == Renrafen.CommonUtil.DataConvert.ToInt(addressShopid) && !string.IsNullOrEmpty(branchCode) && branchAccount.BranchCode == branchCode)
                                                {
                                                    hasBranchAccount = true;
                                                    if (branchAccount.Quantity <= 0)
                                                    {
                                                        break;
                                                    }
                                                    MaxBranchAccount = branchAccount;
                                                    isMebrachAccountNumOk = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // Without a saved sender choice no branch counts as
                                                // matched, so the fallback below always applies.
                                                hasBranchAccount = false;
                                            }
                                        }
                                        // Fallback when no saved branch matched, for example
                                        // because this is another shop or no code was equal: the
                                        // first branch account is used if its quantity is above
                                        // zero. With saved shop 12 and branch B01 holding quantity
                                        // 0, the fallback is skipped and a CpType 2 subscription
                                        // is rejected.
                                        if (!hasBranchAccount && buyRes[0].BranchAccountCols[0].Quantity > 0)
                                        {
                                            MaxBranchAccount = buyRes[0].BranchAccountCols[0];
                                            isMebrachAccountNumOk = true;
                                        }

                                    }
                                    // Acceptance rule: CpType 1 passes with no branch check, and
                                    // CpType 2 passes only with a usable branch. Accepting a
                                    // system 11 shop sets isBuyServiceMyselfOk, which is later
                                    // passed to CheckPrint, GetLogisticsID and UpdateLogicticsID.
                                    if ((buyRes.Count > 0 && buyRes[0].CpType == 2 && isMebrachAccountNumOk != false) || (buyRes.Count > 0 && buyRes[0].CpType == 1))
                                    {
                                        isBuyServiceOk = true;
                                        isBuyServiceMyselfOk = true;
                                        oppositeShopid = ssShop.Id;
                                        break;
                                    }
                                    else
                                    {
                                        // A rejected CpType 2 subscription is remembered so that
                                        // the failure path shows a quantity tip rather than the
                                        // buy prompt.
                                        if (buyRes.Count > 0 && buyRes[0].CpType == 2)
                                        {
                                            isPrintCpType2 = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // System 1 shops are checked in the order returned. Accepting one of them
                        // leaves isBuyServiceMyselfOk false, unlike the system 11 loops.
                        foreach (Sys_shop ssShop in ssShops)
                        {
                            buyRes = IsBuyService(_billOrderList[0].Logisticscompanyid, ssShop.Id);
                            hasBranchAccount = false; isMebrachAccountNumOk = false; MaxBranchAccount = null;
                            if (buyRes == null) { continue; }
                            // Same branch selection as in the system 11 loop: the saved branch
                            // first, then the first branch with a quantity above zero.
                            if (buyRes != null && buyRes.Count > 0 && buyRes[0].BranchAccountCols != null && buyRes[0].BranchAccountCols.Count > 0)
                            {
                                foreach (WaybillBranchAccount branchAccount in buyRes[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(addressShopid))
                                    {
                                        if (ssShop.Id == Renrafen.CommonUtil.DataConvert.ToInt(addressShopid) && !string.IsNullOrEmpty(branchCode) && branchAccount.BranchCode == branchCode)
                                        {
                                            hasBranchAccount = true;
                                            if (branchAccount.Quantity <= 0)
                                            {
                                                break;
                                            }
                                            MaxBranchAccount = branchAccount;
                                            isMebrachAccountNumOk = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        hasBranchAccount = false;
                                    }
                                }
                                if (!hasBranchAccount && buyRes[0].BranchAccountCols[0].Quantity > 0)
                                {
                                    MaxBranchAccount = buyRes[0].BranchAccountCols[0];
                                    isMebrachAccountNumOk = true;
                                }
                                

                            }
                            // Same acceptance rule: CpType 1 passes outright, while CpType 2 needs
                            // the branch found above.
                            if ((buyRes.Count > 0 && buyRes[0].CpType == 2 && isMebrachAccountNumOk != false) || (buyRes.Count > 0 && buyRes[0].CpType == 1))
                            {
                                isBuyServiceOk = true;
                                oppositeShopid = ssShop.Id;
                                break;
                            }
                            else
                            {
                                if (buyRes.Count > 0 && buyRes[0].CpType == 2)
                                {
                                    isPrintCpType2 = true;
                                }
                            }
                        }
                        // Runs only when no system 1 shop passed. The system 11 shops are then
                        // checked with the same per-shop steps, again skipping the first order's
                        // own shop.
                        if (!isBuyServiceOk)
                        {
                            int[] otherSys = { 11 };
                            IList<Sys_shop> ssOtherShops = ShopData.GetShopsBySys(otherSys);
                            foreach (Sys_shop ssShop in ssOtherShops)
                            {
                                if (ssShop.Id != _billOrderList[0].Shopid)
                                {
                                    buyRes = IsBuyService(_billOrderList[0].Logisticscompanyid, ssShop.Id);
                                    hasBranchAccount = false; isMebrachAccountNumOk = false; MaxBranchAccount = null;
                                    if (buyRes == null) { continue; }
                                    if (buyRes != null && buyRes.Count > 0 && buyRes[0].BranchAccountCols != null && buyRes[0].BranchAccountCols.Count > 0)
                                    {
                                        foreach (WaybillBranchAccount branchAccount in buyRes[0].BranchAccountCols)
                                        {
                                            if (!string.IsNullOrEmpty(addressShopid))
                                            {
                                                if (ssShop.Id == Renrafen.CommonUtil.DataConvert.ToInt(addressShopid) && !string.IsNullOrEmpty(branchCode) && branchAccount.BranchCode == branchCode)
                                                {
                                                    hasBranchAccount = true;
                                                    if (branchAccount.Quantity <= 0)
                                                    {
                                                        break;
                                                    }
                                                    MaxBranchAccount = branchAccount;
                                                    isMebrachAccountNumOk = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                hasBranchAccount = false;
                                            }
                                        }
                                        if (!hasBranchAccount && buyRes[0].BranchAccountCols[0].Quantity > 0)
                                        {
                                            MaxBranchAccount = buyRes[0].BranchAccountCols[0];
                                            isMebrachAccountNumOk = true;
                                        }

                                    }
                                    if ((buyRes.Count > 0 && buyRes[0].CpType == 2 && isMebrachAccountNumOk != false) || (buyRes.Count > 0 && buyRes[0].CpType == 1))
                                    {
                                        isBuyServiceOk = true;
                                        isBuyServiceMyselfOk = true;
                                        oppositeShopid = ssShop.Id;
                                        break;
                                    }
                                    else
                                    {
                                        if (buyRes.Count > 0 && buyRes[0].CpType == 2)
                                        {
                                            isPrintCpType2 = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Saved-shop path: only this shop is checked, and its id is parsed with
                    // Convert.ToInt32. Here buyRes may be null, which is why the conditions below
                    // repeat the null test.
                    buyRes = IsBuyService(_billOrderList[0].Logisticscompanyid, Convert.ToInt32(oppositShopid));
                    if (buyRes != null && buyRes.Count > 0 && buyRes[0].BranchAccountCols != null && buyRes[0].BranchAccountCols.Count > 0)
                    {
                        foreach (WaybillBranchAccount branchAccount in buyRes[0].BranchAccountCols)
                        {
                            if (!string.IsNullOrEmpty(addressShopid))
                            {
                                // The saved branch applies only when the saved shop is also the
                                // shop named in the saved sender choice.
                                if (Convert.ToInt32(oppositShopid) == Renrafen.CommonUtil.DataConvert.ToInt(addressShopid) && !string.IsNullOrEmpty(branchCode) && branchAccount.BranchCode == branchCode)
                                {
                                    hasBranchAccount = true;
                                    if (branchAccount.Quantity <= 0)
                                    {
                                        break;
                                    }
                                    MaxBranchAccount = branchAccount;
                                    isMebrachAccountNumOk = true;
                                    break;
                                }
                            }
                            else
                            {
                                hasBranchAccount = false;
                            }
                        }
                        // Same fallback to the first branch when its quantity is above zero.
                        if (!hasBranchAccount && buyRes[0].BranchAccountCols[0].Quantity > 0)
                        {
                            MaxBranchAccount = buyRes[0].BranchAccountCols[0];
                            isMebrachAccountNumOk = true;
                        }

                    }
                    // Same acceptance rule as the search. The shop's Sysid then sets
                    // isBuyServiceMyselfOk: false for system 1 and true otherwise, which matches
                    // what the search loops would have set.
                    if ((buyRes != null && buyRes.Count > 0 && buyRes[0].CpType == 2 && isMebrachAccountNumOk != false) || (buyRes != null && buyRes.Count > 0 && buyRes[0].CpType == 1))
                    {
                        isBuyServiceOk = true;
                        oppositeShopid = Convert.ToInt32(oppositShopid);
                        Sys_shop thisSys = ShopData.GetShopById(Convert.ToInt32(oppositShopid));
                        if (thisSys.Sysid == 1)
                        {
                            isBuyServiceMyselfOk = false;
                        }
                        else
                        {
                            isBuyServiceMyselfOk = true;
                        }

                    }
                    else
                    {
                        // A rejected CpType 2 result sends the failure path to the quantity tip.
                        if (buyRes != null && buyRes.Count > 0 && buyRes[0].CpType == 2)
                        {
                            isPrintCpType2 = true;
                        }
                    }
                }

                // For SF, a month account and card number must both be set in config. If either is
                // empty, AddDzmdInfoPresenter.Start is opened, and processing continues after it
                // either way.
                if (isBuyServiceOk)
                {
                    if (isSF)
                    {
                        string monthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
                        string cardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
                        if (string.IsNullOrEmpty(monthAccount) || string.IsNullOrEmpty(cardNumber))
                        {
                            AddDzmdInfoPresenter.Start();
                        }
                    }
                    // Each group gets one waybill. Its first order carries the sender address and
                    // the request, and GetBill then applies the result to the other orders.
                    foreach (string logisticsno in _billOrders.Keys)
                    {

                        string ordercode = string.Empty;
                        var _billOrder = _billOrders[logisticsno];
                        // Empty groups are skipped, so they get no waybill.
                        if (_billOrder.Count > 0)                            //某个物流公司
                        {
                            billOrder = _billOrder[0];
                            // For CpType 2 the sender (Join) fields come from the chosen branch:
                            // the shipping address whose id equals the saved spShippAddressId,
                            // otherwise the first address. With no chosen branch, the first
                            // branch's first address is used.
                            if (buyRes[0].CpType == 2)
                            {
                                isBoom = true;
                                if (MaxBranchAccount != null)
                                {
                                    IList<WaybillAddress> shippAddr = MaxBranchAccount.ShippAddressCols;
                                    if (shippAddr.Count > 0)
                                    {
                                        // The scan keeps the last address whose id matches; the
                                        // comparison uses the id's text form.
                                        if (!string.IsNullOrEmpty(spShippAddressId))
                                        {
                                            foreach (WaybillAddress aw in shippAddr)
                                            {
                                                if (aw.WaybillAddressId.ToString() == spShippAddressId)
                                                {
                                                    billOrder.JoinProvince = aw.Province;
                                                    billOrder.JoinCity = aw.City;
                                                    billOrder.JoinArea = aw.Area;
                                                    billOrder.JoinDetailAddress = aw.AddressDetail;
                                                }
                                            }
                                            // If province, city or area is still empty after the
                                            // scan, for example when the saved id matched nothing,
                                            // the first shipping address overwrites all four
                                            // fields.
                                            if (string.IsNullOrEmpty(billOrder.JoinProvince) || string.IsNullOrEmpty(billOrder.JoinCity) || string.IsNullOrEmpty(billOrder.JoinArea))
                                            {
                                                billOrder.JoinProvince = shippAddr[0].Province;
                                                billOrder.JoinCity = shippAddr[0].City;
                                                billOrder.JoinArea = shippAddr[0].Area;
                                                billOrder.JoinDetailAddress = shippAddr[0].AddressDetail;
                                            }
                                        }
                                        else
                                        {
                                            billOrder.JoinProvince = shippAddr[0].Province;
                                            billOrder.JoinCity = shippAddr[0].City;
                                            billOrder.JoinArea = shippAddr[0].Area;
                                            billOrder.JoinDetailAddress = shippAddr[0].AddressDetail;
                                        }
                                    }

                                }
                                else if (buyRes[0].BranchAccountCols.Count > 0)
                                {
                                    // Used only when no branch was chosen. BranchAccountCols of
                                    // the accepted subscription is read directly here, so it must
                                    // be present.
                                    IList<WaybillAddress> caiNiaoShopAddr = buyRes[0].BranchAccountCols[0].ShippAddressCols;
                                    if (caiNiaoShopAddr.Count > 0)
                                    {
                                        billOrder.JoinProvince = caiNiaoShopAddr[0].Province;
                                        billOrder.JoinCity = caiNiaoShopAddr[0].City;
                                        billOrder.JoinArea = caiNiaoShopAddr[0].Area;
                                        billOrder.JoinDetailAddress = caiNiaoShopAddr[0].AddressDetail;
                                    }
                                }
                            }
                            // The print-mode flag is stored only on the group's first order, which
                            // is the order sent in the request.
                            billOrder.IsCaiNiaoPrint = isCaiNiaoPrint;
                            Bill_order bill_OrderInfo = null;
                            // Several orders are joined with commas: codes A1, A2 and A3 give
                            // "A1,A2,A3". A single order uses its own code unchanged.
                            if (_billOrder.Count > 1)                           //多条订单
                            {
                                for (int i = 0; i < _billOrder.Count; i++)
                                {
                                    if (i == _billOrder.Count - 1)
                                    {
                                        ordercode += _billOrder[i].Ordercode;
                                    }
                                    else
                                    {
                                        ordercode += _billOrder[i].Ordercode + ",";
                                    }
                                }
                            }
                            else
                            {
                                ordercode = billOrder.Ordercode;
                            }
                            // An order that already has both a waybill number and a short address
                            // is checked with CheckPrint first. A non-empty return is added to the
                            // error list, but the group is still processed below.
                            if (!string.IsNullOrEmpty(billOrder.Logisticsno) && !string.IsNullOrEmpty(billOrder.ShortAddress))
                            {
                                string returnFlag = CheckPrint(billOrder, oppositeShopid, billOrder.Logisticsno, isBoom, isBuyServiceMyselfOk);
                                if (!string.IsNullOrEmpty(returnFlag))
                                {
                                    arrLogisErrTips += billOrder.Logisticsno + ":" + returnFlag + ";";
                                }
                            }
                            // With no number yet, GetLogisticsID requests one. With a number,
                            // DealType "0" or "" also goes through GetLogisticsID, while any other
                            // DealType goes through UpdateLogicticsID.
                            if (string.IsNullOrEmpty(billOrder.Logisticsno))
                            {
                                bill_OrderInfo = GetLogisticsID(billOrder, isBoom, oppositeShopid,ordercode,isBuyServiceMyselfOk);
                            }
                            else
                            {
                                if (billOrder.DealType == "0" || billOrder.DealType == "")
                                {
                                    bill_OrderInfo = GetLogisticsID(billOrder, isBoom, oppositeShopid, ordercode, isBuyServiceMyselfOk);
                                }
                                else
                                {
                                    bill_OrderInfo = UpdateLogicticsID(billOrder, oppositeShopid, ordercode, isBuyServiceMyselfOk);
                                }
                            }

                            // Applies the result to the first order and then to every other order
                            // of the group, so the whole group shares one waybill.
                            GetBill(billOrder, bill_OrderInfo, oppositeShopid);

                            if (_billOrder.Count > 1)
                            {
                                for (int i = 1; i < _billOrder.Count; i++)
                                {
                                    GetBill(_billOrder[i], bill_OrderInfo, oppositeShopid);
                                }
                            }
                            // Copies the group into a List before handing it to
                            // UpdateOrderLogisticNo, which saves the numbers.
                            List<Bill_order> l = new List<Bill_order>();
                            foreach (Bill_order orderInfo in _billOrder)
                            {
                                l.Add(orderInfo);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(l);
                        }
                        
                        
                    }
                    // After all groups, the grid is refreshed only when the grouping reported
                    // nothing, and CheckPrint errors are shown after that refresh. A grouping
                    // message is shown instead of the refresh.
                    if (string.IsNullOrEmpty(checkRes))
                    {
                        LogisticsPrintSetView.RefDataGrid(_billOrders);
                        if (!string.IsNullOrEmpty(arrLogisErrTips))
                        {
                            LogisticsPrintSetView.ShowMsg(arrLogisErrTips);
                            return;
                        }
                    }
                    else
                    {
                        LogisticsPrintSetView.ShowMsg(checkRes);
                        return;
                    } 
                }
                else
                {
                    // Failure path: if a subscription was returned but rejected, or a CpType 2
                    // subscription was rejected during the search, the quantity tip for the first
                    // group's logistics company is shown once, because the loop breaks after its
                    // first key. Otherwise the buy-waybill prompt opens.
                    if ((buyRes != null && buyRes.Count > 0) || isPrintCpType2)
                    {
                        foreach (string logisticsno in _billOrders.Keys)
                        {
                            IList<Bill_order> _billOrder = _billOrders[logisticsno];
                            if (_billOrder.Count > 0)
                            {
                                LogisticsPrintSetView.QuantityTips(_billOrder[0].Logisticscompany);
                            }
                            break;
                        }
                    }
                    else
                    {
                        AddDzmdInfoPresenter.BuyDzOrderPrint();
                    }
                    
                }
            #endregion
        }

        /// <summary>
        /// Outlet-account waybills for the two carriers compared below. Orders are saved with
        /// SaveOrder before grouping. For any other kdName they are still saved and grouped and the
        /// grid is refreshed, but no number is requested.
        /// </summary>
        public void SetPrintInfoViewWD(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            Dictionary<string, IList<Bill_order>> _billOrders = new Dictionary<string, IList<Bill_order>>();
            string checkRes = string.Empty;
            _billOrders = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out checkRes);
            string account = string.Empty, password = string.Empty;
            // GetAccount returns a stored "account_password" text for the carrier; for example,
            // "acc01_pw9" gives account "acc01" and password "pw9".
            string netpoint = GetAccount(kdName);
            if (!string.IsNullOrEmpty(netpoint))
            {
                string[] accPass = netpoint.Split('_');
                if (accPass.Length > 0)
                {
                    account = accPass[0];
                    password = accPass[1];
                }
            }
            // When either part is missing, the account dialog is opened once and the value is read
            // again. If it is still missing, the method returns before any request, after the
            // orders have already been saved and grouped.
            if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
            {
                AddKdInfoPresenter.Start(kdName);
                netpoint = GetAccount(kdName);
                if (!string.IsNullOrEmpty(netpoint))
                {
                    string[] accPass = netpoint.Split('_');
                    if (accPass.Length > 0)
                    {
                        account = accPass[0];
                        password = accPass[1];
                    }
                }
                if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
                {
                    return;
                }
            }
            foreach (string logisticsno in _billOrders.Keys)
            {

                IList<Bill_order> _billOrder = _billOrders[logisticsno];
                Bill_order billOrder = null;
                // An empty group falls back to a new empty Bill_order, so the request call still
                // receives an order object.
                if (_billOrder.Count > 0)
                {
                    billOrder = _billOrder[0];
                }
                else
                {
                    billOrder = new Bill_order();
                }
                // Codes are collected with a trailing comma each and then trimmed: A1 and A2 give
                // "A1,A2," and then "A1,A2".
                string ordercodes = string.Empty;
                foreach (Bill_order orderInfo in _billOrder)
                {
                    ordercodes += orderInfo.Ordercode + ",";
                }
                if (!string.IsNullOrEmpty(ordercodes))
                {
                    ordercodes = ordercodes.Trim(',');
                }
                // This kdName literal selects the GetZTOResponse request, and the one below
                // selects GetYTOResponse.
                if (kdName == "中通")
                {
                    // The reply is either a message with no underscore, which is shown to the
                    // user, or "number_shortAddress". For example, "100_AB" gives waybill number
                    // "100" and short address "AB".
                    string ztoRes = GetZTOResponse(billOrder, account, password, ordercodes);
                    if (!string.IsNullOrEmpty(ztoRes))
                    {
                        if (!ztoRes.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(ztoRes);
                        }
                        else
                        {
                            string newWayBill = string.Empty, shortAddress = string.Empty;
                            string[] wayBillSort = ztoRes.Split('_');
                            if (wayBillSort.Length > 0)
                            {
                                newWayBill = wayBillSort[0];
                                shortAddress = wayBillSort[1];
                            }
                            // The new number and short address are copied to every order of the
                            // group and then saved through UpdateOrderLogisticNo.
                            billOrder.Logisticsno = newWayBill;
                            billOrder.ShortAddress = shortAddress;
                            if (_billOrder.Count > 1)
                            {
                                for (int i = 1; i < _billOrder.Count; i++)
                                {
                                    _billOrder[i].Logisticsno = newWayBill;
                                    _billOrder[i].ShortAddress = shortAddress;
                                }
                            }
                            List<Bill_order> l = new List<Bill_order>();
                            foreach (Bill_order orderInfo in _billOrder)
                            {
                                orderInfo.Logisticsno = newWayBill;
                                l.Add(orderInfo);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(_billOrder);
                        }
                    }
                }
                else if (kdName == "圆通")
                {
                    // Handles the reply exactly like the branch above: a text without an
                    // underscore is shown, otherwise number and short address go to all orders of
                    // the group.
                    string ytoRes = GetYTOResponse(billOrder, account, password, ordercodes);
                    if (!string.IsNullOrEmpty(ytoRes))
                    {
                        if (!ytoRes.Contains("_"))
                        {
                            LogisticsSinglePrintView.ShowMsg(ytoRes);
                        }
                        else
                        {
                            string newWayBill = string.Empty, shortAddress = string.Empty;
                            string[] wayBillSort = ytoRes.Split('_');
                            if (wayBillSort.Length > 0)
                            {
                                newWayBill = wayBillSort[0];
                                shortAddress = wayBillSort[1];
                            }
                            billOrder.Logisticsno = newWayBill;
                            billOrder.ShortAddress = shortAddress;
                            if (_billOrder.Count > 1)
                            {
                                for (int i = 1; i < _billOrder.Count; i++)
                                {
                                    _billOrder[i].Logisticsno = newWayBill;
                                    _billOrder[i].ShortAddress = shortAddress;
                                }
                            }
                            List<Bill_order> l = new List<Bill_order>();
                            foreach (Bill_order orderInfo in _billOrder)
                            {
                                orderInfo.Logisticsno = newWayBill;
                                l.Add(orderInfo);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(_billOrder);
                        }
                    }
                }
            }
            // The grid is refreshed only when the grouping reported nothing; otherwise the
            // grouping message is shown, even if numbers were already assigned.
            if (string.IsNullOrEmpty(checkRes))
            {
                LogisticsPrintSetView.RefDataGrid(_billOrders);
            }
            else
            {
                LogisticsPrintSetView.ShowMsg(checkRes);
            }
        }

        /// <summary>
        /// Uses the same save, grouping and credential steps as SetPrintInfoViewWD. It adds a third
        /// carrier that builds its own order request and prints the returned PDF directly. For the
        /// other two carriers it closes the print-set view, refreshes the plurality view and
        /// reports the printed count.
        /// </summary>
        public void SetPrintInfoWD(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery)
        {
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, false);
            Dictionary<string, IList<Bill_order>> _billOrders = new Dictionary<string, IList<Bill_order>>();
            string checkRes = string.Empty;
            _billOrders = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out checkRes);
            string account = string.Empty, password = string.Empty;
            string netpoint = GetAccount(kdName);
            if (!string.IsNullOrEmpty(netpoint))
            {
                string[] accPass = netpoint.Split('_');
                if (accPass.Length > 0)
                {
                    account = accPass[0];
                    password = accPass[1];
                }
            }
            if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
            {
                AddKdInfoPresenter.Start(kdName);
                netpoint = GetAccount(kdName);
                if (!string.IsNullOrEmpty(netpoint))
                {
                    string[] accPass = netpoint.Split('_');
                    if (accPass.Length > 0)
                    {
                        account = accPass[0];
                        password = accPass[1];
                    }
                }
                if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
                {
                    return;
                }
            }
            // This carrier's branch builds a YunDaSDK order per group, sends it through
            // InterfaceAPI.CreateOrder and prints the result. It does not refresh a grid or report
            // counts afterwards.
            if (kdName == "韵达")
            {
                foreach (string logisticsno in _billOrders.Keys)
                {
                    IList<Bill_order> _billOrder = _billOrders[logisticsno];
                    Bill_order billOrder = null;
                    if (_billOrder.Count > 0)
                    {
                        billOrder = _billOrder[0];
                    }
                    else
                    {
                        billOrder = new Bill_order();
                    }
                    Orders orderList = new Orders();
                    List<YunDaSDK.Order> OrderList = new List<YunDaSDK.Order>();
                    string ordercodes = string.Empty;
                    foreach (Bill_order orderInfo in _billOrder)
                    {
                        ordercodes += orderInfo.Ordercode + ",";
                    }
                    if (!string.IsNullOrEmpty(ordercodes))
                    {
                        ordercodes = ordercodes.Trim(',');
                    }
                    // The serial number and the khddh field both carry the comma-joined order
                    // codes of the group.
                    YunDaSDK.Order order = new YunDaSDK.Order();
                    order.order_serial_no = ordercodes;
                    order.khddh = ordercodes;
                    #region 发件人
                    // The sender comes from the first order's delivery address. The city field
                    // joins province, city and district, the address adds the street, and the one
                    // stored phone fills both mobile and phone.
                    DeliveryDetail deliveryDetail = GetDeleveryDetail(billOrder.Deliveryaddressid);
                    Sender sender = new Sender();
                    sender.name = deliveryDetail.DeliveryContact;
                    sender.city = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict;
                    sender.address = deliveryDetail.DeliveryProvince + deliveryDetail.DeliveryCity + deliveryDetail.DeliveryDistrict + deliveryDetail.DeliveryStreetaddress;
                    sender.mobile = deliveryDetail.DeleveryPhone;
                    sender.phone = deliveryDetail.DeleveryPhone;
                    order.sender = sender;
                    #endregion
                    #region 收件人
                    // The receiver is built the same way from GetReceiverDetail on the first
                    // order.
                    ReceiverDetail receiverDetail = GetReceiverDetail(billOrder);
                    Receiver receiver = new Receiver();
                    receiver.name = receiverDetail.OrderReceivername;
                    receiver.city = receiverDetail.Province + receiverDetail.City + receiverDetail.Area;
                    receiver.address = receiverDetail.Province + receiverDetail.City + receiverDetail.Area + receiverDetail.OrderReceiverstreetaddress;
                    receiver.mobile = receiverDetail.ConsigneePhone;
                    receiver.phone = receiverDetail.ConsigneePhone;
                    order.receiver = receiver;
                    #endregion
                    // Only one item is sent, built from the first order's product name, quantity
                    // and buyer message, even when the group holds several orders.
                    List<YunDaSDK.Item> itemList = new List<YunDaSDK.Item>();
                    Items items = new Items();
                    YunDaSDK.Item item = new YunDaSDK.Item();
                    item.name = billOrder.Productname;
                    item.number = billOrder.Nums;
                    item.remark = billOrder.Buyermessage;
                    itemList.Add(item);
                    items.item = itemList;
                    order.items = items;
                    string orderContent = string.Empty;
                    // cus_area1 gets one line per product of the first order: short title (or
                    // product name if none), outer code, sale property and quantity, each followed
                    // by "-" except the quantity. Short title "Tee", code "T01", property "Red"
                    // and quantity 2 give "Tee-T01-Red-2". A line with quantity 0 ends in "-". The
                    // text ends with the first order's total count.
                    IList<Bill_orderProduct> productList = _batchEditPrintInfoService.GetOrderProductList(billOrder.Id);
                    foreach (Bill_orderProduct product in productList)
                    {
                        if (!string.IsNullOrEmpty(product.Shorttitle))
                        {
                            orderContent += product.Shorttitle + "-";
                        }
                        else
                        {
                            orderContent += product.Productname + "-";
                        }
                        if (!string.IsNullOrEmpty(product.Outercode))
                        {
                            orderContent += product.Outercode + "-";
                        }
                        if (!string.IsNullOrEmpty(product.Productsellproperty))
                        {
                            orderContent += product.Productsellproperty + "-";
                        }
                        if (product.Nums != 0)
                        {
                            orderContent += product.Nums;
                        }
                        orderContent += "\n";
                    }
                    orderContent += "共" + billOrder.Nums + "件";
                    order.cus_area1 = orderContent;
                    // The buyer message comes first and the seller remark is appended after a
                    // full-width semicolon. The Trim removes that semicolon when there is no buyer
                    // message, so a remark "x" alone becomes "卖家备注：x".
                    string memos = string.Empty;
                    if (!string.IsNullOrEmpty(billOrder.Buyermessage))
                    {
                        memos += "买家留言：" + billOrder.Buyermessage;
                    }
                    if (!string.IsNullOrEmpty(billOrder.Orderremark))
                    {
                        memos += "；卖家备注：" + billOrder.Orderremark;
                    }
                    if (!string.IsNullOrEmpty(memos))
                    {
                        memos = memos.Trim('；');
                    }
                    order.cus_area2 = memos;
                    OrderList.Add(order);
                    orderList.order = OrderList;
                    // Partner id and password come from the outlet account, version and request
                    // are fixed values, and the Orders object is sent serialized as XML.
                    RequestVO vo = new RequestVO();
                    vo.partnerid = account;
                    vo.password = password;
                    vo.version = "1.0";
                    vo.request = "data";
                    vo.xmldata = DataTransform.obj2Xml(typeof(Orders), orderList);
                    string requestXml = InterfaceAPI.CreateOrder(vo);
                    // A response that cannot be deserialized skips the group without any message.
                    ResponseVO responseVO = DataTransform.Deserialize(typeof(ResponseVO), requestXml) as ResponseVO;
                    if (responseVO == null)
                    {
                        continue;
                    }
                    ResponseData responseData = responseVO.responseData;
                    // Status "0" shows the returned message and saves nothing. Any other status
                    // gives mail_no to every order of the group, saves it, and sends pdf_info to
                    // CallDirectPrintService.
                    if (responseData.status == "0")
                    {
                        LogisticsSinglePrintView.ShowMsg(responseData.msg);
                    }
                    else
                    {
                        List<Bill_order> l = new List<Bill_order>();
                        foreach (Bill_order orderInfo in _billOrder)
                        {
                            orderInfo.Logisticsno = responseData.mail_no;
                            l.Add(orderInfo);
                        }
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(_billOrder);
                        CallDirectPrintService(responseData.pdf_info);
                    }
                }
            }
            else
            {
                // Same request and reply handling as the matching branch in SetPrintInfoViewWD.
                if (kdName == "中通")
                {
                    foreach (string logisticsno in _billOrders.Keys)
                    {

                        IList<Bill_order> _billOrder = _billOrders[logisticsno];
                        Bill_order billOrder = null;
                        if (_billOrder.Count > 0)
                        {
                            billOrder = _billOrder[0];
                        }
                        else
                        {
                            billOrder = new Bill_order();
                        }
                        string ordercodes = string.Empty;
                        foreach (Bill_order orderInfo in _billOrder)
                        {
                            ordercodes += orderInfo.Ordercode + ",";
                        }
                        if (!string.IsNullOrEmpty(ordercodes))
                        {
                            ordercodes = ordercodes.Trim(',');
                        }
                        string ztoRes = GetZTOResponse(billOrder, account, password, ordercodes);
                        if (!string.IsNullOrEmpty(ztoRes))
                        {
                            if (!ztoRes.Contains("_"))
                            {
                                LogisticsSinglePrintView.ShowMsg(ztoRes);
                            }
                            else
                            {
                                string newWayBill = string.Empty, shortAddress = string.Empty;
                                string[] wayBillSort = ztoRes.Split('_');
                                if (wayBillSort.Length > 0)
                                {
                                    newWayBill = wayBillSort[0];
                                    shortAddress = wayBillSort[1];
                                }
                                billOrder.Logisticsno = newWayBill;
                                billOrder.ShortAddress = shortAddress;
                                if (_billOrder.Count > 1)
                                {
                                    for (int i = 1; i < _billOrder.Count; i++)
                                    {
                                        _billOrder[i].Logisticsno = newWayBill;
                                        _billOrder[i].ShortAddress = shortAddress;
                                    }
                                }
                                List<Bill_order> l = new List<Bill_order>();
                                foreach (Bill_order orderInfo in _billOrder)
                                {
                                    orderInfo.Logisticsno = newWayBill;
                                    l.Add(orderInfo);
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(_billOrder);
                            }

                        }
                    }
                    // After all groups, the print-set view is closed and the plurality grid
                    // refreshed, or the grouping message is shown instead.
                    if (string.IsNullOrEmpty(checkRes))
                    {
                        this.LogisticsPrintSetView.Close();
                        this.LogisticsPluralityPrintView.RefDataGrid(_billOrders);
                    }
                    else
                    {
                        LogisticsPrintSetView.ShowMsg(checkRes);
                    }

                    // Reports the size of the whole batch as printed, whatever number of groups
                    // actually received a waybill.
                    UploadPrintedNums(_billOrderList.Count, true);
                }
                else if (kdName == "圆通")
                {
                    foreach (string logisticsno in _billOrders.Keys)
                    {
                        IList<Bill_order> _billOrder = _billOrders[logisticsno];
                        Bill_order billOrder = null;
                        if (_billOrder.Count > 0)
                        {
                            billOrder = _billOrder[0];
                        }
                        else
                        {
                            billOrder = new Bill_order();
                        }
                        string ordercodes = string.Empty;
                        foreach (Bill_order orderInfo in _billOrder)
                        {
                            ordercodes += orderInfo.Ordercode + ",";
                        }
                        if (!string.IsNullOrEmpty(ordercodes))
                        {
                            ordercodes = ordercodes.Trim(',');
                        }
                        // Same handling as above, but through GetYTOResponse.
                        string ytoRes = GetYTOResponse(billOrder, account, password, ordercodes);
                        if (!string.IsNullOrEmpty(ytoRes))
                        {
                            if (!ytoRes.Contains("_"))
                            {
                                LogisticsSinglePrintView.ShowMsg(ytoRes);
                            }
                            else
                            {
                                string newWayBill = string.Empty, shortAddress = string.Empty;
                                string[] wayBillSort = ytoRes.Split('_');
                                if (wayBillSort.Length > 0)
                                {
                                    newWayBill = wayBillSort[0];
                                    shortAddress = wayBillSort[1];
                                }
                                billOrder.Logisticsno = newWayBill;
                                billOrder.ShortAddress = shortAddress;
                                if (_billOrder.Count > 1)
                                {
                                    for (int i = 1; i < _billOrder.Count; i++)
                                    {
                                        _billOrder[i].Logisticsno = newWayBill;
                                        _billOrder[i].ShortAddress = shortAddress;
                                    }
                                }
                                List<Bill_order> l = new List<Bill_order>();
                                foreach (Bill_order orderInfo in _billOrder)
                                {
                                    orderInfo.Logisticsno = newWayBill;
                                    l.Add(orderInfo);
                                }
                                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(_billOrder);
                            }
                        }
                    }

                    // Closes the print-set view and refreshes the plurality view, or shows the
                    // grouping message, then reports the batch size just as the other branch does.
                    if (string.IsNullOrEmpty(checkRes))
                    {
                        this.LogisticsPrintSetView.Close();
                        this.LogisticsPluralityPrintView.RefDataGrid(_billOrders);
                    }
                    else
                    {
                        LogisticsPrintSetView.ShowMsg(checkRes);
                    }

                    UploadPrintedNums(_billOrderList.Count, true);
                }
                
                else
                {
                    // Any other kdName only shows this message. The orders were already saved and
                    // grouped above.
                    LogisticsPrintSetView.ShowMsg("暂时不支持此电子面单（网点账号）版！");
                    return;
                }
            }
        }
        /// <summary>
        /// Returns the message from _ChooseSalerPresenter.Check so callers can check the saler
        /// choice before printing.
        /// </summary>
        public string CheckSaler()
        {
            return _ChooseSalerPresenter.Check();
        }
        /// <summary>
        /// Returns the ship-template and logistics-number check result from
        /// ShipTmpAndLogisticNoPresenter.Check.
        /// </summary>
        public string CheckShipTmpAndLogisticNo()
        {
            return ShipTmpAndLogisticNoPresenter.Check();
        }
    }
}
