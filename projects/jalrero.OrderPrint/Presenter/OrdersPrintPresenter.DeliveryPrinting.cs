/*
 * Drives order printing: it obtains electronic waybill numbers for orders, sends delivery notes
 * and logistics labels to the print services, and switches between single-printer and
 * multi-printer views. GetNewDzmdCodeLogic removes orders with a repeated logistics number and
 * picks a waybill source for each order from its template name and the user configuration. It then
 * converts each order with GetConvertOrder and writes the returned number back through GetBill.
 * Print methods first pass orders through the saler presenter, then group them through the
 * printer-and-template presenter before calling a print service. After a real delivery print, a
 * background thread held in the shared thread field reports each newly printed order to the Taobao
 * TMC message service.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Util;
using Renrafen.CommonUtil;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IView;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.View;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using Jalrero.OrderCommon.SmsTmp.AppServices;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.AppServices;
using Jalrero.OrderCommon.LogisticsTmp;
using System.Drawing;
using Top.Api.Response;

namespace jalrero.OrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 获取订单转化为品质商家 需要修改单号时传递到对象中去 对象类有交易类有关系
        /// </summary>
        /// <param name="bill_order">订单类</param>
        /// <returns></returns>
        public Bill_orders GetConvertOrder(Bill_order bill_order)
        {
            // Builds a new Bill_orders from the order by copying fields one by one, so the waybill
            // presenters receive the order's current receiver, sender (Join*), template and
            // platform data. Callers must set any changed sender address on the Bill_order before
            // calling this. Payacounttype is turned into its string form and every other value is
            // assigned as is. The result is a separate object, so callers hand the waybill
            // response back to the original order through GetBill.
            Bill_orders bill_orders = new Bill_orders();
            bill_orders.Id = bill_order.Id;
            bill_orders.Shopid = bill_order.Shopid;
            bill_orders.Buyernick = bill_order.Buyernick;
            bill_orders.Buyername = bill_order.Buyername;
            bill_orders.Logisticscompany = bill_order.Logisticscompany;
            bill_orders.Receiverdistrictid = bill_order.Receiverdistrictid;
            bill_orders.Deliveryaddressid = bill_order.Deliveryaddressid;
            bill_orders.Receivermobile = bill_order.Receivermobile;
            bill_orders.Receiverphone = bill_order.Receiverphone;
            bill_orders.Logisticscompanyid = bill_order.Logisticscompanyid;
            bill_orders.Logisticsno = bill_order.Logisticsno; //品质商家的物流编号赋值作为原物流编号参数传入
            bill_orders.Receiverstreetaddress = bill_order.Receiverstreetaddress;
            bill_orders.Receivername = bill_order.Receivername;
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
            bill_orders.Tradetime = bill_order.Tradetime;
            bill_orders.Deliveryprintno = bill_order.Deliveryprintno;
            bill_orders.JdLogisticsNo = bill_order.JdLogisticsNo;
            bill_orders.Road = bill_order.Road;
            bill_orders.originalCrossCodeAndTabletrolleyCode = bill_order.originalCrossCodeAndTabletrolleyCode;
            bill_orders.destinationCrossCodeAndTabletrolleyCode = bill_order.destinationCrossCodeAndTabletrolleyCode;
            bill_orders.JDPackgeNum = bill_order.JDPackgeNum;
            bill_orders.StartStation = bill_order.StartStation;
            bill_orders.EndStation = bill_order.EndStation;
            bill_orders.KcSaleCheckInCode = bill_order.KcSaleCheckInCode;
            bill_orders.Logisticsprinttime = bill_order.Logisticsprinttime;
            bill_orders.TmallDelivery = bill_order.TmallDelivery;
            bill_orders.ThreePLTiming = bill_order.ThreePLTiming;
            bill_orders.CnService = bill_order.CnService;
            bill_orders.EsDate = bill_order.EsDate;
            bill_orders.EsRange = bill_order.EsRange;
            bill_orders.DeliveryCps = bill_order.DeliveryCps;
            bill_orders.PrintCount = bill_order.PrintCount;
            bill_orders.EncryptedData = bill_order.EncryptedData;
            bill_orders.Signature = bill_order.Signature;
            bill_orders.Ver = bill_order.Ver;
            bill_orders.Payment = bill_order.Payment;
            bill_orders.Payacounttype = bill_order.Payacounttype.ToString();
            bill_orders.JdPromiseType = bill_order.JDPromiseType;
            bill_orders.SiteName = bill_order.SiteName;
            bill_orders.JDTransType = bill_order.JDTransType;
            bill_orders.OAID = bill_order.OAID;
            bill_orders.AsdpBizType_Ads = bill_order.AsdpBizType_Ads;
            bill_orders.Delivery_cps = bill_order.Delivery_cps;
            return bill_orders;
        }

        /// <summary>
        /// 品质商家获取单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <returns></returns>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // ordercodes is rebuilt for each order on the non-branch path. msg gathers every
            // per-order error, each followed by a full-width semicolon, and is returned empty when
            // no order fails.
            string ordercodes = string.Empty;
            string msg = string.Empty;
            // Keeps only the first order for each Logisticsno, since orders sharing a number would
            // request the same waybill. Example: numbers A, A, B leave a working list of the first
            // A and B. bIsContain ends true only when no kept order has the same number.
            IList<Bill_order> orderlist = new List<Bill_order>();
            foreach (Bill_order order in _billOrderList)
            {
                bool bIsContain = false;
                if (orderlist.Count > 0)
                {
                    foreach (Bill_order _sdOrder in orderlist)
                    {
                        if (_sdOrder.Logisticsno == order.Logisticsno)
                        {
                            bIsContain = false;
                            break;
                        }
                        else
                        {
                            bIsContain = true;
                        }
                    }
                }
                else
                {
                    bIsContain = true;
                }
                if(bIsContain)
                {
                    orderlist.Add(order);
                }
        
            }

            //获取淘宝获取菜鸟面单方式配置
            string getShanMenType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "");
            // An empty setting is replaced and saved. A read value of ByKdn or ByShop is kept, and
            // anything else becomes ByShop. A non-empty value from the first read is used without
            // checking.
            if (string.IsNullOrEmpty(getShanMenType))
            {
                getShanMenType = ToolServer.ConfigData.GetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "");
                if (!string.IsNullOrEmpty(getShanMenType))
                {
                    if (getShanMenType == "ByKdn" || getShanMenType == "ByShop")
                    {
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", getShanMenType);
                    }
                    else
                    {
                        getShanMenType = "ByShop";
                        ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                    }
                }
                else
                {
                    getShanMenType = "ByShop";
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "TBCaiNiaoPrintType", "TBCaiNiaoPrintTypeValue", "ByShop");
                }
            }

            // Each kept order takes one of two paths. An order whose template name contains 网点, or
            // any order when the setting is ByKdn, gets its number from a branch source. All other
            // orders go through the Cainiao or shared-account request below. A failure for one
            // order only adds to msg, except for the early returns further down.
            foreach (Bill_order orderList in orderlist)
            {
                string wdFlag = string.Empty;
                if (orderList.Logisticsprinttmpname.Contains("网点")||getShanMenType == "ByKdn")
                {
                    // wdFlag is set from the first carrier keyword found in the template name,
                    // checked in this order. With no keyword it stays empty, and the order still
                    // goes to the WD presenter.
                    if (orderList.Logisticsprinttmpname.Contains("圆通"))
                    {
                        wdFlag = "圆通";
                    }
                    else if (orderList.Logisticsprinttmpname.Contains("中通"))
                    {
                        wdFlag = "中通";
                    }
                    else if (orderList.Logisticsprinttmpname.Contains("韵达"))
                    {
                        wdFlag = "韵达";
                    }
                    else if (orderList.Logisticsprinttmpname.Contains("安能"))
                    {
                        wdFlag = "安能";
                    }
                    else if (orderList.Logisticsprinttmpname.Contains("顺丰"))
                    {
                        wdFlag = "顺丰";
                    }
                    Bill_orders _singleOrder = GetConvertOrder(orderList);
                    Bill_orders _bill_orders = new Bill_orders();
                    // Only the 中通 and 顺丰 flags use the Kdn presenter; every other flag, including
                    // an empty one, uses the WD presenter. Both presenters receive the converted
                    // copy and the literal 1.
                    if (wdFlag == "中通" || wdFlag == "顺丰")
                    {
                        _bill_orders = KdnWaybillCodeGetPresenter.GetNewDzmdCodeByKdn(_singleOrder, 1);
                    }
                    else
                    {
                        _bill_orders = WdWaybillCodeGetPresenter.GetNewDzmdCodeByWD(wdFlag, _singleOrder, 1);
                    }

                    // An empty ErrorMsg means success. GetBill copies the response onto the
                    // original order, and the order is appended to the caller's updatedOrderList,
                    // which must not be null. Unlike the other path, this path makes no
                    // UpdateOrderLogisticNo call.
                    if (string.IsNullOrEmpty(_bill_orders.ErrorMsg))
                    {
                        GetBill(orderList, _bill_orders, orderList.PrintedShopId);
                        updatedOrderList.Add(orderList);
                    }
                    else
                    {
                        msg = msg + _bill_orders.ErrorMsg + "；";
                    }
                }
                else
                {
                    // Reset for each order so codes from the previous order are not carried over.
                    ordercodes = string.Empty;
                    // Collects the order codes of every stored order sharing this logistics
                    // number, joined by commas with no trailing comma. Example: codes 101 and 102
                    // give "101,102". With no match, ordercodes stays empty.
                    IList<Bill_order> _billList = _orderListService.GetOrderByLogisticNo(orderList.Logisticsno);
                    if (_billList != null && _billList.Count > 0)
                    {
                        for (int i = 0; i < _billList.Count; i++)
                        {
                            if (i == _billList.Count - 1)
                            {
                                ordercodes = ordercodes + _billList[i].Ordercode;
                            }
                            else
                            {
                                ordercodes = ordercodes + _billList[i].Ordercode + ",";
                            }
                        }

                    }

                    // The Share setting chooses the source. When it reads true in any letter case,
                    // the whole subscription lookup below is skipped, the shared-account presenter
                    // is used, and isByCaiNiao keeps its false default.
                    string UseShar = ToolServer.ConfigData.GetUserConfig("AppConfig", "Share", "1_ShareOpenValue", "false");
                    bool isByCaiNiao = false;
                    bool isHasDzmdAddress = false;
                    // orderNumEnough starts true and turns false once a branch account with stock
                    // is found. isHasDzmdAddress records whether a saved sender address matched a
                    // branch address.
                    bool orderNumEnough = true;
                    if (UseShar.ToLower() != "true")
                    {
                        //获取阿里原配置 网点加号
                        string SaveSendGoodsAddress = string.Empty;
                        CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain branchAccountCols = null; //网点
                        List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> WaybillApplyList = null;
                        // IsBuyService returns the shop's waybill subscriptions for this carrier.
                        // Only the first entry is examined below.
                        WaybillApplyList = GetDzmdApiInfo.IsBuyService(orderList.Logisticscompanyid, orderList.PrintedShopId);
                        SaveSendGoodsAddress = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", orderList.PrintedShopId.ToString() + "SaveSendGoodsAddress", "");
                        // When no per-shop sender address is saved, a global value of the form
                        // shopId_address is tried. If its shop id matches, the address part is
                        // copied under the per-shop key so later calls find it directly. Example:
                        // a global value 12_X for shop 12 stores X under 12SaveSendGoodsAddress.
                        if (string.IsNullOrEmpty(SaveSendGoodsAddress))
                        {
                            string useSendGoods = ToolServer.ConfigData.GetUserConfig("AppConfig", "SendGoodsAddress", "SaveSendGoodsAddress", "");
                            if (!string.IsNullOrEmpty(useSendGoods))
                            {
                                string[] SendGoodsStr = useSendGoods.Split('_');
                                if (SendGoodsStr.Length > 0)
                                {
                                    if (Renrafen.CommonUtil.DataConvert.ToInt(SendGoodsStr[0]) == orderList.PrintedShopId)
                                    {
                                        SaveSendGoodsAddress = SendGoodsStr[1];
                                        ToolServer.ConfigData.SetUserConfig("AppConfig", "SendGoodsAddress", orderList.PrintedShopId.ToString() + "SaveSendGoodsAddress", SaveSendGoodsAddress);
                                    }
                                }
                            }
                        }
                        // A first subscription with at least one branch account is required.
                        // Otherwise the purchase view opens and the method returns at once.
                        if (WaybillApplyList != null && WaybillApplyList.Count > 0 && WaybillApplyList[0].BranchAccountCols != null && WaybillApplyList[0].BranchAccountCols.Count > 0)
                        {
                            // For CpType 1 or 4, a branch account is chosen when one of its
                            // shipping addresses, built by joining province, city, district and
                            // detail, is contained in the saved sender address. Quantity is not
                            // checked for these types. Example: parts P, C, D and X match a saved
                            // address that holds PCDX followed by more text.
                            if (WaybillApplyList[0].CpType == (long)1 || WaybillApplyList[0].CpType == (long)4)
                            {
                                foreach (var branchAccount in WaybillApplyList[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(SaveSendGoodsAddress))
                                    {
                                        IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> shipperAddressList = branchAccount.ShippAddressCols;
                                        if (shipperAddressList.Count > 0)
                                        {
                                            foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain address in shipperAddressList)
                                            {
                                                string addressStr = address.Province + address.City + address.District + address.Detail;
                                                if (SaveSendGoodsAddress.Contains(addressStr))
                                                {
                                                    isHasDzmdAddress = true;
                                                    branchAccountCols = branchAccount;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isHasDzmdAddress = false;
                                    }
                                }
                            }
                            else
                            {
                                // Any other CpType needs at least one branch account with Quantity
                                // above zero. When none has stock, the method returns this message
                                // at once instead of msg, and later orders in the list are not
                                // processed.
                                foreach (var branchAccount in WaybillApplyList[0].BranchAccountCols)
                                {
                                    if (branchAccount.Quantity > 0)
                                    {
                                        orderNumEnough = false;
                                        break;
                                    }
                                }
                                if (orderNumEnough)
                                {
                                    return orderList.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                                }
                                // These types set isByCaiNiao true and take an address-matched
                                // branch only when its Quantity is above zero. A match with zero
                                // quantity still sets isHasDzmdAddress, so the first-branch
                                // fallback below is skipped and branchAccountCols may stay null.
                                isByCaiNiao = true;
                                foreach (var branchAccount in WaybillApplyList[0].BranchAccountCols)
                                {
                                    if (!string.IsNullOrEmpty(SaveSendGoodsAddress))
                                    {
                                        IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> shipperAddressList = branchAccount.ShippAddressCols;
                                        if (shipperAddressList.Count > 0)
                                        {
                                            foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain address in shipperAddressList)
                                            {
                                                string addressStr = address.Province + address.City + address.District + address.Detail;
                                                if (SaveSendGoodsAddress.Contains(addressStr))
                                                {
                                                    isHasDzmdAddress = true;
                                                    if (branchAccount.Quantity <= 0)
                                                    {
                                                        break;
                                                    }
                                                    branchAccountCols = branchAccount;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        isHasDzmdAddress = false;
                                    }
                                }
                            }

                            //未匹配到发货地址时默认使用第一个网点
                            if (!isHasDzmdAddress)
                            {
                                // For CpType 1 or 4 the first branch account is taken without
                                // checks. For other types it is taken only when its Quantity is
                                // above zero.
                                if (WaybillApplyList[0].CpType == (long)1 || WaybillApplyList[0].CpType == (long)4)
                                {
                                    branchAccountCols = WaybillApplyList[0].BranchAccountCols[0];
                                }
                                else if (WaybillApplyList[0].BranchAccountCols[0].Quantity > 0)
                                {
                                    branchAccountCols = WaybillApplyList[0].BranchAccountCols[0];
                                }
                            }

                            // With a branch chosen, CpType 1, or CpType 4 with no shipping
                            // addresses, keeps isByCaiNiao false. Otherwise the order's Join*
                            // sender fields are filled from the branch: from the matching address
                            // when the saved address contains one, or from the first address.
                            // Because the loop does not stop, the last match wins. These writes
                            // come before GetConvertOrder, so the request carries them.
                            if (branchAccountCols != null)
                            {
                                IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> accountAddressList = branchAccountCols.ShippAddressCols;
                                if (WaybillApplyList[0].CpType == (long)1 || (WaybillApplyList[0].CpType == (long)4 && (accountAddressList == null || accountAddressList.Count <= 0)))
                                {
                                    isByCaiNiao = false;
                                }
                                else if (accountAddressList.Count > 0)
                                {
                                    if (!string.IsNullOrEmpty(SaveSendGoodsAddress))
                                    {
                                        bool useFirstAddress = true;
                                        foreach (CainiaoWaybillIiSearchResponse.AddressDtoDomain accountAddress in accountAddressList)
                                        {
                                            string accountAddressStr = accountAddress.Province + accountAddress.City + accountAddress.District + accountAddress.Detail;
                                            if (SaveSendGoodsAddress.Contains(accountAddressStr))
                                            {
                                                useFirstAddress = false;
                                                orderList.JoinProvince = accountAddress.Province;
                                                orderList.JoinCity = accountAddress.City;
                                                orderList.JoinArea = accountAddress.District;
                                                orderList.JoinDetailAddress = accountAddress.Detail;
                                            }
                                        }
                                        if (useFirstAddress)
                                        {
                                            orderList.JoinProvince = accountAddressList[0].Province;
                                            orderList.JoinCity = accountAddressList[0].City;
                                            orderList.JoinArea = accountAddressList[0].District;
                                            orderList.JoinDetailAddress = accountAddressList[0].Detail;
                                        }
                                    }
                                    else
                                    {
                                        orderList.JoinProvince = accountAddressList[0].Province;
                                        orderList.JoinCity = accountAddressList[0].City;
                                        orderList.JoinArea = accountAddressList[0].District;
                                        orderList.JoinDetailAddress = accountAddressList[0].Detail;
                                    }
                                }
                            }
                            else if (WaybillApplyList[0].BranchAccountCols.Count > 0)
                            {
                                // Without a chosen branch, the first branch account's addresses
                                // are used under the same CpType rule, so the order still gets a
                                // sender address when that branch has one.
                                IList<CainiaoWaybillIiSearchResponse.AddressDtoDomain> firstAddressList = WaybillApplyList[0].BranchAccountCols[0].ShippAddressCols;
                                if (WaybillApplyList[0].CpType == (long)1 || (WaybillApplyList[0].CpType == (long)4 && (firstAddressList == null || firstAddressList.Count <= 0)))
                                {
                                    isByCaiNiao = false;
                                }
                                else if (firstAddressList.Count > 0)
                                {
                                    orderList.JoinProvince = firstAddressList[0].Province;
                                    orderList.JoinCity = firstAddressList[0].City;
                                    orderList.JoinArea = firstAddressList[0].District;
                                    orderList.JoinDetailAddress = firstAddressList[0].Detail;
                                }
                            }
                        }
                        else
                        {
                            // Opens the purchase view and returns the literal 未订购, which ends the
                            // whole batch without processing later orders.
                            this.AddDzmdInfoPresenter.BuyDzOrderPrint();
                            return "未订购";
                        }
                    }

                    // Conversion takes place after the Join* fields above are set. With Share
                    // true, the shared-account presenter receives the joined order codes.
                    // Otherwise the Cainiao presenter also receives the printing shop and
                    // isByCaiNiao.
                    Bill_orders _singleOrder = GetConvertOrder(orderList);
                    Bill_orders _bill_orders = new Bill_orders();
                    if (UseShar.ToLower() == "true")
                    {
                        _bill_orders = CNWaybillCodeGetPresenter.GetNewDzmdCode(_singleOrder, ordercodes, 1);
                    }
                    else
                    {
                        _bill_orders = OrderPrintByCaiNiaoPresenter.GetNewDzmdCode(_singleOrder, ordercodes, orderList.PrintedShopId, isByCaiNiao, 1);
                    }

                    // A non-empty ErrorMsg is appended to msg. On success, GetBill writes the
                    // result onto the order, UpdateOrderLogisticNo saves it using a one-item list,
                    // and the order is added to updatedOrderList.
                    if (!string.IsNullOrEmpty(_bill_orders.ErrorMsg))
                    {
                        msg = msg + _bill_orders.ErrorMsg + "；";
                    }
                    else
                    {
                        GetBill(orderList, _bill_orders, orderList.PrintedShopId);
                        IList<Bill_order> _updateList = new List<Bill_order>();
                        _updateList.Add(orderList);
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(_updateList);
                        updatedOrderList.Add(orderList);
                    }
                }

            }
            // Returns the gathered error text. An empty string means no processed order reported
            // an error.
            return msg;
        }

        #region 订单打印中配送打印相关方法

        /// <summary>
        /// 订单打印的订单配送已打印修改页面
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Reloads each order by Id and keeps only those whose stored Isdeliveryprinted is
            // still 0, before anything is printed. This list, not the printed one, is what the
            // background report receives, so orders printed earlier are not reported again.
            IList<Bill_order> _billOrderList = new List<Bill_order>();
            foreach (Bill_order _order in billOrderList)
            {
                Bill_order order = _orderListService.GetOrder(_order.Id);
                if (order.Isdeliveryprinted == 0)
                {
                    _billOrderList.Add(order);
                }
            }

            //根据物流公司上次选择的销售朋友打印保存信息
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);

            //根据物流公司有多少个模板将集合分组如果是合并打印则将同物流公司分成一组
            Dictionary<string, IList<Bill_order>> dicPrintInfoAndOrder = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);
            //订单打印，传入订单相关信息，打印机信息
            _ordersPrintDeliveryService.DeliveryPrinted(dicPrintInfoAndOrder, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
            //统计配送单打印数量
            UploadPrintedNums(billOrderList.Count, false);

                // The report runs on a background thread so printing returns without waiting for
                // the TMC calls. The thread is kept in the shared thread field, which each call
                // replaces and which deliveryPrintedResponse uses in its finally block.
                thread = new Thread(deliveryPrintedResponse);
                thread.IsBackground = true;
                thread.Start(_billOrderList);
           
        }

        /// <summary>
        /// 回传交易时间回传逻辑处理
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void deliveryPrintedResponse(Object _billOrderList)
        {
            // Runs on the thread started by DeliveryPrinted. Its argument is the list of orders
            // that had not been delivery-printed. Any exception ends the loop for the remaining
            // orders, and only its message is logged.
            try
            {
                foreach (Bill_order _order in _billOrderList as IList<Bill_order>)
                {

                    Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(_order.Shopid);
                    // Each order becomes one TMC message on the taobao_jds_TradeTrace topic, with
                    // status X_SEND_PRINTED, the shop's user name as seller nick and the platform
                    // time formatted as yyyy-MM-dd HH:mm:ss. The order code is inserted into tid
                    // without quotes.
                    Top.Api.Request.TmcMessageProduceRequest request = new Top.Api.Request.TmcMessageProduceRequest();
                    request.Topic = "taobao_jds_TradeTrace";
                    request.Content = "{\"tid\":" + _order.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_SEND_PRINTED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";

                    Top.Api.Response.TmcMessageProduceResponse response = ToolServer.Taobao.Tmc.MessageProduce(request, _order.Shopid);
                    // A failed response is retried once and, if it fails again, logged with its
                    // error text. A null response is logged without a retry.
                    if (response != null && !response.IsSuccess)
                    {
                        response = ToolServer.Taobao.Tmc.MessageProduce(request, _order.Shopid);
                        if (response != null && !response.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + response.ErrMsg);
                        }
                    }
                    else if (response == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
            finally
            {
                thread.Abort();
            }
        }

        /// <summary>
        /// 订单打印中配送预览方法
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Builds a comma list of the selection's shop ids, then caches a qrcodeurl for each
            // listed shop whose platform Sysid is 1 and that has none saved yet. Unlike
            // DeliveryPrinted, this preview passes false to the grouping call, uploads no count
            // and reports nothing to TMC.
            string qrcodeurl = string.Empty;
            string shopIdStr = string.Empty;
            for (int i = 0; i < billOrderList.Count; i++)
            {
                if (i == 0)
                {
                    shopIdStr = billOrderList[i].Shopid.ToString();
                }
                else
                {
                    if (!shopIdStr.Contains(billOrderList[i].Shopid.ToString()))
                    {
                        shopIdStr = shopIdStr + "," + billOrderList[i].Shopid.ToString();
                    }
                }
            }
            string[] shopIdArray = shopIdStr.Split(',');
            for (int i = 0; i < shopIdArray.Length; i++)
            {
                string _shopId = shopIdArray[i];
                if (ToolServer.ShopData.GetShopById(Convert.ToInt32(_shopId)).Sysid == 1 && string.IsNullOrEmpty(ToolServer.ConfigData.GetUserConfig("AppConfig", "qrcodeurl", _shopId, "")))
                {
                    qrcodeurl = GetQrcodeUrl(billOrderList[0].Shopid);
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "qrcodeurl", _shopId, qrcodeurl);
                }
            }
            //根据物流公司上次选择的销售朋友打印保存信息
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);

            //根据物流公司有多少个模板将集合分组如果是合并打印则将同物流公司分成一组
            Dictionary<string, IList<Bill_order>> dicPrintInfoAndOrder = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);
            //订单打印，传入订单相关信息，打印机信息
            _ordersPrintDeliveryService.DeliveryPrintedView(dicPrintInfoAndOrder, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);
        }

        public string GetQrcodeUrl(int shopid)
        {
            return string.Empty;
        }
        #endregion

        #region  订单打印中物流打印相关方法
        /// <summary>
        /// 订单打印中物流修改，根据不同物流公司不同网点不同打印机打印信息业务处理层
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // The nested dictionary maps printer name to logistics number to orders. After the
            // print service runs, every order in it is reloaded and saved with Islogisticsprinted
            // set to 1, whether or not msg reports problems.
            string msg = string.Empty;
            //根据物流公司上次选择的销售朋友打印保存信息
            printNameAndSinglePrintInfo = _ChooseSalerPresenter.SaveOrder(printNameAndSinglePrintInfo);
            // The print service reports problems through msg, which is checked only after all
            // orders are marked.
            _ordersPrintLogisticsPluralityService.LogisticsPrinted(printNameAndSinglePrintInfo, ref msg);
            foreach (string printName in printNameAndSinglePrintInfo.Keys)
            {
                foreach (string logisticsNo in printNameAndSinglePrintInfo[printName].Keys)
                {
                    foreach (Bill_order order in printNameAndSinglePrintInfo[printName][logisticsNo])
                    {
                        Bill_order _order = _orderListService.GetOrder(order.Id);
                        _order.Islogisticsprinted = 1;
                        _orderListService.SaveOrder(_order);
                    }
                }
            }
            // A message containing 订单编号 is shown in the logistics-number record dialog; any other
            // text goes to the plurality view's message box. The preview method uses the same
            // split.
            if (!string.IsNullOrEmpty(msg))
            {
                if (msg.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(msg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(msg);
                }
            }
        }
        #endregion

        #region 菜鸟预览打印方法

        /// <summary>
        /// 菜鸟打印预览方法处理方法
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        public void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            //根据物流公司上次选择的销售朋友打印保存信息
            dicPrintNoAndOrderList = _ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);
            // Preview saves the saler choices and goes through the preview service, but never
            // marks orders as printed.
            string msg = string.Empty;
            _ordersPrintLogisticsPluralityService.LogisticsPrintedView(dicPrintNoAndOrderList, ref msg);
            if (!string.IsNullOrEmpty(msg))
            {
                if (msg.Contains("订单编号"))
                {
                    ShowLogisticsNoRecordView.Start(msg);
                    ShowLogisticsNoRecordView.ShowDialog();
                }
                else
                {
                    DeliveryAndLogisticsPluralityPrintView.ShowMsg(msg);
                }
            }
        }
        #endregion

        #region 菜鸟多物流单打印相关方法

        /// <summary>
        /// 菜鸟打印器修改响应方法
        /// </summary>
        /// <param name="billOrderList"></param>
        public void LogisticsChangeView(IList<Bill_order> billOrderList)
        {
            // The print settings are read after PrintSetPresenter.Start. Usemultiprinter selects
            // the plurality view. The view about to be reopened is hidden and set to null so the
            // Start method builds it again, while the other view is only hidden. A null print set
            // leaves every view unchanged.
            PrintSetPresenter.Start();
            Bill_printSet printset = _printSetService.GetPrintSet();
            if (printset != null)
            {
                if (printset.Usemultiprinter)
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


        /// <summary>
        /// 菜鸟打印物流打印器修改响应方法
        /// </summary>
        /// <param name="billOrderList"></param>
        public void DeliveryAndLogisticChangeView(IList<Bill_order> billOrderList)
        {
            // Uses the same switching as LogisticsChangeView, applied to the combined
            // delivery-and-logistics views and their own fields.
            PrintSetPresenter.Start();
            Bill_printSet printset = _printSetService.GetPrintSet();
            if (printset != null)
            {
                if (printset.Usemultiprinter)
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
                    StartDeliveryAndLogisticsPluralityView(billOrderList);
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
                    StartDeliveryAndLogisticsSingleView(billOrderList);
                }
            }
        }
        #endregion


        /// <summary>
        /// 打印或打印预览完打印信息时，统计打印单数
        /// </summary>
        /// <param name="nums">单数</param>
        /// <param name="isLogistics">true快递单，false配送单</param>
        private void UploadPrintedNums(int nums, bool isLogistics)
        {
            // A count is uploaded only when isLogistics is true, passing nums as both count
            // arguments along with the local time.
            string ManageUrl = string.Empty;
            if (isLogistics)
            {
                ManageUrl = "打印快递单数量";
                ToolServer.RenrafenData.UploadFunDataNum("OrderPrint", ManageUrl, nums, nums, 0, DateTime.Now);
            }
        }

        #region 公用方法
        /// <summary>
        /// 释放数据
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 根据店铺Id获取当前选择的店铺
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            // Passes through to the single logistics print service.
            return _ordersPrintLogisticsSingleService.GetShopById(shopId);
        }

        /// <summary>
        /// 根据平台Id获取平台Logo
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImg(int sysId)
        {
            return _ordersPrintLogisticsSingleService.GetSysImg(sysId);
        }

        /// <summary>
        /// 快递单订单批量打印时，填写打印信息界面回传给Presenter层数据进行业务逻辑处理
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public string SetPrintInfo(IList<Bill_order> billOrderList, bool isUnite)
        {
            // AutoCreateLogisticNo assigns logistics numbers, groups the orders by key and reports
            // problems through msg. For each grouped order, the number, carrier, delivery print
            // number, printer and template fields are copied onto a freshly loaded copy and saved,
            // so other stored fields keep their values. Saving happens even when msg is not empty.
            Dictionary<string, IList<Bill_order>> dicWordsName = new Dictionary<string, IList<Bill_order>>();
            string msg = string.Empty;
            dicWordsName = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out msg);

            foreach (string words in dicWordsName.Keys)
            {
                foreach (Bill_order order in dicWordsName[words])
                {
                    Bill_order dborder = _orderListService.GetOrder(order.Id);
                    dborder.Logisticsno = order.Logisticsno;
                    dborder.Logisticscompany = order.Logisticscompany;
                    dborder.Deliveryprintno = order.Deliveryprintno;
                    dborder.Logisticsprinter = order.Logisticsprinter;
                    dborder.Logisticsprinttmpname = order.Logisticsprinttmpname;
                    dborder.Logisticsprinttmpid = order.Logisticsprinttmpid;
                    _orderListService.SaveOrder(dborder);
                }
            }
            // Only on success is the setup view closed and the plurality grid refreshed with the
            // groups. The message is returned either way.
            if (string.IsNullOrEmpty(msg))
            {
                LogisticsPrintSetView.Close();
                LogisticsPluralityPrintView.RefDataGrid(dicWordsName);
            }
            return msg;
        }

        /// <summary>
        /// 快递单订单批量打印时，填写打印信息界面回传给Presenter层数据进行业务逻辑处理
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public string SetPrintInfoView(IList<Bill_order> billOrderList, bool isUnite)
        {
            // Assigns and saves numbers as SetPrintInfo does, but on success the setup view stays
            // open and its own grid is refreshed with the groups.
            Dictionary<string, IList<Bill_order>> dicWordsName = new Dictionary<string, IList<Bill_order>>();
            string msg = string.Empty;
            dicWordsName = ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrderList, isUnite, false, out msg);

            foreach (string words in dicWordsName.Keys)
            {
                foreach (Bill_order order in dicWordsName[words])
                {
                    Bill_order dborder = _orderListService.GetOrder(order.Id);
                    dborder.Logisticsno = order.Logisticsno;
                    dborder.Logisticscompany = order.Logisticscompany;
                    dborder.Deliveryprintno = order.Deliveryprintno;
                    dborder.Logisticsprinter = order.Logisticsprinter;
                    dborder.Logisticsprinttmpname = order.Logisticsprinttmpname;
                    dborder.Logisticsprinttmpid = order.Logisticsprinttmpid;
                    _orderListService.SaveOrder(dborder);
                }
            }
            if (string.IsNullOrEmpty(msg))
            {
                LogisticsPrintSetView.RefDataGrid(dicWordsName);
            }
            return msg;
        }

        #endregion

        #region 界面控件方法

        /// <summary>
        /// 校验物流公司与销售朋友匹配
        /// </summary>
        /// <returns></returns>
        public string CheckSaler()
        {
            // These check methods return the sub-presenters' result text unchanged.
            return _ChooseSalerPresenter.Check();
        }

        /// <summary>
        /// 校验快递模板和快递单号是否正常使用
        /// </summary>
        /// <returns></returns>
        public string CheckShipTmpAndLogisticNo(ref string cpCode)
        {
            // cpCode is passed by reference, so any value the presenter assigns reaches the
            // caller.
            return this.ShipTmpAndLogisticNoPresenter.Check(ref cpCode);
        }

        /// <summary>
        /// 校验模板，打印机是否正常使用
        /// </summary>
        /// <returns></returns>
        public string CheckPrinterAndTmp()
        {
            return _ChoosePrinterAndTmpPresenter.Check();
        }

        /// <summary>
        /// 打开发货单模板管理界面
        /// </summary>
        public void StartInvoiceTemplateManageView()
        {
            InvoiceTemplateManagePresenter.Start();
        }

        /// <summary>
        /// 打开发货单模板管理界面
        /// </summary>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            // This overload passes the chosen template name through to the management presenter.
            InvoiceTemplateManagePresenter.Start(shipTemplateName);
        }
        #endregion

        /// <summary>
        /// 获取打印总数量
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="isUnite"></param>
        /// <returns></returns>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            // Hands the count and the isUnite flag to the ship template presenter.
            return ShipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        public List<string> NoasdpAds
        {
            get { return ShipTmpAndLogisticNoPresenter.NoasdpAds; }
        }

        /// <summary>
        /// Checks an address against the semicolon-separated provinces configured for a template.
        /// With no configuration, every address is accepted. Otherwise any listed province found
        /// anywhere in the address accepts it. Example: a list of A;B accepts an address containing
        /// B. An empty segment, such as one left by a trailing semicolon, matches every address
        /// because IndexOf of an empty string is 0.
        /// </summary>
        private bool CheckProvinces( int tempId, string Address)
        {
            string getProvinces = DefaultProvincePresenter.getProvincesById(tempId);
            if (string.IsNullOrEmpty(getProvinces))
            {
                return true;
            }
            else
            {
                string[] _provinces = getProvinces.Split(';');
                foreach (string _p in _provinces)
                {
                    if (Address.IndexOf(_p) >= 0)
                    {
                        return true;
                    }
                }
            }
            return false;

        }
    }
}
