/*
 * Prints JD waybill labels for a set of orders, in one pass that first checks a JD shop and
 * merchant code are configured, then checks each order's delivery range, gets or reuses one
 * waybill number per group and reports the shipment, and finally previews or prints the groups.
 * The Bill_order objects are changed in place at each step: CheckJD removes rejected orders from
 * the list before grouping, GetLogisticsJD writes Logisticsno, and the package-splitting step
 * rewrites Logisticsno into a numbered per-package form. GetOrderParas and GetDeliveryAddress are
 * helpers that resolve addresses, phones and shop names for these steps. The steps must run in
 * this order, because each one reads fields the step before it wrote.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Jalrero.OrderCommon.Common;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.PrintInfo;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.ViewEntity;

namespace jalrero.OrderPrint.Presenter
{
    public partial class OrdersPrintPresenter
    {
        /// <summary>
        /// 京东快递面单打印
        /// </summary>
        public void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode)
        {
            // Shops are looked up by system id; without at least one such shop the method cannot
            // go on.
            int[] jdSysIds = new int[] { 9 };
            IList<Sys_shop> jdShops = ToolServer.ShopData.GetShopsBySys(jdSysIds);
            if (jdShops == null || jdShops.Count <= 0)
            {
                // When no shop is found, the user can open the shop setup. Pressing Cancel ends
                // the method before any order is saved or changed.
                DialogResult result = MessageBox.Show("拼多多打印京东快递需先配置京东店铺，是否配置？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                if (result == DialogResult.OK)
                {
                    // After the setup tip closes, the shops are read again. The method goes on
                    // only if a shop now exists.
                    LogisticsSinglePrintView.ShowJDShopTip();
                    jdShops = ToolServer.ShopData.GetShopsBySys(jdSysIds);
                    if (jdShops == null || jdShops.Count <= 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            string saveMessage = string.Empty;
            // The orders are saved first and the returned list replaces the caller's list, so
            // every later step works on the saved instances.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            string errorMessage = string.Empty;
            // The chosen shop id is part of the later config keys, so merchant code and promise
            // type are stored per shop as "<shopId>-TB-JDMerchantCode" and
            // "<shopId>-TB-JDMerchantPromiseType".
            string jdShopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "TB-JDShopId", "");
            string merchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopId + "-TB-JDMerchantCode", "");
            string promiseType = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopId + "-TB-JDMerchantPromiseType", "");
            // With no merchant code the edit dialog opens and the code is read again. Only the
            // merchant code is re-read here, not the promise type.
            if (string.IsNullOrEmpty(merchantCode))
            {
                EditMerchantCodePresenter.Start();
                merchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopId + "-TB-JDMerchantCode", "");
            }

            // Runs the range check. Orders that are rejected are removed from _billOrderList, so
            // they never reach grouping or printing.
            CheckJD(_billOrderList, merchantCode, jdShopId, promiseType);
            // Groups the remaining orders; each key maps to one group that will share a single
            // waybill number.
            Dictionary<string, IList<Bill_order>> orderGroups = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out saveMessage);
            _billOrderList = GetOrderListDecryptData(_billOrderList, "1004");

            Dictionary<string, IList<Bill_order>> packageGroups = new Dictionary<string, IList<Bill_order>>();
            Dictionary<string, IList<Bill_order>> newGroups = new Dictionary<string, IList<Bill_order>>();
            List<IList<Bill_order>> failedGroups = new List<IList<Bill_order>>();
            // Handles each group in turn: it gets a number, reports the shipment, then expands
            // multi-package orders.
            foreach (string key in orderGroups.Keys)
            {
                IList<Bill_order> packageOrders = new List<Bill_order>();
                IList<Bill_order> groupOrders = orderGroups[key];
                // errorMessage is overwritten for every group. Groups that report an error are
                // left out of printing further down.
                groupOrders = GetLogisticsJD(groupOrders, DataConvert.ToInt(jdShopId), merchantCode, out errorMessage, isPrint, isGetNewCode);
                // GetLogisticsJD returns an empty list whenever it sets an error, so a group
                // counts as successful only if it got orders back and no message.
                if (groupOrders.Count > 0 && string.IsNullOrEmpty(errorMessage))
                {
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(groupOrders);
                    foreach (Bill_order order in groupOrders)
                    {
                        // A shipment-report failure is shown and logged, but the group is not
                        // added to failedGroups, so it is still printed.
                        string sendError = WaybillSend(order, merchantCode, DataConvert.ToInt(jdShopId), promiseType);
                        // A reply containing "运单号已使用" is not treated as a failure. Any other
                        // non-empty text is.
                        if (!string.IsNullOrEmpty(sendError) && !sendError.Contains("运单号已使用"))
                        {
                            string msg = "订单编号" + order.Ordercode + "调用青龙发货接口失败,原因：" + sendError;
                            Log.WriteLog(msg);
                            _logisticsSinglePrintView.ShowMsg(msg);
                        }
                    }
                }
                else
                {
                    // The original group list from orderGroups is recorded, not the returned one.
                    // Printing later removes groups by matching this same list reference.
                    _logisticsSinglePrintView.ShowMsg(errorMessage);
                    failedGroups.Add(orderGroups[key]);
                }

                //多包裹拆分为每个包裹一张面单
                foreach (Bill_order order in groupOrders)
                {
                    // An order with more than one package gets one label per package. Example:
                    // Logisticsno "ABC123" and PackageNum 3 give "ABC123-1-3-", "ABC123-2-3-" and
                    // "ABC123-3-3-".
                    if (order.PackageNum > 1)
                    {
                        // Anything from the first dash on is cut off, so an order that already
                        // carries a package suffix is rebuilt from its base number instead of
                        // being suffixed twice.
                        string jdLogisticsNo = order.Logisticsno;
                        if (jdLogisticsNo.Contains("-"))
                        {
                            jdLogisticsNo = jdLogisticsNo.Substring(0, jdLogisticsNo.IndexOf("-"));
                        }
                        order.JdLogisticsNo = jdLogisticsNo;
                        // Package 1 reuses the order itself. Packages 2 and up are clones
                        // collected in packageOrders.
                        for (int packageIndex = 1; packageIndex <= order.PackageNum; packageIndex++)
                        {
                            if (packageIndex > 1)
                            {
                                Bill_order packageOrder = order.Clone();
                                packageOrder.Logisticsno = jdLogisticsNo + "-" + packageIndex.ToString() + "-" + order.PackageNum.ToString() + "-";
                                packageOrder.JDPackgeNum = packageIndex.ToString() + "/" + order.PackageNum.ToString();
                                // Each clone gets a separate Id: with PackageNum 3, packages 2 and
                                // 3 get Id+2002 and Id+2003.
                                packageOrder.Id = packageOrder.Id + packageIndex + 2000;
                                packageOrders.Add(packageOrder);
                            }
                            else
                            {
                                order.Logisticsno = jdLogisticsNo + "-" + packageIndex.ToString() + "-" + order.PackageNum.ToString() + "-";
                                order.JDPackgeNum = packageIndex.ToString() + "/" + order.PackageNum.ToString();
                            }
                        }
                    }
                    else
                    {
                        // PackageNum of zero or one is normalised to 1. The order then gets the
                        // "-1-1-" suffix and JDPackgeNum "1/1".
                        order.PackageNum = 1;
                        // An order whose number already contains "-1-" keeps it unchanged, and
                        // JdLogisticsNo is taken as the text before the first dash.
                        if (!order.Logisticsno.Contains("-1-"))
                        {
                            order.JdLogisticsNo = order.Logisticsno;
                            order.Logisticsno = order.Logisticsno + "-1-" + order.PackageNum.ToString() + "-";
                            order.JDPackgeNum = "1/" + order.PackageNum.ToString();
                        }
                        else
                        {
                            order.JdLogisticsNo = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));
                        }
                    }
                }
                // Package clones are kept under the key of the group they came from, so they can
                // be placed right after it below.
                if (packageOrders != null && packageOrders.Count > 0)
                {
                    packageGroups.Add(key, packageOrders);
                }
            }

            // Regrouping happens only when some order was split. Otherwise orderGroups is printed
            // as it is.
            if (packageGroups != null && packageGroups.Count > 0)
            {
                long freeIndex = 0L;
                foreach (string key in orderGroups.Keys)
                {
                    // Keys are read as numbers and written back as nine-digit zero-padded strings.
                    // A package group is found only when that padded form matches its original
                    // key.
                    long keyIndex = DataConvert.ToLong(key);
                    // Example: key "000000003" with clones for packages 2 and 3 gives "000000003"
                    // for the group, then "000000004" and "000000005" for one clone each. A later
                    // key "000000004" is moved up to the next free number, "000000006".
                    if (packageGroups.ContainsKey(string.Format("{0:d9}", keyIndex)))
                    {
                        while (newGroups.ContainsKey(string.Format("{0:d9}", keyIndex)))
                        {
                            keyIndex++;
                        }
                        newGroups.Add(string.Format("{0:d9}", keyIndex), orderGroups[key]);
                        // Each clone becomes its own single-order group, so every package prints
                        // as its own label.
                        if (packageGroups[key].Count > 0)
                        {
                            foreach (Bill_order packageOrder in packageGroups[key])
                            {
                                IList<Bill_order> packageList = new List<Bill_order>();
                                packageList.Add(packageOrder);
                                while (newGroups.ContainsKey(string.Format("{0:d9}", keyIndex)))
                                {
                                    keyIndex++;
                                }
                                newGroups.Add(string.Format("{0:d9}", keyIndex), packageList);
                            }
                        }
                    }
                    else
                    {
                        while (newGroups.ContainsKey(string.Format("{0:d9}", keyIndex)))
                        {
                            keyIndex++;
                        }
                        newGroups.Add(string.Format("{0:d9}", keyIndex), orderGroups[key]);
                    }
                }
                // Each original key whose exact text is not a key of newGroups also gets its group
                // placed under the lowest unused nine-digit key, counting up from "000000000".
                foreach (string key in orderGroups.Keys)
                {
                    if (!newGroups.ContainsKey(key))
                    {
                        while (newGroups.ContainsKey(string.Format("{0:d9}", freeIndex)))
                        {
                            freeIndex++;
                        }
                        newGroups.Add(string.Format("{0:d9}", freeIndex), orderGroups[key]);
                    }
                }
                // The old dictionary is cleared and replaced, so every later step uses the
                // renumbered keys.
                orderGroups.Clear();
                orderGroups = newGroups;
            }

            // Builds a parallel dictionary of converted orders under the same keys, which the
            // print service receives together with orderGroups.
            Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> convertGroups = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
            foreach (string key in orderGroups.Keys)
            {
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> convertOrders = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                foreach (Bill_order order in orderGroups[key])
                {
                    Jalrero.OrderCommon.Common.DbEntity.Bill_orders convertOrder = GetConvertOrder(order);
                    convertOrders.Add(convertOrder);
                }
                // Empty groups get no entry, so convertGroups can hold fewer keys than
                // orderGroups.
                if (convertOrders.Count > 0)
                {
                    convertGroups.Add(key, convertOrders);
                }
            }

            // The grid that gets refreshed depends on whether delivery printing is combined with
            // logistics printing.
            if (isLogisticsAndDelivery)
            {
                DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderGroups);
            }
            else
            {
                LogisticsSinglePrintView.RefDataGrid(orderGroups);
            }

            // Groups that reported an error are not printed or logged. The grid above has already
            // been refreshed, though.
            foreach (string key in new List<string>(orderGroups.Keys))
            {
                // Matching is by list reference. This works after regrouping because newGroups
                // holds the same list instances that failedGroups recorded.
                if (failedGroups.Contains(orderGroups[key]))
                {
                    orderGroups.Remove(key);
                    convertGroups.Remove(key);
                }
            }
            // Nothing is printed or logged when every group has failed.
            if (orderGroups.Count > 0)
            {
                string printMessage = string.Empty;
                if (orderGroups != null && orderGroups.Count > 0)
                {
                    // A calling hint is added to the street address only here, after the shipment
                    // report and the grid refresh, so only the printed labels show it. The mobile
                    // number is checked before the phone number.
                    foreach (KeyValuePair<string, IList<Bill_order>> group in orderGroups)
                    {
                        (group.Value as List<Bill_order>).ForEach(billOrder =>
                        {
                            //虚拟号码在地址后追加拨打提示
                            if (IsVirtualNumber(billOrder.Receivermobile))
                            {
                                // The hint is built as "[配送请拨打<host>转<ext>]" from the two parts
                                // that GetHostNumber and GetExtNumber return.
                                string extNumber = GetExtNumber(billOrder.Receivermobile);
                                string hostNumber = GetHostNumber(billOrder.Receivermobile);
                                billOrder.Receiverstreetaddress = billOrder.Receiverstreetaddress + "[配送请拨打" + hostNumber + "转" + extNumber + "]";
                            }
                            else if (IsVirtualNumber(billOrder.Receiverphone))
                            {
                                string extNumber = GetExtNumber(billOrder.Receiverphone);
                                string hostNumber = GetHostNumber(billOrder.Receiverphone);
                                billOrder.Receiverstreetaddress = billOrder.Receiverstreetaddress + "[配送请拨打" + hostNumber + "转" + extNumber + "]";
                            }
                        });
                    }
                    // These method names are passed to SaveLog as the APIs used for this batch.
                    string apiNames = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                    // When isPrint is false the view call is used. Otherwise LogisticsPrinted is
                    // called, with the same groups, template and converted groups.
                    if (!isPrint)
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderGroups, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, convertGroups, ref printMessage);
                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(orderGroups, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, convertGroups, ref printMessage);
                    }
                    SaveLog(orderGroups, apiNames);
                }
            }
        }

        /// <summary>
        /// Reports one order's shipment to the JD waybill send API. It returns an empty string on
        /// success, or an error text otherwise, which the caller shows unless it contains "运单号已使用".
        /// </summary>
        private string WaybillSend(Bill_order order, string merchantCode, int jdId, string promieseType)
        {
            // Package count is taken from the caller's in-memory order, while every other field
            // comes from the order reloaded from the service by Id.
            int packageNum = order.PackageNum;
            string productName = string.Empty;
            //京东电子面单对象
            BeltaRel.Request.Delivery.EtmsWaybillSendRequest aopwaybillsend = new BeltaRel.Request.Delivery.EtmsWaybillSendRequest();
            //查询订单
            OrderAndProductDetailEntity orderParas = _orderListService.GetOrderDetailInfoByOrderId(order.Id);
            Bill_order billOrder = orderParas.billOrder;
            IList<Bill_orderProduct> bop = orderParas.billOrderProductList;
            // Without a merchant code, no request is sent and a fixed message is returned.
            if (!string.IsNullOrEmpty(merchantCode))
            {
                #region 封装京东电子面单对象为请求的XML格式
                //发货人从寄件地址获取
                Bill_deliveryAddress deliveryAddress = GetDeliveryAddress(billOrder);


                // Only the base waybill number is sent: "ABC123-2-3-" becomes "ABC123".
                if (billOrder.Logisticsno.Contains("-"))
                {
                    aopwaybillsend.DeliveryId = billOrder.Logisticsno.Substring(0, billOrder.Logisticsno.IndexOf('-'));
                }
                else
                {
                    aopwaybillsend.DeliveryId = billOrder.Logisticsno;
                }
                aopwaybillsend.SalePlat = "0030001";
                aopwaybillsend.CustomerCode = merchantCode;
                //发件人信息
                if (deliveryAddress != null)
                {
                    aopwaybillsend.SenderName = deliveryAddress.Deliveryname;
                    aopwaybillsend.SenderTel = deliveryAddress.Telephone;
                    aopwaybillsend.SenderMobile = deliveryAddress.Mobile;
                }
                if (billOrder != null)
                {
                    aopwaybillsend.OrderId = billOrder.Ordercode;
                    aopwaybillsend.SenderAddress = billOrder.Deliveryaddress;
                    aopwaybillsend.ReceiveName = billOrder.Receivername;
                    // The receiver address is the district with all spaces removed, followed by
                    // the street address. Example: "A B C" plus "Street 1" gives "ABCStreet 1".
                    aopwaybillsend.ReceiveAddress = billOrder.Receiverdistrict.Replace(" ", "") + billOrder.Receiverstreetaddress;
                    int packageCount = 0;
                    // The package count sent is at least 1, even when PackageNum is 0.
                    if (packageNum > 1)
                    {

                        packageCount = packageNum;
                    }
                    else
                    {
                        packageCount = 1;
                    }
                    aopwaybillsend.PackageCount = packageCount;
                    aopwaybillsend.ReceiveTel = billOrder.Receiverphone;
                    aopwaybillsend.ReceiveMobile = billOrder.Receivermobile;
                    aopwaybillsend.CollectionValue = 0;
                    aopwaybillsend.CollectionMoney = 0.00;
                    aopwaybillsend.GoodsCount = billOrder.Nums;
                }
                // Product names are joined with commas, and the trailing comma is then trimmed.
                // Example: "Tea" and "Cup" give "Tea,Cup".
                if (bop != null && bop.Count > 0)
                {
                    foreach (Bill_orderProduct bp in bop)
                    {
                        productName += bp.Productname + ",";
                    }
                }
                if (!string.IsNullOrEmpty(productName))
                {
                    productName = productName.Trim(new char[] { ',' });
                }
                aopwaybillsend.Goods = productName;
                aopwaybillsend.Weight = 0.00;
                aopwaybillsend.Vloumn = 0.00;
                aopwaybillsend.PromiseTimeType = DataConvert.ToInt(promieseType);
                #endregion
                // The call uses the shop id passed in, so the request goes out under the shop
                // chosen from config.
                BeltaRel.Response.Delivery.EtmsWaybillSendResponse rsp = ToolServer.JD.Wuliu.EtmsWaybillSend(aopwaybillsend, jdId);
                if (rsp != null)
                {
                    BeltaRel.Domain.Delivery.OrderInfoJosService.SendResultInfoDTO responseObj = rsp.ResultInfo;
                    if (responseObj != null)
                    {
                        #region 获取创建运单结果

                        // Success is decided only by whether the reply message contains "成功".
                        if (responseObj.Message.Contains("成功"))
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return responseObj.Message;
                        }
                        #endregion
                    }
                    else
                    {
                        // When the response has no result info, its ErrMsg is returned as the
                        // error.
                        return rsp.ErrMsg;
                    }

                }
                else
                {
                    // A null response becomes a fixed error text, so the caller always gets a
                    // string.
                    return "青龙发货接口无返回";
                }

            }
            else
            {
                return "商家编码不能为空，请先设置好每个店铺对应的商家编码";
            }

        }



        /// <summary>
        /// 获取发件地址
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            // Both branches below replace this instance. A missing Id leaves null, as TryGetValue
            // sets the default value on a miss.
            Bill_deliveryAddress deliveryAddress = new Bill_deliveryAddress();


            // Builds an Id lookup over every delivery address. Two addresses with the same Id
            // would make Add throw. An Id that is not in the list gives a null address.
            Dictionary<Int32, Bill_deliveryAddress> dadList = new Dictionary<Int32, Bill_deliveryAddress>();
            foreach (Bill_deliveryAddress dad in _manageDeleveryService.GetBillDeliveryAddressesList())
            {
                dadList.Add(dad.Id, dad);
            }
            // An order with a positive address id uses that address. Otherwise the address
            // configured for the order's shop is used.
            if (billOrder.Deliveryaddressid > 0)
            {
                dadList.TryGetValue(billOrder.Deliveryaddressid, out deliveryAddress);
            }
            else
            {
                deliveryAddress = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
            }
            return deliveryAddress;
        }

        /// <summary>
        /// 京东获取物流商家编码
        /// </summary>
        /// <param name="orderList"></param>
        /// <param name="merchantCode"></param>
        public IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, Int32 shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode)
        {
            // Gives every order in the group one waybill number. It returns the orders that got
            // it, or an empty list with errorMessage set when no number could be had.
            IList<Bill_order> newOrderList = new List<Bill_order>();
            bool isExsit = false;
            errorMessage = string.Empty;

            // Each order gets its shop name and a province-plus-city destination string from
            // GetOrderParas before any number is requested.
            foreach (Bill_order bill in orderList)
            {

                var orderParr = GetOrderParas(bill, shopID, bill.Ordercode, false);

                Bill_deliveryAddress deliveryAddress = orderParr.DeliveryAddress;

                string sendProvice = string.Empty;
                string sendCity = string.Empty;
                string sendArea = string.Empty;
                string sendAddress = string.Empty;
                string sendName = string.Empty;
                if (deliveryAddress != null)
                {
                    if (!string.IsNullOrEmpty(deliveryAddress.Province))
                    {
                        sendProvice = deliveryAddress.Province.Trim();
                    }
                    if (!string.IsNullOrEmpty(deliveryAddress.City))
                    {
                        sendCity = deliveryAddress.City.Trim();
                    }
                    if (!string.IsNullOrEmpty(deliveryAddress.District))
                    {
                        sendArea = deliveryAddress.District.Trim();
                    }
                    if (!string.IsNullOrEmpty(deliveryAddress.Streetaddress))
                    {
                        sendAddress = deliveryAddress.Streetaddress.Trim().Replace("\\", "");
                    }
                    // Contact is read only when present, like the other address fields.
                    sendName = string.IsNullOrEmpty(deliveryAddress.Contact) ? string.Empty : deliveryAddress.Contact.Replace("\\", "");
                }


                bill.SellShopName = orderParr.SellShopName;
                // Both destination fields get the same value. Example: province "P" and city "C"
                // give "PC".
                bill.HTKYDestAddress = orderParr.Province + orderParr.City;
                bill.STODesteAddress = orderParr.Province + orderParr.City;
            }

            #region 获取物流商单号
            // When isGetNewCode is true a fresh number is always requested, even if the group
            // already has one.
            if (isGetNewCode)
            {
                BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest aopwlcodeget = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                // One number is requested per call, and all orders in the group share it.
                aopwlcodeget.PreNum = "1";
                aopwlcodeget.CustomerCode = merchantCode;
                errorMessage = string.Empty;
                BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse rsp = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(aopwlcodeget, shopID);

                if (rsp != null && rsp.ResultInfo != null)
                {

                    // An empty or missing number list is treated as a failure, and the result's
                    // message goes into errorMessage.
                    List<string> logisticsnos = rsp.ResultInfo.DeliveryIdList;
                    if (logisticsnos != null && logisticsnos.Count > 0)
                    {
                        foreach (Bill_order bill_ord in orderList)
                        {
                            bill_ord.IsPackage = 0;//淘宝系统打印发货的包裹标识都置为0，京东快递多个包裹打印分开处理
                            bill_ord.CN_ShopID = shopID;
                            // Every order in the group gets the first number returned, and
                            // IsPackage is reset to 0.
                            bill_ord.Logisticsno = logisticsnos[0];

                            if (isPrint)
                            {
                                bill_ord.Islogisticsprinted = 1;
                            }
                            newOrderList.Add(bill_ord);
                        }
                    }
                    else
                    {
                        errorMessage = "获取电子面单号失败，原因：" + rsp.ResultInfo.Message;
                        Log.WriteLog("获取电子面单号错误:" + rsp.ResultInfo.Message);
                    }
                }
                else
                {
                    errorMessage = "获取电子面单号失败";
                    Log.WriteLog("获取电子面单号错误");
                }
            }
            else
            {
                // Reuses the first number already present in the group. The cast requires the
                // group to be a List<Bill_order>.
                Bill_order ifExsitOrderLogisticsNoOrder = (orderList as List<Bill_order>).Find(p => (p.Logisticsno != null && p.Logisticsno != ""));
                if (ifExsitOrderLogisticsNoOrder != null)
                {
                    foreach (Bill_order bill_ord in orderList)
                    {
                        // Orders with no number take the shared one, and orders that already have
                        // a number keep it.
                        if (string.IsNullOrEmpty(bill_ord.Logisticsno))
                        {
                            bill_ord.Logisticsno = ifExsitOrderLogisticsNoOrder.Logisticsno;//获取同物流下其他拆分包裹的订单的物流单号
                        }
                        if (isPrint)
                        {
                            bill_ord.Islogisticsprinted = 1;
                        }
                    }
                    isExsit = true;
                    // On reuse, the original list is returned as it is and errorMessage stays
                    // empty.
                    newOrderList = orderList;

                }
                // Only when no order in the group has a number is a new one requested, with the
                // same handling as the isGetNewCode branch.
                if (isExsit == false)//查询相同物流不存在物流单号，调用接口获取新单号
                {
                    BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest aopwlcodeget = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                    aopwlcodeget.PreNum = "1";
                    aopwlcodeget.CustomerCode = merchantCode;
                    errorMessage = string.Empty;
                    BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse rsp = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(aopwlcodeget, shopID);

                    if (rsp != null && rsp.ResultInfo != null)
                    {

                        List<string> logisticsnos = rsp.ResultInfo.DeliveryIdList;
                        if (logisticsnos != null && logisticsnos.Count > 0)
                        {
                            foreach (Bill_order bill_ord in orderList)
                            {
                                bill_ord.IsPackage = 0;//淘宝系统打印发货的包裹标识都置为0，京东快递多个包裹打印分开处理
                                bill_ord.CN_ShopID = shopID;
                                bill_ord.Logisticsno = logisticsnos[0];

                                if (isPrint)
                                {
                                    bill_ord.Islogisticsprinted = 1;
                                }
                                newOrderList.Add(bill_ord);
                            }
                        }
                        else
                        {
                            errorMessage = "获取电子面单号失败，原因：" + rsp.ResultInfo.Message;
                            Log.WriteLog("获取电子面单号错误:" + rsp.ResultInfo.Message);
                        }
                    }
                    else
                    {
                        errorMessage = "获取电子面单号失败";
                        Log.WriteLog("获取电子面单号错误");
                    }
                }

            }



            #endregion
            return newOrderList;

        }

        /// <summary>
        /// Resolves receiver location, phones, short item name, shop name, sender address and a
        /// quoted order-code list for one order. GetLogisticsJD uses only the shop name, province,
        /// city and sender address from it.
        /// </summary>
        public OrderParasViewEntity GetOrderParas(Bill_order order, int shopID, string ordercodes, bool isFenxiao)
        {

            string receiverCity = string.Empty;
            string receiverProvice = string.Empty;
            string receiverArea = string.Empty;
            string sourceFrom = string.Empty;
            string consigneePhone = string.Empty;
            string sendPhone = string.Empty;
            string codes = string.Empty;
            string itemName = string.Empty;
            string sellShopName = string.Empty;
            Sys_shop shop = null;
            Sys_sysDistrict district = null;
            Bill_deliveryAddress deliveryAddress = null;
            Sys_sysDistrict subDistrict = null;
            if (order != null)
            {
                shop = ToolServer.ShopData.GetShopById(order.Shopid);
                district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);

                // The mobile number wins when it is present. A fixed phone is used only as a
                // fallback and is cut to 19 characters.
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        if (order.Receiverphone.Trim().Length > 19)
                        {
                            consigneePhone = order.Receiverphone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            consigneePhone = order.Receiverphone.Trim();
                        }
                    }
                }
                else
                {
                    consigneePhone = order.Receivermobile.Trim();
                }


                // Only the first comma-separated product name is kept, cut to 30 characters.
                // Example: "Tea,Cup" gives "Tea".
                if (order.Productname.Trim().Contains(","))
                {
                    itemName = order.Productname.Trim().Substring(0, order.Productname.Trim().IndexOf(','));
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }
                else
                {
                    itemName = order.Productname.Trim();
                    if (itemName.Length > 30)
                    {
                        itemName = itemName.Substring(0, 30);
                    }
                }

            }

            if (shop != null)
            {
                sellShopName = shop.Name;
            }



            // Province, city and area come from the district table when the order's district id
            // resolves.
            if (district != null)
            {
                subDistrict = ToolServer.BaseData.GetDistrictById(district.Parentid);
                if (subDistrict != null)
                {
                    // When the district's parent has parent id 0, the district is a city and its
                    // parent gives the province. Otherwise the district is an area, its parent
                    // gives the city, and the grandparent gives the province.
                    if (subDistrict.Parentid == 0)
                    {
                        receiverCity = district.District;
                        receiverProvice = district.Parent;
                    }
                    else
                    {
                        receiverCity = district.Parent;
                        receiverArea = district.District;
                        receiverProvice = subDistrict.Parent;
                    }
                }


            }
            else if (order != null)
            {
                // Fallback for unresolved districts: the text is split on spaces, and only two or
                // three parts are used. Example: "A B C" gives province A, city B and area C; any
                // other count leaves all three empty.
                string[] areas = order.Receiverdistrict.Split(' ');

                if (areas.Length == 2 || areas.Length == 3)
                {

                    receiverProvice = areas[0];
                    receiverCity = areas[1];
                    if (areas.Length == 3)
                    {

                        receiverArea = areas[2];
                    }
                }

            }
            sourceFrom = "JD";//物流网站
            // The sender phone follows the same rule as the receiver: the mobile first, otherwise
            // the fixed phone cut to 19 characters.
            if (deliveryAddress != null)
            {
                if (string.IsNullOrEmpty(deliveryAddress.Mobile))
                {
                    if (!string.IsNullOrEmpty(deliveryAddress.Telephone))
                    {
                        if (deliveryAddress.Telephone.Trim().Length > 19)
                        {
                            sendPhone = deliveryAddress.Telephone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            sendPhone = deliveryAddress.Telephone.Trim();
                        }
                    }
                }
                else
                {
                    sendPhone = deliveryAddress.Mobile.Trim();
                }
            }


            // Order codes become a bracketed list of quoted values. Example: "a,b" gives
            // ["a","b"], and an empty input gives an empty string.
            string ordercs = string.Empty;
            if (!string.IsNullOrEmpty(ordercodes))
            {
                string[] ordrcodes = ordercodes.Split(',');
                ordercs = "[";
                for (int i = 0; i < ordrcodes.Length; i++)
                {
                    if (i == ordrcodes.Length - 1)
                    {
                        ordercs += "\"" + ordrcodes[i] + "\"";
                    }
                    else
                    {
                        ordercs += "\"" + ordrcodes[i] + "\",";
                    }
                }
                ordercs += "]";
            }
            // The carrier code comes from the order's logistics company id.
            string cpCode = jalrero.OrderPrint.DbEntity.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);

            // user_id is always returned empty.
            string user_id = string.Empty;
            return new OrderParasViewEntity() { City = receiverCity, Province = receiverProvice, Area = receiverArea, SourceFrom = sourceFrom, ConsigneePhone = consigneePhone, SendPhone = sendPhone, Codes = ordercs, ItemName = itemName, CpCode = cpCode, User_id = user_id, SellShopName = sellShopName, DeliveryAddress = deliveryAddress };
        }

        /// <summary>
        /// 京东匹配
        /// </summary>
        /// <param name="orderlist"></param>
        private void CheckJD(IList<Bill_order> orderlist, string customercode, string selectedJdShopId, string promieseType)
        {
            #region 京东快递匹配
            // Collects the orders that the range check rejects, each with its message. The inner
            // CheckJD fills it.
            Dictionary<Bill_order, string> jdProvinceNoDeleveryList = new Dictionary<Bill_order, string>();

            // One request object is shared by all orders. Its sender province and city ids are
            // cleared before each order is checked.
            BeltaRel.request.delivery.EtmsRangeCheckRequest aopwlRangeCheck = new BeltaRel.request.delivery.EtmsRangeCheckRequest();
            // These fields stay the same for every order checked in this batch.
            aopwlRangeCheck.SalePlat = "0010001";
            aopwlRangeCheck.GoodsType = "1";
            aopwlRangeCheck.CustomerCode = customercode;
            // The send time is read once, so every order is checked with the same timestamp.
            aopwlRangeCheck.SendTime = ToolServer.Taobao.TaobaoTime;

            // The inner CheckJD runs behind a progress bar. The object array order must match the
            // parms indices it reads: request, orders, reject map, shop id, promise type.
            ExcuteUseProgessBar.Excute("京东快递匹配", new ExcuteDelegate(CheckJD), new object[] { aopwlRangeCheck, orderlist, jdProvinceNoDeleveryList, selectedJdShopId, promieseType });


            // Removes rejected orders from the caller's list, which is the same list
            // LogisticsPrintedViewJD goes on to group.
            foreach (KeyValuePair<Bill_order, string> jdPrivinceDelivery in jdProvinceNoDeleveryList)
            {
                orderlist.Remove(jdPrivinceDelivery.Key);
            }
            // Rejected orders and their reasons are shown only when there is at least one.
            if (jdProvinceNoDeleveryList != null && jdProvinceNoDeleveryList.Count > 0)
            {
                JdProvinceNoDeleveryView.initView(jdProvinceNoDeleveryList);
            }



            #endregion
            return;
        }

        /// <summary>
        /// Range-checks each order in turn and writes its routing data onto the order, or records
        /// it as rejected. It always returns true.
        /// </summary>
        private object CheckJD(params object[] parms)
        {

            // Parameters arrive untyped; each "as" cast yields null when the caller's array order
            // differs.
            IList<Bill_order> orderlist = parms[1] as IList<Bill_order>;
            BeltaRel.request.delivery.EtmsRangeCheckRequest aopwlRangeCheck = parms[0] as BeltaRel.request.delivery.EtmsRangeCheckRequest;
            Dictionary<Bill_order, string> jdProvinceNoDeleveryList = parms[2] as Dictionary<Bill_order, string>;
            string selectedJdShopId = parms[3] as string;
            string promieseType = parms[4] as string;




            foreach (Bill_order order in orderlist)
            {

                string senderProvice = string.Empty;
                string senderCity = string.Empty;
                string senderArea = string.Empty;
                // The ids are reset because the request object is shared. Without the reset, an
                // order whose sender province or city does not match would keep the previous
                // order's ids.
                aopwlRangeCheck.SenderProvinceId = null;
                aopwlRangeCheck.SenderCityId = null;


                // A missing sender address leaves province, city and area empty, so no ids match
                // below.
                Bill_deliveryAddress deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);
                if (deliveryAddress != null)
                {
                    senderProvice = string.IsNullOrEmpty(deliveryAddress.Province) ? string.Empty : deliveryAddress.Province.Trim();
                    senderCity = string.IsNullOrEmpty(deliveryAddress.City) ? string.Empty : deliveryAddress.City.Trim();
                    senderArea = string.IsNullOrEmpty(deliveryAddress.District) ? string.Empty : deliveryAddress.District.Trim();

                }

                // The province list is fetched again for each order.
                BeltaRel.Response.Address.AreaListBeanVO[] provinceResult = GetProvinceData();

                if (provinceResult != null && provinceResult.Length > 0)
                {
                    foreach (BeltaRel.Response.Address.AreaListBeanVO province in provinceResult)
                    {
                        // The first province whose name appears inside the sender province text is
                        // used. Example: the sender text "P省" matches a province named "P".
                        if (senderProvice.Contains(province.Name))
                        {
                            aopwlRangeCheck.SenderProvinceId = province.Id.ToString();
                            break;
                        }
                    }

                }

                // Cities are listed for the matched province. They match only by exact name.
                BeltaRel.Response.Address.AreaListBeanVO[] cityResult = GetCityData(DataConvert.ToLong(aopwlRangeCheck.SenderProvinceId));

                if (cityResult != null && cityResult.Length > 0)
                {
                    foreach (BeltaRel.Response.Address.AreaListBeanVO city in cityResult)
                    {
                        if (city.Name == senderCity)
                        {

                            aopwlRangeCheck.SenderCityId = city.Id.ToString();
                            break;
                        }
                    }
                }
                // When no city name matches, the sender district name is tried against the same
                // city list.
                if (cityResult != null && string.IsNullOrEmpty(aopwlRangeCheck.SenderCityId))
                {
                    foreach (BeltaRel.Response.Address.AreaListBeanVO city in cityResult)
                    {
                        if (city.Name == senderArea)
                        {

                            aopwlRangeCheck.SenderCityId = city.Id.ToString();
                            break;
                        }
                    }
                }
                aopwlRangeCheck.OrderId = order.Ordercode;
                aopwlRangeCheck.PromiseTimeType = promieseType;
                // The receiver address is built the same way as in WaybillSend: the district with
                // spaces removed, followed by the street.
                aopwlRangeCheck.ReceiveAddress = order.Receiverdistrict.Replace(" ", "") + order.Receiverstreetaddress;


                // The check runs under the shop id chosen from config.
                BeltaRel.response.delivery.EtmsRangeCheckResponse rsp = ToolServer.JD.Wuliu.EtmsRangeCheck(aopwlRangeCheck, DataConvert.ToInt(selectedJdShopId));

                if (rsp != null)
                {
                    if (rsp.ResultInfo != null)
                    {
                        // Rcode "200" and "150" put the order in the reject map, so it is removed
                        // from printing. Any other code counts as accepted.
                        if (rsp.ResultInfo.Rcode == "200" || rsp.ResultInfo.Rcode == "150")
                        {
                            string rmessage = rsp.ResultInfo.Rmessage;
                            // For "150" the service message is replaced with a fixed text telling
                            // the user to retry later without changing the waybill number.
                            if (rsp.ResultInfo.Rcode == "150")
                            {
                                rmessage = "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）";
                            }
                            jdProvinceNoDeleveryList.Add(order, rmessage);
                        }
                        else
                        {

                            // Routing data from the check is stored on the order for the label:
                            // sort centers, site, road and transport type.
                            order.StartStation = rsp.ResultInfo.SourcetSortCenterName;
                            order.EndStation = rsp.ResultInfo.TargetSortCenterName;
                            order.ShortAddress = rsp.ResultInfo.SiteName;
                            order.Road = rsp.ResultInfo.Road;
                            // Cross and tabletrolley codes are joined with "-". Example: "12" and
                            // "3" give "12-3".
                            order.originalCrossCodeAndTabletrolleyCode = rsp.ResultInfo.OriginalCrossCode + "-" + rsp.ResultInfo.OriginalTabletrolleyCode;
                            order.destinationCrossCodeAndTabletrolleyCode = rsp.ResultInfo.DestinationCrossCode + "-" + rsp.ResultInfo.DestinationTabletrolleyCode;

                            order.JDPromiseType = rsp.ResultInfo.PromiseTimeType;
                            order.SiteName = rsp.ResultInfo.SiteName;

                            order.JDTransType = rsp.ResultInfo.TransType;
                        }
                    }
                    else
                    {
                        // A missing result is only logged, so the order stays in the list with no
                        // routing data and is still printed.
                        Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                    }

                }
                else
                {
                    Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                }

            }

            // The result is constant; rejects are passed back through the shared dictionary
            // instead.
            return true;
        }
    }

}
