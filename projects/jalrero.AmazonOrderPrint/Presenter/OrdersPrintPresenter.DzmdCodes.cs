/*
 * Obtains tracking numbers for orders and drives the printing of delivery notes and logistics
 * slips in the order-print presenter. GetNewDzmdCodeLogic first drops bills that share a tracking
 * number. For each remaining bill it either calls a branch fetcher or the Kdn fetcher, or picks a
 * Cainiao subscription account and shipping address before the Cainiao fetch. Each success is
 * copied back through GetBill, persisted one bill at a time and appended to the caller's list;
 * failures are joined into the returned text. The print methods pass orders through the
 * special-sale presenter before grouping and printing them through services. Other members switch
 * between single- and multi-printer views, save generated tracking numbers, report printed status
 * to the Taobao message service, and wrap lookups for shops, images, districts and courier codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IView;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.Tool.ToolMethod;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.VO;
using Renrafen.ToolBox.Tool.ToolView;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.View;
using Jalrero.OrderCommon.Common;
using jalrero.AmazonOrderPrint.Common;
using System.Windows.Forms;
using jalrero.Common;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Tool.ToolMethod;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using static Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo;
using Jalrero.OrderCommon.SmsTmp.Common;
using Jalrero.OrderCommon.SmsTmp.Common.Enum;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Copies the fetch result in order onto bill so the bill can be persisted and printed.
        /// Most fields come straight from order, but BuyerShopName is taken from order.Buyernick,
        /// PrintedShopId from shopID, and MonthAccount and CardNumber from user config. Both
        /// callers in this file pass bill.PrintedShopId, so that field keeps its value.
        /// </summary>
        public void GetBill(Bill_order bill,Bill_orders order,int shopID)
        {
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            bill.BuyerShopName = order.Buyernick;
            // Price and count are taken from the bill's own Payment and Nums, not from the fetched
            // order, so the fetch cannot change them.
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;
            //客户编码
            bill.MonthAccount = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            // Read from the same ShipTemplate config section as MonthAccount; both default to an
            // empty string when unset.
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
            bill.KcSaleCheckCode = order.KcSaleCheckCode;
            bill.KcSaleCheckInCode = order.KcSaleCheckInCode;
            bill.EncryptedData = order.EncryptedData;
            bill.Signature = order.Signature;
            bill.Ver = order.Ver;
        }

        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // strWrongOrderIds is rebuilt for each bill on the Cainiao path. strAllFailed
            // accumulates every fetch error across all bills and is the method's return value.
            string strWrongOrderIds = string.Empty;
            string strAllFailed = string.Empty;
            IList<Bill_order> lstBill_Order = new List<Bill_order>();
            bool hasSameLog;
            // A bill is kept only if no bill already kept has the same Logisticsno; the first bill
            // is always kept because the list starts empty. Example: bills with numbers A, B, A
            // keep the first A and B, so one tracking number is never bound to two fetches.
            foreach (Bill_order m in _billOrderList)//去除重复的订单，避免把一个单子跟多个面单绑定
            {
                hasSameLog = false;
                if (lstBill_Order.Count > 0)
                {
                    // Any match sets the flag to false and stops the scan. Each non-match sets it
                    // to true, so the flag ends true only when the whole list was scanned without
                    // a match.
                    foreach (Bill_order order in lstBill_Order)
                    {
                        if (order.Logisticsno == m.Logisticsno)
                        {
                            hasSameLog = false;
                            break;
                        }
                        hasSameLog = true;
                    }
                }
                else
                {
                    hasSameLog = true;
                }
                if (hasSameLog)
                {
                    lstBill_Order.Add(m);
                }

            }
            // The user setting defaults to "ByShop". The value "ByKdn" sends every bill down the
            // branch/Kdn path, whatever its template name says.
            string printType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop");
            foreach (Bill_order bill in lstBill_Order)
            {
                string KdnName = string.Empty;
                // Bills whose print template name contains the branch marker, or any bill when the
                // setting is ByKdn, take this path. It ends with continue, so none of the Cainiao
                // account selection below runs for them.
                if (bill.Logisticsprinttmpname.Contains("网点") || printType == "ByKdn")
                {
                    // The courier is recognised from text inside the template name, checked in
                    // this order. If none of the five names appears, KdnName stays empty and the
                    // bill goes to the branch fetcher with an empty name.
                    if (bill.Logisticsprinttmpname.Contains("圆通"))
                    {
                        KdnName = "圆通";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("中通"))
                    {
                        KdnName = "中通";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("韵达"))
                    {
                        KdnName = "韵达";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("安能"))
                    {
                        KdnName = "安能";
                    }
                    else if (bill.Logisticsprinttmpname.Contains("顺丰"))
                    {
                        KdnName = "顺丰";
                    }
                    Bill_orders kdnConvertOrder = GetConvertOrder(bill);
                    Bill_orders kdnOrder = new Bill_orders();
                    // Only the second and fifth recognised couriers use the Kdn fetcher; every
                    // other value, including empty, goes to the branch fetcher. The trailing 5 is
                    // passed unchanged to either fetcher.
                    if (KdnName == "中通" || KdnName == "顺丰")
                    {
                        kdnOrder = KdnWaybillCodeGetPresenter.GetNewDzmdCodeByKdn(kdnConvertOrder, 5);
                    }
                    else
                    {
                        kdnOrder = WdWaybillCodeGetPresenter.GetNewDzmdCodeByWD(KdnName, kdnConvertOrder, 5);
                    }
                    // An empty ErrorMsg is the success signal. The bill is updated, saved on its
                    // own as a one-element list, and reported back through updatedOrderList, so
                    // earlier successes stay saved even if a later bill fails.
                    if (string.IsNullOrEmpty(kdnOrder.ErrorMsg))
                    {
                        GetBill(bill, kdnOrder, bill.PrintedShopId);
                        IList<Bill_order> lstKdnTmp = new List<Bill_order>();
                        lstKdnTmp.Add(bill);
                        this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(lstKdnTmp);
                        updatedOrderList.Add(bill);
                    }
                    else
                    {
                        // Failures are joined with a full-width semicolon. Example: two failures
                        // "x" and "y" give "x；y；".
                        strAllFailed = strAllFailed + kdnOrder.ErrorMsg + "；";
                    }
                    continue;
                }

                // Collects every stored order that already uses this tracking number,
                // comma-separated within one bill. The string is reset for each bill, so only this
                // bill's ids are passed to the Cainiao fetch below.
                strWrongOrderIds = string.Empty;
                IList<Bill_order> sameLogisticsOrders = _orderListService.GetOrderByLogisticNo(bill.Logisticsno);
                if (sameLogisticsOrders != null && sameLogisticsOrders.Count > 0)
                {
                    // Only the last id gets no trailing comma. Example: orders 11, 12 and 13 give
                    // "11,12,13"; no matches leave the string empty.
                    for (int i = 0; i < sameLogisticsOrders.Count; i++)
                    {
                        if (i == sameLogisticsOrders.Count - 1)
                        {
                            strWrongOrderIds += sameLogisticsOrders[i].Ordercode;
                        }
                        else
                        {
                            strWrongOrderIds = strWrongOrderIds + sameLogisticsOrders[i].Ordercode + ",";
                        }
                    }
                }
                CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain branchUse = null;
                bool isHaveAccount = false;//是否有订购的菜鸟账户
                bool isHaveSameCompanyAndProvinces = false;
                bool isAllQuantityEmpty = true;
                List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> subscriptionList = null;
                // Only the first subscription in the returned list is used by everything below.
                subscriptionList = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(bill.Logisticscompanyid, bill.PrintedShopId);
                // The sender address is stored per shop under "<shopId>SaveSendGoodsAddress".
                string ShipAddress = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", bill.PrintedShopId + "SaveSendGoodsAddress", "");
                if (string.IsNullOrEmpty(ShipAddress))
                {
                    //保存的可能是上一个授权
                    string SaveShipAddress = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                    int oldShopId = 0;
                    // The shared key holds "shopId_address". Example: "12_somewhere" read for shop
                    // 12 yields "somewhere", which is then copied to shop 12's own key so later
                    // lookups find it directly. A different shop id leaves ShipAddress empty.
                    if (!string.IsNullOrEmpty(SaveShipAddress))
                    {
                        string[] strarray = SaveShipAddress.Split('_');
                        if (strarray.Length > 0)
                        {
                            oldShopId = DataConvert.ToInt(strarray[0]);
                            if (oldShopId == bill.PrintedShopId)
                            {
                                ShipAddress = strarray[1];
                                Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", bill.PrintedShopId + "SaveSendGoodsAddress", ShipAddress);
                            }
                        }
                    }
                }
                // Without a first subscription that has branch accounts, the else branch opens the
                // purchase flow and returns at once, so no further bills in the list are
                // processed.
                if (subscriptionList != null && subscriptionList.Count > 0 && subscriptionList[0].BranchAccountCols != null && subscriptionList[0].BranchAccountCols.Count > 0)
                {
                    if (subscriptionList[0].CpType == 1)//区域加盟不支持菜鸟网点分配单号 不需要判断订单数量 网点收发件地址
                    {
                        // An account matches when Province+City+District+Detail of one of its
                        // shipping addresses occurs inside the saved sender address. break only
                        // leaves the address loop, so a later matching account replaces an earlier
                        // one. In this CpType 1 path isHaveAccount stays false.
                        foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain account in subscriptionList[0].BranchAccountCols)
                        {
                            if (!string.IsNullOrEmpty(ShipAddress))
                            {
                                IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> addresslist = account.ShippAddressCols;
                                if (addresslist.Count > 0)
                                {
                                    foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain address in addresslist)
                                    {
                                        string accountAddress = address.Province + address.City + address.District + address.Detail;
                                        if (ShipAddress.Contains(accountAddress))
                                        {
                                            isHaveSameCompanyAndProvinces = true;
                                            branchUse = account;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                isHaveSameCompanyAndProvinces = false;
                            }
                        }
                    }
                    else
                    {
                        // Any account with Quantity above zero lets processing go on. If every
                        // account is at zero, the method returns a message naming the company, and
                        // no further bills are handled.
                        foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain account in subscriptionList[0].BranchAccountCols)
                        {
                            if (account.Quantity > 0)
                            {
                                isAllQuantityEmpty = false;
                                break;
                            }
                        }
                        if (isAllQuantityEmpty)
                        {
                            return bill.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                        }
                        isHaveAccount = true;

                        // Address matching works as above, with one difference: a match sets
                        // isHaveSameCompanyAndProvinces even when the account has no quantity
                        // left. branchUse, however, is only taken from a matching account with
                        // Quantity > 0. A match with zero quantity therefore suppresses the
                        // first-account fallback and can leave branchUse null.
                        foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain account in subscriptionList[0].BranchAccountCols)
                        {
                            if (!string.IsNullOrEmpty(ShipAddress))
                            {
                                IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> addresslist = account.ShippAddressCols;
                                if (addresslist.Count > 0)
                                {
                                    foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain address in addresslist)
                                    {
                                        string accountAddress = address.Province + address.City + address.District + address.Detail;
                                        if (ShipAddress.Contains(accountAddress))
                                        {
                                            isHaveSameCompanyAndProvinces = true;
                                            if (account.Quantity <= 0)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                branchUse = account;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                isHaveSameCompanyAndProvinces = false;
                            }
                        }
                    }

                    // Reached only when no account address matched. CpType 1 always takes the
                    // first account. Other types take the first account only when it still has
                    // quantity; otherwise branchUse stays null and the else branch below supplies
                    // the address.
                    if (!isHaveSameCompanyAndProvinces)//可用账户中没有跟当前物流公司相同的取第一个账户
                    {
                        if (subscriptionList[0].CpType == 1)
                        {
                            branchUse = subscriptionList[0].BranchAccountCols[0];
                        }
                        else if (subscriptionList[0].BranchAccountCols[0].Quantity > 0)
                        {
                            branchUse = subscriptionList[0].BranchAccountCols[0];
                        }

                    }
                    if (branchUse != null)
                    {
                        IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> addresslist = branchUse.ShippAddressCols;
                        // A CpType 1 account with no shipping address forces isHaveAccount to
                        // false before the Cainiao fetch.
                        if (subscriptionList[0].CpType == 1 && (addresslist == null || addresslist.Count <= 0))
                        {
                            isHaveAccount = false;
                        }
                        else if (addresslist.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(ShipAddress))
                            {
                                // The flag stays true only when no address matched. The loop does
                                // not break, so among several matching addresses the last one
                                // supplies the Join fields; with no match, the first address is
                                // used.
                                bool sameAddress = true;
                                foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain address in addresslist)
                                {
                                    string accountAddress = address.Province + address.City + address.District + address.Detail;
                                    if (ShipAddress.Contains(accountAddress))
                                    {
                                        sameAddress = false;
                                        bill.JoinProvince = address.Province;
                                        bill.JoinCity = address.City;
                                        bill.JoinArea = address.District;
                                        bill.JoinDetailAddress = address.Detail;
                                    }
                                }
                                if (sameAddress)
                                {
                                    bill.JoinProvince = addresslist[0].Province;
                                    bill.JoinCity = addresslist[0].City;
                                    bill.JoinArea = addresslist[0].District;
                                    bill.JoinDetailAddress = addresslist[0].Detail;
                                }
                            }
                            else
                            {
                                bill.JoinProvince = addresslist[0].Province;
                                bill.JoinCity = addresslist[0].City;
                                bill.JoinArea = addresslist[0].District;
                                bill.JoinDetailAddress = addresslist[0].Detail;
                            }
                        }
                    }
                    else
                    {
                        // With no usable account, the Join fields come from the first account's
                        // first address. This count check holds here because the outer condition
                        // already required a non-empty account list.
                        if (subscriptionList[0].BranchAccountCols.Count > 0)
                        {
                            IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> addresslist = subscriptionList[0].BranchAccountCols[0].ShippAddressCols;
                            if (subscriptionList[0].CpType == 1 && (addresslist == null || addresslist.Count <= 0))
                            {
                                isHaveAccount = false;
                            }
                            else if (addresslist.Count > 0)
                            {
                                bill.JoinProvince = addresslist[0].Province;
                                bill.JoinCity = addresslist[0].City;
                                bill.JoinArea = addresslist[0].District;
                                bill.JoinDetailAddress = addresslist[0].Detail;
                            }
                        }
                    }
                }
                else
                {
                    // Opens the purchase flow and stops the whole run. Bills already processed
                    // stay in updatedOrderList.
                    this.AddDzmdInfoPresenter.BuyDzOrderPrint();
                    return "未订购";
                }
                // The Cainiao fetch receives this bill's duplicate-order ids and the account
                // flag. The trailing 5 is the same argument given to the branch fetchers.
                Bill_orders convertOrder = GetConvertOrder(bill);
                Bill_orders order = OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(convertOrder, strWrongOrderIds, bill.PrintedShopId, isHaveAccount, 5);
                // Same success and failure handling as the branch path: errors are appended, and
                // each success is copied back, saved alone and reported to the caller.
                if (!string.IsNullOrEmpty(order.ErrorMsg))
                {
                    strAllFailed = strAllFailed + order.ErrorMsg + "；";
                }
                else
                {
                    GetBill(bill, order, bill.PrintedShopId);
                    IList<Bill_order> lstTmp = new List<Bill_order>();
                    lstTmp.Add(bill);
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(lstTmp);
                    updatedOrderList.Add(bill);
                }
            }
            // An empty result means every processed bill got a number. The early returns above
            // yield a message instead of this list of errors.
            return strAllFailed;
        }

        /// <summary>
        /// Special-sale handling runs first and may replace the list. The orders are then grouped
        /// by key, with the second argument true and isUnite deciding merging, and printed on the
        /// selected printer with the selected invoice template. The upload call passes false, and
        /// UploadPrintedNums sends nothing for false.
        /// </summary>
        public void DeliveryPrinted(IList<Bill_order> billOrderList,bool isUnite)
        {
            billOrderList = this._ChooseSalerPresenter.SaveOrder(billOrderList,false);//特殊销售
            Dictionary<String, IList<Bill_order>> billDictionary = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);
            this._ordersPrintDeliveryService.DeliveryPrinted(billDictionary, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            UploadPrintedNums(billOrderList.Count, false);
        }

        /// <summary>
        /// Takes an object so it can be used as a thread entry point. If the argument is not an
        /// IList&lt;Bill_order&gt;, the as-cast gives null; the loop then throws, and the catch
        /// logs the exception.
        /// </summary>
        public void deliveryPrintedResponse(object _billOrderList)
        {
            try
            {
                IList<Bill_order> newbillOrderList = _billOrderList as IList<Bill_order>;
                foreach (Bill_order item in newbillOrderList)
                {
                    Renrafen.ToolBox.DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(item.Shopid);
                    TmcMessageProduceRequest req = new TmcMessageProduceRequest();
                    req.Topic = "taobao_jds_TradeTrace";
                    // Builds the JSON by concatenation: tid is the unquoted order code,
                    // seller_nick the shop name, status X_SEND_PRINTED, and action_time the
                    // current local time in yyyy-MM-dd HH:mm:ss form. Example: order code 123
                    // gives a message starting {"tid":123,.
                    req.Content = "{\"tid\":" + item.Ordercode + ",\"seller_nick\":\"" + shop.Name + "\",\"status\":\"X_SEND_PRINTED\",\"action_time\":\"" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " \"}";
                    TmcMessageProduceResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.Tmc.MessageProduce(req,item.Shopid);
                    // A response that reports failure is logged with its ErrMsg, and a null
                    // response is logged separately. Neither stops the loop; only an exception
                    // ends it early.
                    if (rsp != null && !rsp.IsSuccess)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单全链路回传失败" + rsp.ErrMsg);
                    }
                    else if (rsp == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("订单全链路调用失败");
                    }
                }
            }
            catch (Exception e)
            {
                Renrafen.CommonUtil.Log.WriteLog(e.Message);
            }
            finally
            {
                // Runs whether the loop finished or threw, and aborts the thread held in the
                // thread field.
                thread.Abort();
            }

        }
        /// <summary>
        /// 查看方式打印发货单
        /// </summary>
        /// <param name="billOrderList">打印发货订单列表</param>
        /// <param name="isUnite">true是合并，false不合并</param>
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            billOrderList = this._ChooseSalerPresenter.SaveOrder(billOrderList, false);//特殊销售
            // Passes false as the second argument, where DeliveryPrinted passes true, and calls
            // the view variant of the print service. No upload step follows.
            Dictionary<String, IList<Bill_order>> billDictionary = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);
            this._ordersPrintDeliveryService.DeliveryPrintedView(billDictionary, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            
        }
        /// <summary>
        /// 物流组合打印组装数据
        /// </summary>
        /// <param name="printNameAndSinglePrintInfo">打印模板(包括合并打印Key111||1) 订单信息</param>
        public void LogisticsPluralityPrinted(Dictionary<String, Dictionary<String, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            string strWrongOrderIds = string.Empty;
            printNameAndSinglePrintInfo = this._ChooseSalerPresenter.SaveOrder(printNameAndSinglePrintInfo);//特殊销售
            // The outer key is the print template and the inner key a branch type. The service
            // reports problems through strWrongOrderIds by ref.
            this._ordersPrintLogisticsPluralityService.LogisticsPrinted(printNameAndSinglePrintInfo, ref strWrongOrderIds);

            //赋值打印状态
            IList<Bill_order> billList;
            Bill_order order;
            foreach (String printName in printNameAndSinglePrintInfo.Keys)
            {
                foreach (String branchType in printNameAndSinglePrintInfo[printName].Keys)
                {
                    // Every bill in every group is reloaded by Id, flagged Islogisticsprinted = 1
                    // and saved. This happens even when strWrongOrderIds reports errors.
                    billList = printNameAndSinglePrintInfo[printName][branchType];
                    foreach (Bill_order bill in billList)
                    {
                        order = this._orderListService.GetOrder(bill.Id);
                        order.Islogisticsprinted = 1;
                        this._orderListService.SaveOrder(order);
                    }
                }
            }


            if (!string.IsNullOrEmpty(strWrongOrderIds))
            {
                // Text containing the order-number marker is shown in the tracking-number record
                // dialog; any other text goes to a plain message box.
                if (strWrongOrderIds.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(strWrongOrderIds);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(strWrongOrderIds);
                }
            }
        }

        /// <summary>
        /// 物流组合查看方式打印组装数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">打印模板(包括合并打印Key111||1) 订单信息</param>
        public void LogisticsPluralityPrintedView(Dictionary<String, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            string strWrongOrderIds = string.Empty;
            dicPrintNoAndOrderList = this._ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);//特殊销售
            // Same flow as LogisticsPluralityPrinted, but through the view print service and
            // without setting the printed flag.
            this._ordersPrintLogisticsPluralityService.LogisticsPrintedView(dicPrintNoAndOrderList, ref strWrongOrderIds);
            if (!string.IsNullOrEmpty(strWrongOrderIds))
            {
                if (strWrongOrderIds.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(strWrongOrderIds);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(strWrongOrderIds);
                }
            }
        }

        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            // The print-set presenter is started before the setting is read. A null print set
            // leaves both views as they are and opens nothing.
            this.PrintSetPresenter.Start();
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                // With multiple printers the single view is only hidden, while the plurality view
                // is hidden and cleared before being started again with the new list. The else
                // branch mirrors this for the single view.
                if(printSet.Usemultiprinter)
                {
                    if (_logisticsSinglePrintView != null)
                    {
                        _logisticsSinglePrintView.Hide();
                    }
                    if (_logisticsPluralityPrintView != null)
                    {
                        _logisticsPluralityPrintView.Hide();
                       _logisticsPluralityPrintView=null ;
                    }
                    this.StartLogisticsPluralityView(billOrderList);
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
                    this.StartLogisticsSingleView(billOrderList);
                }
            }
        }

        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            this.PrintSetPresenter.Start();
            Bill_printSet printSet = _printSetService.GetPrintSet();
            if (printSet != null)
            {
                // Same switching rule as LogisticsChangeView, applied to the
                // delivery-and-logistics view pair.
                if (printSet.Usemultiprinter)
                {
                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        _deliveryAndLogisticsSinglePrintView.Hide();
                    }
                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        _deliveryAndLogisticsPluralityPrintView.Hide();
                        _deliveryAndLogisticsPluralityPrintView = null;
                    }
                    this.StartDeliveryAndLogisticsPluralityView(billOrderList);
                }
                else
                {
                    if (_deliveryAndLogisticsPluralityPrintView != null)
                    {
                        _deliveryAndLogisticsPluralityPrintView.Hide();
                    }
                    if (_deliveryAndLogisticsSinglePrintView != null)
                    {
                        _deliveryAndLogisticsSinglePrintView.Hide();
                        _deliveryAndLogisticsSinglePrintView = null;
                    }
                    this.StartDeliveryAndLogisticsSingleView(billOrderList);
                }
            }
        }

        //上传已打印的快递单数量
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            string funcName = string.Empty;
            // A count is uploaded only when isLogistics is true, under this application name with
            // nums given twice and 0. For false, nothing is sent.
            if (isLogistics)
            {
                funcName = "打印快递单数量";
                Renrafen.ToolBox.Tool.ToolServer.RenrafenData.UploadFunDataNum("AmazonOrderPrint",
                    funcName, nums, nums, 0, DateTime.Now);
            }
           
        }

        /// <summary>
        /// Has nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Delegates to the single-print service; the image lookup below does the same.
        /// </summary>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }

        /// <summary>
        /// 获取系统图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public System.Drawing.Image GetSysImg(int sysId)
        {
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }

        /// <summary>
        /// 设置快递单号(界面方式)
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        /// <param name="isUnite">是否合并</param>
        /// <returns>返回不符合的信息</returns>
        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<String, IList<Bill_order>> dic = new Dictionary<string, IList<Bill_order>>();
            string errorMsgAll = string.Empty;
            // AutoCreateLogisticNo groups the bills by key, fills in their logistics data and
            // returns collected problems through errorMsgAll.
            dic = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out errorMsgAll);

            //保存快递单号、物流公司、打印机、快递单号到Bill_order

            IList<Bill_order> billList;
            Bill_order order;
            foreach (string key in dic.Keys)
            {
                billList = dic[key];
                foreach (Bill_order tmp in billList)
                {
                    // Each returned bill's tracking number, company, delivery print number,
                    // printer and template are copied onto the order stored under its Id and
                    // saved. This happens even when errorMsgAll is not empty.
                    order = _orderListService.GetOrder(tmp.Id);

                    order.Logisticsno = tmp.Logisticsno;
                    order.Logisticscompany = tmp.Logisticscompany;
                    order.Deliveryprintno = tmp.Deliveryprintno;
                    order.Logisticsprinter = tmp.Logisticsprinter;
                    order.Logisticsprinttmpname = tmp.Logisticsprinttmpname;
                    order.Logisticsprinttmpid = tmp.Logisticsprinttmpid;

                    _orderListService.SaveOrder(order);
                }
            }
            // Only an error-free run closes the settings view and refreshes the plurality grid.
            // With errors, the view stays open and the text is returned.
            if (string.IsNullOrEmpty(errorMsgAll))
            {
                LogisticsPrintSetView.Close();
                LogisticsPluralityPrintView.RefDataGrid(dic);
            }

            return errorMsgAll;
        }

        /// <summary>
        /// 设置快递单号(查看方式)
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        /// <param name="isUnite">是否合并</param>
        /// <returns>返回不符合的信息</returns>
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            Dictionary<String, IList<Bill_order>> dic = new Dictionary<string, IList<Bill_order>>();
            string errorMsgAll = string.Empty;
            // Same saving as SetPrintInfo; on success it refreshes the settings view grid instead
            // of closing it.
            dic = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out errorMsgAll);

            //保存快递单号、物流公司、打印机、快递单号到Bill_order

            IList<Bill_order> billList;
            Bill_order order;
            foreach (string key in dic.Keys)
            {
                billList = dic[key];
                foreach (Bill_order tmp in billList)
                {
                    order = _orderListService.GetOrder(tmp.Id);

                    order.Logisticsno = tmp.Logisticsno;
                    order.Logisticscompany = tmp.Logisticscompany;
                    order.Deliveryprintno = tmp.Deliveryprintno;
                    order.Logisticsprinter = tmp.Logisticsprinter;
                    order.Logisticsprinttmpname = tmp.Logisticsprinttmpname;
                    order.Logisticsprinttmpid = tmp.Logisticsprinttmpid;

                    _orderListService.SaveOrder(order);
                }
            }
            if (string.IsNullOrEmpty(errorMsgAll))
            {
                LogisticsPrintSetView.RefDataGrid(dic);
              
            }
            return errorMsgAll;
        }

        /// <summary>
        /// Each check returns the message from the matching sub-presenter's Check.
        /// </summary>
        public string CheckSaler()
        {
            return _ChooseSalerPresenter.Check();
        }

        public string CheckShipTmpAndLogisticNo()
        {
            return this.ShipTmpAndLogisticNoPresenter.Check();
        }

        public string CheckPrinterAndTmp()
        {
            return _ChoosePrinterAndTmpPresenter.Check();
        }

        public void StartInvoiceTemplateManageView()
        {
            this.InvoiceTemplateManagePresenter.Start();
        }

        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            this.InvoiceTemplateManagePresenter.Start(shipTemplateName);
        }

        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            // Delegates the count, including the merge choice, to the ship-template presenter.
            return this.ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// 匹配省份
        /// </summary>
        /// <param name="tempId">匹配省份实体的id</param>
        /// <param name="Address">订单收获的分配的省份</param>
        /// <returns></returns>
        private bool CheckProvinces(int tempId, string Address)
        {
            // An empty province list for the template means no restriction, so the result is true.
            string Provinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(Provinces))
                return true;
            else
            {

                // The list is semicolon-separated, and any item found inside Address passes.
                // Example: "A;B" passes an address containing B. A trailing semicolon yields an
                // empty item, and IndexOf of an empty string is 0, so that item matches any
                // address.
                string[] AddressArr = Provinces.Split(';');
                foreach (string item in AddressArr)
                {
                    if (Address.IndexOf(item) >= 0)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 备注中是否包含物流公司信息
        /// </summary>
        /// <param name="remark"></param>
        /// <returns>物流公司SysId  cp_code</returns>
        private IList<string> CheckRemark(string remark)
        {
            IList<string> remarkCpIdList = new List<string>();
            IList<Sys_shipCompany> shipComoanyList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyList();
            string tempShipCompanyName = "";
            foreach (Sys_shipCompany item in shipComoanyList)
            {
                tempShipCompanyName = "";
                // Only the first two characters of each company name are searched for in the
                // remark. Example: a four-character name matches when its first two characters
                // appear. Names of two characters or fewer are searched whole.
                if (item.Name.Length > 2)
                {
                    tempShipCompanyName = item.Name.Substring(0, 2);
                }
                else
                {
                    tempShipCompanyName = item.Name;
                }
                if (remark.IndexOf(tempShipCompanyName) >= 0)
                {
                    // The match is converted with type 1, the same conversion GetShipCompanyCode
                    // uses. Companies sharing a two-character prefix can add the same or several
                    // codes.
                    Sys_sysShipCompany sysShipCompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(item.Id, 1);
                    if (sysShipCompany != null)
                    {
                        remarkCpIdList.Add(sysShipCompany.Value);
                    }
                }
            }
            return remarkCpIdList;
        }
        /// <summary>
        /// 检测可用物流公司
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private LogisticsPartner CheckLogistics(Bill_order order)
        {
            //查询指定商家发货的订单所允许的物流公司信息
            Top.Api.Request.LogisticsPartnersGetRequest req = new LogisticsPartnersGetRequest();
            // The origin is set only when the order has a delivery address id. Its code comes from
            // the address's trimmed city and district and may be empty when the lookup finds
            // nothing.
            req.ServiceType = "online";
            if (order.Deliveryaddressid != 0)
            {
                Bill_deliveryAddress DeliveryAddress = _ordersPrintLogisticsSingleService.GetDeliveryAddress(order.Deliveryaddressid);
                string City = string.Empty;
                string District = string.Empty;
                if (DeliveryAddress != null)
                {
                    if (!string.IsNullOrEmpty(DeliveryAddress.City))
                    {
                        City = DeliveryAddress.City.Trim();
                    }
                    if (!string.IsNullOrEmpty(DeliveryAddress.District))
                    {
                        District = DeliveryAddress.District.Trim();
                    }
                }
                string SourceDistrictcode = GetDistrictidByCityAndDistrict(City, District);
                req.SourceId = SourceDistrictcode;//始发地,取值对应地址库ID；
            }
            string TargetDistrictcode = string.Empty;
            Sys_sysDistrict receiver = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (receiver != null)
                TargetDistrictcode = receiver.Districtcode;
            // The destination is sent only when the receiver district resolves to a non-empty
            // code.
            if (!string.IsNullOrEmpty(TargetDistrictcode))
                req.TargetId = TargetDistrictcode;
            LogisticsPartnersGetResponse rsp = Renrafen.ToolBox.Tool.ToolServer.Taobao.WuliuNew.LogisticsPartnersGet(req, order.Shopid);
            // The code to match comes from the current ship template's company, not from the
            // order.
            string companyCode = GetShipCompanyCode(ShipTmpAndLogisticNoPresenter.ShipTemplate.Shipcompanyid);//物流公司ID
            if (rsp != null && rsp.LogisticsPartners != null && rsp.LogisticsPartners.Count > 0)
            {
                // Returns the first partner whose company code equals the template's code. No
                // match, or an empty or null response, gives null.
                foreach (LogisticsPartner item in rsp.LogisticsPartners)
                {

                    if (item.Partner.CompanyCode == companyCode)
                    {
                        return item;
                    }
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        private string GetShipCompanyCode(int id)
        {
            Sys_sysShipCompany ssc = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(id, 1);
            // A system company id with no conversion gives an empty code.
            return ssc != null ? ssc.Value : string.Empty;
        }

        private string GetDistrictidByCityAndDistrict(string City, string District)
        {
            // Lists the districts under the named city and picks the one whose name equals
            // District exactly. No list or no match returns an empty string.
            IList<Sys_sysDistrict> districtList = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentName(1, City);
            if (districtList != null && districtList.Count > 0)
            {
                Sys_sysDistrict district = (districtList as List<Sys_sysDistrict>).Find(d => d.District == District);
                if (district != null)
                {
                    return district.Districtcode;
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        private object[] SmartCheckProvinceWithBill(IList<Bill_order> _billOrderList)
        {
            // Runs SmartCheckProvince behind a progress bar titled "smart check" with the bill
            // list. The as-cast returns null if the result is not an object array.
            return ExcuteUseProgessBar.Excute("智能检测",new ExcuteDelegate(SmartCheckProvince),_billOrderList) as object[];
        }
    }
}
