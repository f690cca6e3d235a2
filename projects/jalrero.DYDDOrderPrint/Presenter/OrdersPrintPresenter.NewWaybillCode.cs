/*
 * Obtains and cancels electronic waybill numbers for batches of orders. Each waybill method first
 * collapses the input so that orders sharing a Logisticsno are sent once. It then calls a carrier-
 * or platform-specific presenter. When a request for a new number succeeds, the response is handed
 * to GetBill and the order is saved through ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo.
 * Callers pass updatedOrderList by ref and get back the orders that changed, while the returned
 * string carries the error text. DYDDNewWaybillGet runs its worker overload behind a progress bar
 * and shows the outcome in a message box; the remaining members forward to other presenters or
 * declare delegates for native calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Cancels each distinct waybill number among the given orders and clears it from every
        /// stored order that carries it. updatedOrderList is replaced with a new list, so anything
        /// the caller put in it is dropped. The return value joins each failed cancellation message
        /// with a trailing semicolon, e.g. failures "a" and "b" give "a;b;". An empty string means
        /// no cancel call returned a message.
        /// </summary>
        public string CancelDYDDWaybill(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            updatedOrderList = new List<Bill_order>();
            IList<Bill_order> bill_OrderList = new List<Bill_order>();
            foreach (var bill in _billOrderList)
            {
                // Keeps only the first order for each Logisticsno, so orders printed on one shared
                // waybill cause a single cancel call; e.g. three orders on number X and one on Y
                // yield two entries. The cast works because bill_OrderList was created as a List
                // just above.
                if (((List<Bill_order>)bill_OrderList).Find(p => p.Logisticsno == bill.Logisticsno) == null)
                {
                    bill_OrderList.Add(bill);
                }
            }

            var msg = string.Empty;
            foreach (var bill_order in bill_OrderList)
            {
                // Fetches every stored order with this number before cancelling, so all orders
                // sharing the waybill are cleared, not only the one in the input.
                var billOrderList = _orderListService.GetOrderByLogisticNo(bill_order.Logisticsno);
                var mesage = NewDYDDWaybillAndPrintPresenter.CancelDYDDWaybill(bill_order.Logisticsno,
                    bill_order.Logisticscompanyid, bill_order.Shopid, bill_order.PrintedShopId, bill_order.Buyercustom1);
                // An empty message from the cancel call is taken as success; any text counts as a
                // failure, and the stored orders are left untouched.
                if (string.IsNullOrEmpty(mesage))
                {
                    foreach (var bill in billOrderList)
                    {
                        // Keeps the number before it is blanked so it can be removed from this
                        // order's number record below.
                        var oldno = bill.Logisticsno;
                        // Blanks the number, carrier and print-number fields and resets the
                        // package and printed flags to 0, so the order reads as having no waybill.
                        bill.Logisticsno = "";
                        bill.Logisticscompany = "";
                        bill.IsPackage = 0;
                        bill.Deliveryprintno = "";
                        bill.Islogisticsprinted = 0;
                        updatedOrderList.Add(bill);
                        // The record for this order code holds its numbers as one comma-separated
                        // string; a null result means there is nothing to update.
                        var countInfo = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(bill.Ordercode);
                        if (countInfo != null)
                        {
                            string newLogisticsno = string.Empty;
                            // Removing the old number leaves an empty slot: with "A,B,C" and old
                            // number B the string becomes "A,,C".
                            countInfo.LogisticsNo = countInfo.LogisticsNo.Replace(oldno, "");
                            // Only a string that still contains a comma is rebuilt; a single
                            // remaining number, or the empty string left after removing the only
                            // one, is saved as it is.
                            if (countInfo.LogisticsNo.Contains(","))
                            {
                                // Empty pieces are skipped, so "A,,C" rebuilds to "A,C," and the
                                // trailing comma is then trimmed to "A,C".
                                foreach (var s in countInfo.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        newLogisticsno = newLogisticsno + s + ",";
                                    }
                                }

                                countInfo.LogisticsNo = newLogisticsno.Trim(',');
                            }

                            // The modified time is refreshed before the record is written back.
                            countInfo.Modifytime = System.DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(countInfo);
                        }
                    }

                    // updatedOrderList is shared across the outer loop, so this call receives the
                    // cleared orders of every number cancelled so far in this call, not just the
                    // current group.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrderList);

                    // Records the cancelled number against the first input order of the group with
                    // the fixed arguments shown; it runs only after a successful cancel.
                    SaveWaybillCountRecord(bill_order.Ordercode, bill_order.Logisticsno,
                        bill_order.Logisticscompanyid, bill_order.Logisticscompany,
                        0, "抖音厂家代发电子面单接口", 2);
                }
                else
                {
                    // Failures are appended with a plain semicolon, and processing moves on to the
                    // next number.
                    msg = msg + mesage + ";";
                }
            }

            return msg;
        }

        //获取新的电子面单号
        public string GetNewDzmdCodeLogic(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            //批量请求的订单号拼接
            string scaningCode = string.Empty;
            // Gets a new waybill number for each distinct Logisticsno. Templates whose name
            // contains the branch keyword go through the branch presenter. For the others, a
            // config switch chooses between a shared API and the user's own authorization, and the
            // latter first picks a branch account and its sender address. Two checks return a
            // fixed message at once, and then later orders are not processed.
            string resultStr = string.Empty;
            IList<Bill_order> ListByApi = new List<Bill_order>();
            // The flag ends true only when no kept order has the same Logisticsno, because a match
            // breaks out with false; the first order is always kept. Two orders with empty numbers
            // count as duplicates here.
            foreach (var order in billOrderList)
            {
                bool isNeed = false;
                if (ListByApi.Count > 0)
                {
                    foreach (var or in ListByApi)
                    {
                        if (or.Logisticsno == order.Logisticsno)
                        {
                            isNeed = false;
                            break;
                        }
                        else
                        {
                            isNeed = true;
                        }
                    }
                }
                else
                {
                    isNeed = true;
                }

                if (isNeed)
                {
                    ListByApi.Add(order);
                }
            }
            foreach (var Bill_order in ListByApi)
            {
                string resultStr2 = string.Empty;
                // A template name containing the branch keyword sends the order to the branch
                // presenter; the key passed to it is chosen by substring checks on the same name.
                if (Bill_order.Logisticsprinttmpname.Contains("网点"))
                {
                    if (Bill_order.Logisticsprinttmpname.Contains("圆通"))
                    {
                        resultStr2 = "圆通";
                    }
                    else if (Bill_order.Logisticsprinttmpname.Contains("中通"))
                    {
                        resultStr2 = "中通";
                    }
                    else if (Bill_order.Logisticsprinttmpname.Contains("申通"))
                    {
                        resultStr2 = "申通";
                    }
                    else if (Bill_order.Logisticsprinttmpname.Contains("韵达"))
                    {
                        resultStr2 = "韵达";
                    }
                    else if (Bill_order.Logisticsprinttmpname.Contains("安能"))
                    {
                        resultStr2 = "安能";
                    }
                    else if (Bill_order.Logisticsprinttmpname.Contains("供应链"))
                    {
                        // This more specific name is tested before the broader one it contains, so
                        // a template naming both gets this key; the order of these branches
                        // decides the result.
                        resultStr2 = "百世供应链";
                    }
                    else if (Bill_order.Logisticsprinttmpname.Contains("百世"))
                    {
                        resultStr2 = "百世";
                    }

                    // If no substring matched, resultStr2 is still the empty string when it is
                    // passed on.
                    var orderAssist = GetConvertOrder(Bill_order);
                    var combine =
                        WdWaybillCodeGetPresenter.GetNewDzmdCodeByWD(resultStr2, orderAssist, SysHelper.CurrSysId);

                    // Success is an empty ErrorMsg. The order is then filled and saved, and added
                    // to updatedOrderList, which this method never re-creates, so the caller's
                    // list must already exist.
                    if (string.IsNullOrEmpty(combine.ErrorMsg))
                    {
                        GetBill(Bill_order, combine, Bill_order.PrintedShopId);
                        IList<Bill_order> listOrders = new List<Bill_order>();
                        listOrders.Add(Bill_order);
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrders);
                        updatedOrderList.Add(Bill_order);
                    }
                    else
                    {
                        // Branch-path errors are appended with a full-width semicolon.
                        resultStr = resultStr + combine.ErrorMsg + "；";
                    }
                }
                else
                {
                    // Builds a comma-joined list of the order codes that share this waybill
                    // number, later passed as scaningCode; e.g. codes 1001 and 1002 give
                    // "1001,1002". scaningCode is declared outside the loop and is not reset for
                    // each order.
                    var ordersByLogisticsNo = _orderListService.GetOrderByLogisticNo(Bill_order.Logisticsno);
                    if (ordersByLogisticsNo != null && ordersByLogisticsNo.Count > 0)
                    {
                        for (int i = 0; i < ordersByLogisticsNo.Count; i++)
                        {
                            if (i == ordersByLogisticsNo.Count - 1)
                            {
                                scaningCode = scaningCode + ordersByLogisticsNo[i].Ordercode;
                            }
                            else
                            {
                                scaningCode = scaningCode + ordersByLogisticsNo[i].Ordercode + ",";
                            }
                        }
                    }

                    // A value of "true" in any letter case, compared via ToLower, selects the
                    // shared-API getter and skips the account lookup below; anything else,
                    // including the default "false", takes the own-authorization path.
                    string isHaveApi = Renrafen.ToolBox.Tool.ToolServer.ConfigData
                        .GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                    var isBuyService = false; //是否匹配到寄件地址的网点
                    var isCan = false; //是否可用
                    // hasYunji starts true and is cleared once a branch shows a positive Quantity;
                    // only the non-CpType-1 branch reads it.
                    var hasYunji = true;
                    if (isHaveApi.ToLower() != "true")
                    {
                        //开启使用自己的淘宝授权方式时
                        var sendAddress = string.Empty;
                        Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain useWaybill = null;
                        List<Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain>
                            ListWaybillApplySubscription = null;
                        //检查电子运单的账户是否可用,通过logistics
                        ListWaybillApplySubscription = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo
                            .IsBuyService(Bill_order.Logisticscompanyid, Bill_order.PrintedShopId);
                        //获取寄件人地址用于匹配网点
                        sendAddress = ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                            Bill_order.PrintedShopId + "SaveSendGoodsAddress", "");
                        // With no address saved for this shop, the code falls back to the
                        // last-used entry, stored as shop id and address joined by an underscore,
                        // e.g. "123_addr". That entry is taken only when its id equals this
                        // order's PrintedShopId, and it is then cached under the shop's own key.
                        if (string.IsNullOrEmpty(sendAddress))
                        {
                            //查找上一次使用的寄件人信息
                            string lastShop = ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress",
                                "SaveSendGoodsAddress", "");

                            if (!string.IsNullOrEmpty(lastShop))
                            {
                                string[] str = lastShop.Split('_');
                                if (str.Length > 0 && DataConvert.ToInt(str[0]) == Bill_order.PrintedShopId)
                                {
                                    sendAddress = str[1];
                                    ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress",
                                        Bill_order.PrintedShopId + "SaveSendGoodsAddress", sendAddress);
                                }
                            }
                        }

                        // Branch selection runs only when the first subscription has at least one
                        // branch account; otherwise the subscribe flow is opened and the method
                        // returns.
                        if (ListWaybillApplySubscription != null && ListWaybillApplySubscription.Count > 0 &&
                            ListWaybillApplySubscription[0].BranchAccountCols != null &&
                            ListWaybillApplySubscription[0].BranchAccountCols.Count > 0)
                        {
                            //是否是直营模式
                            if (ListWaybillApplySubscription[0].CpType == 1)
                            {
                                //直营模式：用寄件地址匹配的网点，不判断余单数

                                foreach (var branchAccountCol in ListWaybillApplySubscription[0].BranchAccountCols)
                                {
                                    // In CpType 1 mode Quantity is not checked. A branch is chosen
                                    // when the sender address contains the concatenated province,
                                    // city, district and detail of one of its addresses. The inner
                                    // break only leaves the address loop, so when several branches
                                    // match, the last one wins.
                                    if (!string.IsNullOrEmpty(sendAddress))
                                    {
                                        var sendList = branchAccountCol.ShippAddressCols;
                                        //--寄件地址有这个网点的情况下直接使用网点地址，不再匹配关联的地址
                                        if (sendList.Count > 0)
                                        {
                                            foreach (var addressDtoDomain in sendList)
                                            {
                                                var address = addressDtoDomain.Province + addressDtoDomain.City +
                                                              addressDtoDomain.District + addressDtoDomain.Detail;
                                                if (sendAddress.Contains(address))
                                                {
                                                    isBuyService = true;
                                                    useWaybill = branchAccountCol;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without a sender address no branch can match, which
                                        // leaves the fallback below to pick one.
                                        isBuyService = false;
                                    }
                                }
                            }
                            else
                            {
                                // Other modes need stock: when no branch has a positive Quantity,
                                // the whole method returns the no-quantity message at once.
                                foreach (var branchAccountCol in ListWaybillApplySubscription[0].BranchAccountCols)
                                {
                                    if (branchAccountCol.Quantity > 0)
                                    {
                                        hasYunji = false;
                                        break;
                                    }
                                }

                                if (hasYunji)
                                {
                                    return Bill_order.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                                }
                                
                                // isCan is set true only here, so CpType 1 orders always reach the
                                // own-authorization getter with false.
                                isCan = true;
                                //加盟模式 寄件地址标识的是哪个网点
                                foreach (var branchAccountCol in ListWaybillApplySubscription[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(sendAddress))
                                    {
                                        var sendList = branchAccountCol.ShippAddressCols;
                                        //--寄件地址有这个网点的情况下直接使用网点地址，不再匹配关联的地址
                                        if (sendList.Count > 0)
                                        {
                                            foreach (var addressDtoDomain in sendList)
                                            {
                                                var address = addressDtoDomain.Province + addressDtoDomain.City +
                                                              addressDtoDomain.District + addressDtoDomain.Detail;
                                                // A matching branch sets isBuyService even when its
                                                // Quantity is zero, but only a branch with stock
                                                // becomes useWaybill; as above, the last matching
                                                // branch with stock wins.
                                                if (sendAddress.Contains(address))
                                                {
                                                    isBuyService = true;
                                                    if (branchAccountCol.Quantity <= 0)
                                                    {
                                                        break;
                                                    }

                                                    useWaybill = branchAccountCol;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isBuyService = false;
                                    }
                                }
                            }

                            // Fallback when no address matched: CpType 1 takes the first branch,
                            // and other modes take the first branch only if it has stock. A
                            // matched branch with zero stock has already set isBuyService, so this
                            // block is skipped for it.
                            if (!isBuyService)
                            {
                                //寄件地址没有匹配到的，直营模式就用第一个，加盟模式用余单数不为0的第一个网点
                                if (ListWaybillApplySubscription[0].CpType == 1)
                                {
                                    //直营模式直接用第一个网点
                                    useWaybill = ListWaybillApplySubscription[0].BranchAccountCols[0];
                                }
                                else //加盟模式是要找余单数不为0的网点
                                {
                                    // Only the first branch is considered; with zero stock
                                    // useWaybill stays null, and the later else-branch supplies
                                    // the address.
                                    if (ListWaybillApplySubscription[0].BranchAccountCols[0].Quantity > 0)
                                    {
                                        useWaybill = ListWaybillApplySubscription[0].BranchAccountCols[0];
                                    }
                                }
                            }

                            //是否找到可用的网点
                            if (useWaybill != null)
                            {
                                //计算使用哪个网点的地址进行打单 先判断是否匹配上了原始寄件地址的网点
                                var shipAddress = useWaybill.ShippAddressCols;
                                // A CpType 1 branch with no addresses leaves the order's Join
                                // address fields as they were.
                                if (ListWaybillApplySubscription[0].CpType == 1 &&
                                    (shipAddress == null || shipAddress.Count == 0))
                                {
                                    //直营网点没有地址时不再设置网点地址
                                    isCan = false;
                                }
                                else if (shipAddress.Count > 0)
                                {
                                    // The address loop does not break, so the last address
                                    // contained in the sender address is copied into the Join
                                    // fields; if none matches, isHaveNot stays true and the first
                                    // address is used.
                                    if (!string.IsNullOrEmpty(sendAddress))
                                    {
                                        bool isHaveNot = true;
                                        foreach (var addressDtoDomain in shipAddress)
                                        {
                                            var address = addressDtoDomain.Province + addressDtoDomain.City +
                                                          addressDtoDomain.District + addressDtoDomain.Detail;
                                            if (sendAddress.Contains(address))
                                            {
                                                isHaveNot = false;
                                                Bill_order.JoinProvince = addressDtoDomain.Province;
                                                Bill_order.JoinCity = addressDtoDomain.City;
                                                Bill_order.JoinArea = addressDtoDomain.District;
                                                Bill_order.JoinDetailAddress = addressDtoDomain.Detail;
                                            }
                                        }

                                        if (isHaveNot)
                                        {
                                            Bill_order.JoinProvince = shipAddress[0].Province;
                                            Bill_order.JoinCity = shipAddress[0].City;
                                            Bill_order.JoinArea = shipAddress[0].District;
                                            Bill_order.JoinDetailAddress = shipAddress[0].Detail;
                                        }
                                    }
                                    else
                                    {
                                        // Without a sender address, the branch's first address is
                                        // used.
                                        Bill_order.JoinProvince = shipAddress[0].Province;
                                        Bill_order.JoinCity = shipAddress[0].City;
                                        Bill_order.JoinArea = shipAddress[0].District;
                                        Bill_order.JoinDetailAddress =
                                            shipAddress[0].Detail;
                                    }
                                }
                            }
                            else if (ListWaybillApplySubscription[0].BranchAccountCols.Count > 0)
                            {
                                // When no branch was chosen, the first branch's first address
                                // still fills the Join fields, with the same CpType 1 rule for an
                                // empty address list.
                                var shipAddress = ListWaybillApplySubscription[0].BranchAccountCols[0].ShippAddressCols;
                                if (ListWaybillApplySubscription[0].CpType == 1 &&
                                    (shipAddress == null || shipAddress.Count == 0))
                                {
                                    //直营网点没有地址时不再设置网点地址
                                    isCan = false;
                                }
                                else if (shipAddress.Count > 0)
                                {
                                    //在第一次
                                    Bill_order.JoinProvince =
                                        shipAddress[0].Province;
                                    Bill_order.JoinCity = shipAddress[0].City;
                                    Bill_order.JoinArea = shipAddress[0].District;
                                    Bill_order.JoinDetailAddress =
                                        shipAddress[0].Detail;
                                }
                            }
                        }
                        else
                        {
                            //  获取用户是否订购菜鸟打单app接口
                            AddDzmdInfoPresenter.BuyDzOrderPrint();
                            // The subscribe flow has been opened, and this fixed text is returned
                            // at once, so any later orders in ListByApi are not processed.
                            return "未订购";
                        }
                    }

                    // Both getters receive the converted order and the joined order codes; only
                    // the own-authorization getter also takes the printing shop and isCan.
                    var assist = GetConvertOrder(Bill_order);
                    var bill_OrderAssist = new Bill_orders();
                    if (isHaveApi.ToLower() == "true")
                    {
                        bill_OrderAssist = CNWaybillCodeGetPresenter.GetNewDzmdCode(assist, scaningCode,
                            SysHelper.CurrSysId);
                    }
                    else
                    {
                        bill_OrderAssist =
                            OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(assist, scaningCode,
                                Bill_order.PrintedShopId,
                                isCan, SysHelper.CurrSysId);
                    }

                    if (!string.IsNullOrEmpty(bill_OrderAssist.ErrorMsg))
                    {
                        resultStr = bill_OrderAssist.ErrorMsg + "；";
                    }
                    else
                    {
                        // Success fills the order, saves it and adds it to updatedOrderList, as on
                        // the branch path.
                        GetBill(Bill_order, bill_OrderAssist, Bill_order.PrintedShopId);
                        IList<Bill_order> listOrders = new List<Bill_order>();
                        listOrders.Add(Bill_order);
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrders);
                        updatedOrderList.Add(Bill_order);
                    }
                }
            }

            return resultStr;
        }

        //直接调用tms打单必须要同时使用订单 下单后取消订单打单是不成功的
        //获取新的电子面单号
        public string TMSNewWaybillCodeGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Gets a new number for each distinct order through the TMS presenter. Unlike the
            // other getters, orders with an empty Logisticsno are never merged: the non-empty
            // check makes each of them its own request, while orders with equal non-empty numbers
            // are sent once.
            string resultStr = string.Empty;
            IList<Bill_order> ListByApi = new List<Bill_order>();
            foreach (var order in billOrderList)
            {
                bool isNeed = false;
                if (ListByApi.Count > 0)
                {
                    foreach (var or in ListByApi)
                    {
                        // E.g. inputs with numbers "", "", "X", "X" give three requests: both
                        // blank orders and one X. The second blank fails the non-empty test, so it
                        // is kept.
                        if (!string.IsNullOrEmpty(order.Logisticsno) && or.Logisticsno == order.Logisticsno)
                        {
                            isNeed = false;
                            break;
                        }
                        else
                        {
                            isNeed = true;
                        }
                    }
                }
                else
                {
                    isNeed = true;
                }

                if (isNeed)
                {
                    ListByApi.Add(order);
                }
            }

            foreach (var Bill_order in ListByApi)
            {
                var orderAssist = GetConvertOrder(Bill_order);
                // Success again depends only on an empty ErrorMsg in the response.
                var combine = TmsWaybillCodeGetPresenter.tmsNewWaybillGet(orderAssist, SysHelper.CurrSysId);
                if (!string.IsNullOrEmpty(combine.ErrorMsg))
                {
                    resultStr = combine.ErrorMsg + "；";
                }
                else
                {
                    // GetBill receives 0 here instead of the order's PrintedShopId.
                    GetBill(Bill_order, combine, 0);
                    IList<Bill_order> listOrders = new List<Bill_order>();
                    listOrders.Add(Bill_order);
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrders);
                    updatedOrderList.Add(Bill_order);
                }
            }

            return resultStr;
        }


        //调用拼多多订单接口获取新的电子面单号
        public string PddWaybillNewCodeGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList, bool isPddNot)
        {
            // Follows the TMS getter's flow, except that duplicates are merged on Logisticsno
            // including empty ones; isPddNot chooses which of the two PddWaybillCodeGetPresenter
            // calls is made.
            string resultStr = string.Empty;
            IList<Bill_order> ListByApi = new List<Bill_order>();
            foreach (var order in billOrderList)
            {
                bool isNeed = false;
                if (ListByApi.Count > 0)
                {
                    foreach (var or in ListByApi)
                    {
                        if (or.Logisticsno == order.Logisticsno)
                        {
                            isNeed = false;
                            break;
                        }
                        else
                        {
                            isNeed = true;
                        }
                    }
                }
                else
                {
                    isNeed = true;
                }

                if (isNeed)
                {
                    ListByApi.Add(order);
                }
            }

            foreach (var Bill_order in ListByApi)
            {
                var orderAssist = GetConvertOrder(Bill_order);
                // combine starts null and is always assigned by one of the two branches before
                // ErrorMsg is read.
                Bill_orders combine = null;
                if (isPddNot)
                {
                    combine = PddWaybillCodeGetPresenter.NotPddNewWaybillGet(orderAssist, SysHelper.CurrSysId);
                }
                else
                {
                    combine = PddWaybillCodeGetPresenter.PddNewWaybillGet(orderAssist, SysHelper.CurrSysId);
                }

                if (!string.IsNullOrEmpty(combine.ErrorMsg))
                {
                    resultStr = combine.ErrorMsg + "；";
                }
                else
                {
                    // As in the TMS getter, 0 is passed to GetBill, and each order is saved alone
                    // before being added to updatedOrderList.
                    GetBill(Bill_order, combine, 0);
                    IList<Bill_order> listOrders = new List<Bill_order>();
                    listOrders.Add(Bill_order);
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrders);
                    updatedOrderList.Add(Bill_order);
                }
            }

            return resultStr;
        }

        //调用阿拉丁京东普通订单的接口
        public string AlphaNewWaybillCodeGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Same dedupe, request and save flow, calling
            // WjWaybillCodeGetPresenter.JdAlphaNewWaybillGet, which, unlike the other calls, is
            // not given the system id.
            string resultStr = string.Empty;
            IList<Bill_order> ListByApi = new List<Bill_order>();
            foreach (var order in billOrderList)
            {
                bool isNeed = false;
                if (ListByApi.Count > 0)
                {
                    foreach (var or in ListByApi)
                    {
                        if (or.Logisticsno == order.Logisticsno)
                        {
                            isNeed = false;
                            break;
                        }
                        else
                        {
                            isNeed = true;
                        }
                    }
                }
                else
                {
                    isNeed = true;
                }

                if (isNeed)
                {
                    ListByApi.Add(order);
                }
            }

            foreach (var Bill_order in ListByApi)
            {
                var orderAssist = GetConvertOrder(Bill_order);
                var combine = WjWaybillCodeGetPresenter.JdAlphaNewWaybillGet(orderAssist);
                if (!string.IsNullOrEmpty(combine.ErrorMsg))
                {
                    resultStr = combine.ErrorMsg + "；";
                }
                else
                {
                    GetBill(Bill_order, combine, 0);
                    IList<Bill_order> listOrders = new List<Bill_order>();
                    listOrders.Add(Bill_order);
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrders);
                    updatedOrderList.Add(Bill_order);
                }
            }

            return resultStr;
        }

        //获取新的电子面单号
        //        返回：取号报错的提示信息，和更新的订单
        public string DYDDNewWaybillGet(IList<Bill_order> billOrderList,
                                        ref IList<Bill_order> updatedOrderList)
        {
            // UI entry point. It dedupes the orders, runs the worker overload behind a progress
            // bar and shows the outcome in a message box. It returns the error text with
            // full-width semicolons trimmed from both ends. Exceptions here are logged and
            // returned as text rather than thrown.
            var resultStr = string.Empty;
            try
            {
                updatedOrderList = new List<Bill_order>();
                IList<Bill_order> ListByApi = new List<Bill_order>();
                foreach (var ord in billOrderList)
                {
                    // ListByApi is created as a List, so the worker's cast of parms[0] to
                    // List<Bill_order> succeeds.
                    if (((List<Bill_order>)ListByApi).Find(p => p.Logisticsno == ord.Logisticsno) == null)
                    {
                        ListByApi.Add(ord);
                    }
                }

                // The method group resolves to the params object[] overload, whose result is an
                // object[] holding the message and then the updated orders.
                var result =
                    ExcuteUseProgessBar.Excute("获取新的运单号", DYDDNewWaybillGet, new object[] {ListByApi}) as object[];
                if (result != null && result.Length > 0)
                {
                    resultStr = DataConvert.ToString(result[0]);
                    updatedOrderList = result[1] as List<Bill_order>;
                }

                // An empty message is reported to the user as success.
                if (string.IsNullOrEmpty(resultStr))
                {
                    MessageBox.Show("获取当前订单的又一电子面单号成功");
                }
                else
                {
                    MessageBox.Show(resultStr);
                }

                // Trimming happens after the message box, so the user sees the trailing separator
                // but the caller does not.
                resultStr = resultStr.Trim('；');
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取新的运单号报错，原因：" + ex);
                resultStr = "获取新的运单号报错，原因：" + ex.Message;
            }

            return resultStr;
        }

        /// <summary>
        /// Progress-bar worker; parms[0] must be a List&lt;Bill_order&gt; of distinct orders. For
        /// each one, the stored orders sharing its number are sorted by Ordercode and the lowest is
        /// sent. On success, the response fills the input order and is then copied into every
        /// stored order, each saved alone. It returns the error text and the updated orders; an
        /// exception is logged, ends the loop and returns what was gathered.
        /// </summary>
        public object[] DYDDNewWaybillGet(params object[] parms)
        {
            var resultStr = string.Empty;
            IList<Bill_order> updatedOrderList = new List<Bill_order>();
            try
            {
                foreach (Bill_order bill_order in parms[0] as List<Bill_order>)
                {
                    var billOrderList = _orderListService.GetOrderByLogisticNo(bill_order.Logisticsno);

                    //按订单号排序
                    var reverser = new jalrero.DYDDOrderPrint.Common.Reverser<Bill_order>(new Bill_order().GetType(), "Ordercode",
                        jalrero.DYDDOrderPrint.Common.ReverserInfo.Direction.ASC);
                    (billOrderList as List<Bill_order>).Sort(reverser);

                    // After the ascending sort the request carries the lowest order code, e.g.
                    // 1001 out of 1003 and 1001; an empty lookup result throws here and is caught
                    // below.
                    var assist = GetConvertOrder(billOrderList[0]);
                    var combine = NewDYDDWaybillAndPrintPresenter.DYDDNewWaybillGet(assist, SysHelper.CurrSysId);

                    if (!string.IsNullOrEmpty(combine.ErrorMsg))
                    {
                        resultStr = combine.ErrorMsg + "；";
                    }
                    else
                    {
                        // GetBill fills the input order first; the loop then copies its fields so
                        // that every order on the waybill carries the same number, routing and
                        // print data.
                        GetBill(bill_order, combine, bill_order.PrintedShopId);
                        foreach (var ord in billOrderList)
                        {
                            ord.Logisticsno = bill_order.Logisticsno;
                            ord.ShortAddress = bill_order.ShortAddress;
                            ord.ReCityCode = bill_order.ReCityCode;
                            ord.SellShopName = bill_order.SellShopName;
                            ord.HTKYDestAddress = bill_order.HTKYDestAddress;
                            ord.STODesteAddress = bill_order.STODesteAddress;
                            // The buyer shop name comes from the input order's buyer nick, while
                            // price and quantity come from each order's own Payment and Nums.
                            ord.BuyerShopName = bill_order.Buyernick;
                            ord.ItemPrice = ord.Payment;
                            ord.ItemNums = ord.Nums;
                            // Monthly account and card number are read from user config for every
                            // order, not from the response.
                            ord.MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate",
                                "MonthAccount", "");
                            ord.CardNumber = ConfigData.GetUserConfig("AppConfig",
                                "ShipTemplate", "CardNumber", "");
                            //  需要更新数据库中打印面单的订单的物流单号信息，确保此 订单物流单是最新的

                            ord.PackageCenterCode = bill_order.PackageCenterCode;
                            ord.PackageCenterName = bill_order.PackageCenterName;

                            //查找打印店铺
                            var shipShopTemp = ShopData.GetShopById(bill_order.PrintedShopId);
                            // The printing shop is looked up by id, and failing that among the
                            // shops of system 1066 whose Appkey equals the id as text. When a shop
                            // is found, its Appkey as an int becomes the order's PrintedShopId;
                            // otherwise the order keeps its current value.
                            if (shipShopTemp == null)
                            {
                                shipShopTemp = Enumerable.FirstOrDefault(ShopData.GetShopsBySys(new int[] {1066}),
                                    p => p.Appkey == DataConvert.ToString(bill_order.PrintedShopId));
                            }

                            if (shipShopTemp != null)
                            {
                                ord.PrintedShopId = DataConvert.ToInt(shipShopTemp.Appkey);
                            }

                            ord.IsPackage = bill_order.IsPackage;
                            ord.PrintConfig = bill_order.PrintConfig;
                            ord.ShippingBranchName = bill_order.ShippingBranchName;
                            ord.ShippingBranchCode = bill_order.ShippingBranchCode;
                            ord.CN_ShopID = bill_order.CN_ShopID;
                            ord.CN_IsJoin = bill_order.CN_IsJoin;
                            ord.CN_IsFenxiao = bill_order.CN_IsFenxiao;
                            ord.IsCaiNiaoPrint = bill_order.IsCaiNiaoPrint;
                            ord.Receiverphone = bill_order.Receiverphone;
                            ord.Receivermobile = bill_order.Receivermobile;
                            ord.EncryptedData = bill_order.EncryptedData;
                            ord.Signature = bill_order.Signature;
                            ord.ErrorMsg = bill_order.ErrorMsg;
                            // Each order is saved on its own and added to the list returned to the
                            // caller.
                            IList<Bill_order> listOrders = new List<Bill_order>();
                            listOrders.Add(ord);
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(listOrders);
                            updatedOrderList.Add(ord);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("普通打单（右键获取新单号）报错，" + ex);
            }

            return new object[] {resultStr, updatedOrderList};
        }

        //检测数据库是否有这个工具
        public bool CheckIsExit(string toolName)
        {
            // Forwards the tool name to CommonHelper.CheckIsExit and returns its answer unchanged.
            return CommonHelper.CheckIsExit(toolName);
        }

        public void ShowMelledorTips()
        {
            // ShowDialog blocks the caller until the tips view closes.
            MelledorTipsView.ShowDialog();
        }

        /// <summary>
        /// 获取选择的电子面单模板
        /// </summary>
        /// <param name="Printer">选择的打印机</param>
        /// <returns>电子面单模板</returns>
        public Sys_shipTemplate GetSelectedShipTemplate(ref string Printer)
        {
            // Forwards to the shared ShipTmpAndLogisticNoPresenter, passing Printer by ref so that
            // presenter can replace the caller's value.
            return this.ShipTmpAndLogisticNoPresenter.GetSelectedShipTemplate(ref Printer);
        }

        /// <summary>
        /// Delegate signatures for native printer-manager calls: the close call takes nothing and
        /// returns an int, and the init call below takes its URL as a char array.
        /// </summary>
        public delegate int ClosePrinterManager();

        public delegate int InitPrinterManager(char[] url);

        /// <summary>
        /// StdCall tells the marshaller to expose this callback as a native function pointer with
        /// that calling convention; str arrives as a raw IntPtr, so the handler must marshal the
        /// string itself.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);
    }
}
