/*
 * Manages waybill numbers for order printing. It discards or re-requests waybills through the TMS
 * waybill presenter and updates the orders that share a number. For JD printing it saves the
 * orders, groups them, gets a JD waybill for each group and sends the JD shipping notice. It then
 * splits multi-package orders into one print row per package, reorders the groups and passes them
 * to the print service for preview or printing. The JD configuration is read from user config, and
 * the shop id there keys the merchant code and promise type.
 */
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.DbEntity.Enum;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.IPresenter;
using BeltaRel.Domain.Delivery.OrderInfoJosService;
using BeltaRel.Request.Delivery;
using BeltaRel.Response.Delivery;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Bill_orders = Jalrero.OrderCommon.Common.DbEntity.Bill_orders;

namespace jalrero.MTOrderPrint.Presenter
{
    /// <summary>
    /// 订单Presenter
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 快递单号
        /// <summary>
        ///  废弃已获取的运单号
        /// </summary>
        /// <param name="_billOrderList"></param>
        public string TMSDisCard(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // deleteOrderList keeps only the first order for each distinct Logisticsno, so each
            // waybill is discarded once. For numbers A, A, B it keeps the first A and B. Orders
            // whose numbers are both null also compare equal and collapse to one.
            IList<Bill_order> deleteOrderList = new List<Bill_order>();
            bool isAdd;
            //去掉重复的运单好
            foreach (var billOrder in _billOrderList)
            {
                // An order is added only when the inner loop finishes without a match. The first
                // order is always added because the list starts empty.
                isAdd = false;
                if (deleteOrderList.Count > 0)
                {
                    foreach (var item in deleteOrderList)
                    {
                        // The inner loop breaks on the first match. Otherwise isAdd stays true
                        // from the last comparison.
                        if (item.Logisticsno == billOrder.Logisticsno)
                        {
                            isAdd = false;
                            break;
                        }
                        else
                        {
                            isAdd = true;
                        }
                    }
                }
                else
                {
                    isAdd = true;
                }
                if (isAdd)
                {
                    deleteOrderList.Add(billOrder);
                }
            }
            string errMsg = string.Empty;
            //清空每个订单已获取的物流单号
            IList<Bill_order> orderNoList;
            string company;
            string msg;
            Bill_LogisticsNoCount logisticCount;
            string logList;  
            string[] logListArr; 
            IList<Bill_order> tempList = new List<Bill_order>();
            // For each distinct number, the company id is mapped to a company code and converted
            // by GetCPCode. The TMS discard is then requested, and local data is touched only if
            // it succeeds.
            foreach (var item in deleteOrderList)
            {
                // Every order stored with this number is cleared, including orders that were not
                // in the list passed in.
                orderNoList = _orderListService.GetOrderByLogisticNo(item.Logisticsno);
                company = LogisticsCompanyGetter.GetLogisticsCompany(item.Logisticscompanyid);
                company = GetCPCode(company);
                msg = TmsWaybillCodeGetPresenter.tmsWaybillDiscard(company, item.Logisticsno);
                // An empty message from the discard call means success. On any other message the
                // orders keep their number and the message is collected instead.
                if (string.IsNullOrEmpty(msg))
                {
                    foreach (var order in orderNoList)
                    {
                        // The old number is captured before it is cleared so it can be removed
                        // from the order's logistics-number count record below.
                        string oldLogisticsNo = order.Logisticsno;
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;
                        order.Deliveryprintno = "";
                        // tempList is shared by all distinct numbers. Each
                        // UpdateOrderLogisticNoByCancel call below therefore also receives the
                        // orders cleared for earlier successful numbers.
                        tempList.Add(order);
                        logisticCount = _ordersPrintLogisticsSingleService.GetLogisticsNoCount(order.Ordercode);
                        if (logisticCount != null)
                        {
                            logList = string.Empty;
                            // Every occurrence of the old number is removed as a substring. For
                            // example, "A1,A2,A3" without "A2" becomes "A1,,A3", and the comma
                            // cleanup below turns it into "A1,A3". A value with no comma left,
                            // such as "A2" alone becoming empty, is saved as is.
                            logisticCount.LogisticsNo = logisticCount.LogisticsNo.Replace(oldLogisticsNo, "");
                            if (logisticCount.LogisticsNo.Contains(","))
                            {
                                //去空
                                logListArr = logisticCount.LogisticsNo.Split(',');
                                // Empty pieces are skipped and the rest are joined with a trailing
                                // comma, which the Trim below removes.
                                foreach (var str in logListArr)
                                {
                                    if (!string.IsNullOrEmpty(str.ToString()))
                                    {
                                        logList += str.ToString() + ",";
                                    }
                                }
                                logisticCount.LogisticsNo = logList.Trim(',');
                            }
                            logisticCount.Modifytime = DateTime.Now;
                            // The count record is saved once per cleared order, with the modify
                            // time set to now.
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(logisticCount);
                        }
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(tempList);
                    // updatedOrderList ends up as the whole accumulated list of cleared orders.
                    // After the update, a discard record is saved for the representative order of
                    // this number.
                    updatedOrderList = tempList;
                    //单号废弃记录
                    SaveWaybillCountRecord(item.Ordercode, item.Logisticsno, item.Logisticscompanyid,item.Logisticscompany, 49, "淘宝菜鸟接口", 2);
                }
                else
                {
                    // Failure messages accumulate with ";" separators, so all failed numbers are
                    // reported together.
                    errMsg += msg + ";";
                }
            }
            // Returns an empty string when every discard succeeded.
            return errMsg;
        }
        /// <summary>
        ///  获取运单号并更新订单 
        /// </summary>
        /// <param name="_billOrderList"></param>
        public string TMSNewWaybillCodeGet(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            string errMsg = string.Empty;

            // The same first-occurrence de-duplication as in TMSDisCard is used here, so only one
            // new waybill is requested for each distinct current number. Orders whose numbers are
            // blank each get their own request.
            IList<Bill_order> deleteOrderList = new List<Bill_order>();
            bool isAdd;

            //去掉重复的运单好
            foreach (var billOrder in _billOrderList)
            {
                // Reset for each order before it is compared with the kept list.
                isAdd = false;
                if (deleteOrderList.Count > 0)
                {
                    foreach (var item in deleteOrderList)
                    {
                        if (!string.IsNullOrEmpty(billOrder.Logisticsno) && item.Logisticsno == billOrder.Logisticsno)
                        {
                            isAdd = false;
                            break;
                        }
                        else
                        {
                            isAdd = true;
                        }
                    }
                }
                else
                {
                    isAdd = true;
                }

                if (isAdd)
                {
                    deleteOrderList.Add(billOrder);
                }
            }

            // A new waybill is requested once for each kept order. The order is first converted to
            // the Bill_orders shape that the TMS presenter takes.
            foreach (var billOrder in deleteOrderList)
            {
                var orderData = GetConvertOrder(billOrder);
                var waybillModel = TmsWaybillCodeGetPresenter.tmsNewWaybillGet(orderData, 49);
                if (!string.IsNullOrEmpty(waybillModel.ErrorMsg))
                {
                    // errMsg is assigned, not appended, so only the last failing order's message
                    // is returned.
                    errMsg = waybillModel.ErrorMsg + "；";
                }
                else
                {
                    // On success, GetBill is given the order and the waybill result before the
                    // order is saved with its template and number.
                    GetBill(billOrder, waybillModel, 0);
                    ///更新快递模板和物流单号
                    IList<Bill_order> tempLst = new List<Bill_order>();
                    tempLst.Add(billOrder);
                    // Each successful order is saved on its own through a one-item list.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(tempLst);
                    // updatedOrderList must not be null, because Add is called on it. After each
                    // add, the whole accumulated list is passed to UpLogisticsNosFunction, so
                    // earlier orders are passed again on every later success.
                    updatedOrderList.Add(billOrder);

                    //统一上传物流号(临时方法)
                    UpLogisticsNosFunction(updatedOrderList);

                }
            }
            return errMsg;
        }

        /// <summary>
        /// 显示菜鸟设置窗口
        /// </summary>
        public void ShowTMSSetView()
        {
            // Delegates to the settings view of the print presenter.
            OrderPrintByCaiNiaoPresenter.showSetView();
        }

        /// <summary>
        /// 转换物流公司编码
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetCPCode(string cpCode)
        {
            // Four short company codes are replaced by fixed codes. Any other value, including one
            // not listed here, is returned unchanged.
            if (cpCode == "RFD")
            {
                cpCode = "100004928";
            }
            else if (cpCode == "YZBK")
            {
                cpCode = "5000000007756";
            }
            else if (cpCode == "AN")
            {
                cpCode = "2608021499_235";
            }
            else if (cpCode == "KY")
            {
                cpCode = "CN7000001003751";
            }
            return cpCode;
        }

        #endregion

        #region 京东
        /// <summary>
        /// 京东快递预览打印
        /// </summary>
        public void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode)
        {
            // Before printing, count records older than two months are deleted. The cutoff is
            // passed as a "yyyy-MM-dd HH:mm:ss" string.
            string deleteTime = DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd HH:mm:ss");
            _orderListService.DeleteCount(deleteTime);
            // Shops whose system id is 9 are looked up. At least one must exist before JD waybills
            // can be requested.
            int[] sysIds = new int[] { 9 };
            IList<Sys_shop> jdShops = ShopData.GetShopsBySys(sysIds);
            // With no shops, the user is asked to configure one. Cancel ends the method. Otherwise
            // the shop setup is shown and the list is re-read, and the method still ends if none
            // exists.
            if (jdShops == null || jdShops.Count <= 0)
            {
                if (MessageBox.Show("拼多多打印京东快递需先配置京东店铺，是否配置？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != DialogResult.OK)
                {
                    return;
                }
                LogisticsSinglePrintView.ShowJDShopTip();
                jdShops = ShopData.GetShopsBySys(sysIds);
                if (jdShops == null || jdShops.Count <= 0)
                {
                    return;
                }
            }

            // SaveOrder runs under a progress bar, and the result is cast back with "as", so any
            // other return type leaves the list null.
            _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", new ExcuteDelegate(SaveOrder), new object[] { _billOrderList }) as IList<Bill_order>;
            Dictionary<string, IList<Bill_order>> printOrders = new Dictionary<string, IList<Bill_order>>();
            string errorMessage = string.Empty;
            // The JD shop id is read first because it prefixes the config keys of the merchant
            // code and the promise type.
            string jdShopId = ConfigData.GetUserConfig("AppConfig", "MerchantCode", "PDD-JDShopId", "");
            string merchantCode = ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopId + "-PDD-JDMerchantCode", "");
            string promiseType = ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopId + "-PDD-JDMerchantPromiseType", "");
            // A missing merchant code opens the editor and the value is re-read. If it is still
            // empty, the method stops before any waybill call.
            if (string.IsNullOrEmpty(merchantCode))
            {
                EditMerchantCodePresenter.Start();
                merchantCode = ConfigData.GetUserConfig("AppConfig", "MerchantCode", jdShopId + "-PDD-JDMerchantCode", "");
                if (string.IsNullOrEmpty(merchantCode))
                {
                    return;
                }
            }
            // CheckJD gets the saved orders with the merchant code, shop id and promise type
            // before any numbers are fetched.
            CheckJD(_billOrderList, merchantCode, jdShopId, promiseType);
            // AutoSaveLogisticCompany returns the orders grouped into print groups under string
            // keys, and isUnite is passed to it.
            printOrders = ExcuteUseProgessBar.Excute("获取打印编号", new ExcuteDelegate(AutoSaveLogisticCompany), new object[] { _billOrderList, isUnite }) as Dictionary<string, IList<Bill_order>>;

            //多包裹订单拆出的包裹
            Dictionary<string, IList<Bill_order>> packageOrderDic = new Dictionary<string, IList<Bill_order>>();
            Dictionary<string, IList<Bill_order>> sortedOrders = new Dictionary<string, IList<Bill_order>>();
            // Each group gets its JD waybill first. The numbers are saved and the shipping notice
            // is sent only when that group reported no error.
            foreach (string key in printOrders.Keys)
            {
                IList<Bill_order> packageOrders = new List<Bill_order>();
                IList<Bill_order> orders = printOrders[key];
                // Any group's error is kept in errorMessage, which decides below whether printing
                // goes ahead.
                string groupErrorMessage;
                // The group's list is replaced by the list returned from GetLogisticsJD, which is
                // empty when the number request failed.
                orders = GetLogisticsJD(orders, DataConvert.ToInt(jdShopId), merchantCode, out groupErrorMessage, isPrint, isGetNewCode);
                if (!string.IsNullOrEmpty(groupErrorMessage))
                {
                    // errorMessage keeps the latest non-empty group error. Any error later stops
                    // the preview or print for all groups.
                    errorMessage = groupErrorMessage;
                }
                if (orders.Count > 0 && string.IsNullOrEmpty(groupErrorMessage))
                {
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orders);
                    foreach (Bill_order order in orders)
                    {
                        string sendMsg = WaybillSend(order, merchantCode, DataConvert.ToInt(jdShopId));
                        // A failed notice is logged and shown but does not stop printing. A
                        // message saying the waybill number is already used is not treated as a
                        // failure.
                        if (!string.IsNullOrEmpty(sendMsg) && !sendMsg.Contains("运单号已使用"))
                        {
                            string msg = "订单编号" + order.Ordercode + "调用青龙发货接口失败,原因：" + sendMsg;
                            Log.WriteLog(msg);
                            _logisticsSinglePrintView.ShowMsg(msg);
                        }
                    }
                }
                else
                {
                    // Shows the group's error message in the print view.
                    _logisticsSinglePrintView.ShowMsg(groupErrorMessage);
                }

                // Numbers are normalized to "base-i-n-" with JDPackgeNum "i/n". For example,
                // PackageNum 3 and number "JD1" make the original "JD1-1-3-" and add clones
                // "JD1-2-3-" and "JD1-3-3-", shown as 1/3, 2/3 and 3/3.
                foreach (Bill_order order in orders)
                {
                    if (order.PackageNum > 1)
                    {
                        string logisticsNo = order.Logisticsno;
                        // A number that already carries a suffix from an earlier run is cut back
                        // to the part before the first '-', so the suffix is not doubled.
                        if (logisticsNo.Contains("-"))
                        {
                            logisticsNo = logisticsNo.Substring(0, logisticsNo.IndexOf("-"));
                            order.JdLogisticsNo = logisticsNo;
                        }
                        else
                        {
                            order.JdLogisticsNo = logisticsNo;
                        }
                        for (int i = 1; i <= order.PackageNum; i++)
                        {
                            if (i > 1)
                            {
                                // Clones are collected in packageOrders for this group and are not
                                // added to the group's own list.
                                Bill_order packageOrder = order.Clone();
                                packageOrder.Logisticsno = logisticsNo + "-" + i + "-" + order.PackageNum + "-";
                                packageOrder.JDPackgeNum = i + "/" + order.PackageNum.ToString();
                                packageOrders.Add(packageOrder);
                            }
                            else
                            {
                                order.Logisticsno = logisticsNo + "-" + i + "-" + order.PackageNum + "-";
                                order.JDPackgeNum = i + "/" + order.PackageNum.ToString();
                            }
                        }
                    }
                    else
                    {
                        // A PackageNum of 0 or 1 becomes 1. "JD1" becomes "JD1-1-1-" with
                        // JdLogisticsNo "JD1". A number already containing "-1-" only has its base
                        // restored into JdLogisticsNo.
                        order.PackageNum = 1;
                        if (!order.Logisticsno.Contains("-1-"))
                        {
                            order.JdLogisticsNo = order.Logisticsno;
                            order.Logisticsno = order.Logisticsno + "-1-" + order.PackageNum + "-";
                            order.JDPackgeNum = "1/" + order.PackageNum.ToString();
                        }
                        else
                        {
                            order.JdLogisticsNo = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf("-"));
                        }
                    }
                }
                // Only groups that produced clones are recorded, under the group's own key.
                if (packageOrders != null && packageOrders.Count > 0)
                {
                    packageOrderDic.Add(key, packageOrders);
                }
            }

            //把拆出的包裹排在原订单之后
            if (packageOrderDic != null && packageOrderDic.Count > 0)
            {
                // otherIndex is the free-slot counter for the second pass below, which starts from
                // 0.
                long otherIndex = 0L;
                // Each key is parsed as a number and re-formatted as nine zero-padded digits.
                // Every group takes the first free slot at or after its own index, and each clone
                // follows it as its own single-order group. For example, group 1 with three
                // packages takes 1, with clones at 2 and 3, and group 2 then moves to 4.
                foreach (string key in printOrders.Keys)
                {
                    long index = DataConvert.ToLong(key);
                    // The group is found by the padded form of its key but read back by the raw
                    // key, so both must be the same nine-digit string.
                    if (packageOrderDic.ContainsKey(string.Format("{0:d9}", index)))
                    {
                        while (sortedOrders.ContainsKey(string.Format("{0:d9}", index)))
                        {
                            index++;
                        }
                        sortedOrders.Add(string.Format("{0:d9}", index), printOrders[key]);
                        if (packageOrderDic[key].Count > 0)
                        {
                            foreach (Bill_order packageOrder in packageOrderDic[key])
                            {
                                IList<Bill_order> singleList = new List<Bill_order>();
                                singleList.Add(packageOrder);
                                while (sortedOrders.ContainsKey(string.Format("{0:d9}", index)))
                                {
                                    index++;
                                }
                                sortedOrders.Add(string.Format("{0:d9}", index), singleList);
                            }
                        }
                    }
                    else
                    {
                        while (sortedOrders.ContainsKey(string.Format("{0:d9}", index)))
                        {
                            index++;
                        }
                        sortedOrders.Add(string.Format("{0:d9}", index), printOrders[key]);
                    }
                }
                // Any original key that is not now a key of sortedOrders has its group added again
                // at the lowest free slot counting from 0.
                foreach (string key in printOrders.Keys)
                {
                    if (!sortedOrders.ContainsKey(key))
                    {
                        while (sortedOrders.ContainsKey(string.Format("{0:d9}", otherIndex)))
                        {
                            otherIndex++;
                        }
                        sortedOrders.Add(string.Format("{0:d9}", otherIndex), printOrders[key]);
                    }
                }
                // The reordered dictionary replaces printOrders only when some order was split.
                // Otherwise the original keys and order are kept.
                printOrders.Clear();
                printOrders = sortedOrders;
            }

            // The converted copy is built from the final groups, so clones are converted too.
            // Empty groups are left out of convertOrders but stay in printOrders.
            Dictionary<string, IList<Bill_orders>> convertOrders = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in printOrders.Keys)
            {
                IList<Bill_orders> convertList = new List<Bill_orders>();
                IList<Bill_order> orders = printOrders[key];
                foreach (Bill_order order in orders)
                {
                    Bill_orders convertOrder = GetConvertOrder(order);
                    convertList.Add(convertOrder);
                }
                if (convertList.Count > 0)
                {
                    convertOrders.Add(key, convertList);
                }
            }

            // The grid is refreshed before the error check, so it shows the orders even when
            // nothing is printed.
            if (isLogisticsAndDelivery)
            {
                DeliveryAndLogisticsSinglePrintView.RefDataGrid(printOrders);
            }
            else
            {
                LogisticsSinglePrintView.RefDataGrid(printOrders);
            }

            // Nothing is previewed or printed if any group reported an error, but the grid
            // has already been refreshed above.
            if (string.IsNullOrEmpty(errorMessage))
            {
                string err = string.Empty;
                if (printOrders != null && printOrders.Count > 0)
                {
                    // When isPrint is false the groups are previewed, otherwise they are printed.
                    // Both paths log the same JD API names through SaveLog.
                    if (!isPrint)
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(printOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, convertOrders, ref err);
                        string apiNames = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(printOrders, apiNames);
                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(printOrders, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, convertOrders, ref err);
                        string apiNames = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(printOrders, apiNames);
                    }
                }
            }
        }

        /// <summary>
        /// 调用京东青龙发货接口
        /// </summary>
        private string WaybillSend(Bill_order order, string merchantCode, int jdId)
        {
            // The package count comes from the order passed in, which the split above set to at
            // least 1. The other request fields come from the order reloaded by id.
            int packageNum = order.PackageNum;
            string goods = string.Empty;
            OrderAndProductDetailEntity orderDetail = _orderListService.GetOrderDetailInfoByOrderId(order.Id);
            Bill_order billOrder = orderDetail.billOrder;
            IList<Bill_orderProduct> productList = orderDetail.billOrderProductList;
            // Without a merchant code no request is sent, and a message asking for it to be set is
            // returned.
            if (!string.IsNullOrEmpty(merchantCode))
            {
                EtmsWaybillSendRequest request = new EtmsWaybillSendRequest();
                Bill_deliveryAddress deliveryAddress = GetDeliveryAddress(billOrder);
                // DeliveryId is the base number before the first '-'. For example, "JD1-2-3-"
                // sends "JD1".
                if (billOrder.Logisticsno.Contains("-"))
                {
                    request.DeliveryId = billOrder.Logisticsno.Substring(0, billOrder.Logisticsno.IndexOf('-'));
                }
                else
                {
                    request.DeliveryId = billOrder.Logisticsno;
                }
                request.SalePlat = "0030001";
                request.CustomerCode = merchantCode;
                // Sender name and phones are set only when an address was found.
                if (deliveryAddress != null)
                {
                    request.SenderName = deliveryAddress.Deliveryname;
                    request.SenderTel = deliveryAddress.Telephone;
                    request.SenderMobile = deliveryAddress.Mobile;
                }
                if (billOrder != null)
                {
                    request.OrderId = billOrder.Ordercode;
                    request.SenderAddress = billOrder.Deliveryaddress;
                    request.ReceiveName = billOrder.Receivername;
                    // Spaces are removed from the district before the street is appended. For
                    // example, "A B C" and "X" give "ABCX".
                    request.ReceiveAddress = billOrder.Receiverdistrict.Replace(" ", "") + billOrder.Receiverstreetaddress;
                    int packageCount = 0;
                    // At least one package is always declared.
                    if (packageNum > 1)
                    {
                        packageCount = packageNum;
                    }
                    else
                    {
                        packageCount = 1;
                    }
                    request.PackageCount = packageCount;
                    request.ReceiveTel = billOrder.Receiverphone;
                    request.ReceiveMobile = billOrder.Receivermobile;
                    // Collection amounts, weight and volume are all sent as zero.
                    request.CollectionValue = 0;
                    request.CollectionMoney = 0d;
                    request.GoodsCount = billOrder.Nums;
                }
                if (productList != null && productList.Count > 0)
                {
                    // The goods text is the product names joined with commas. Trim removes the
                    // trailing comma, so "P1,P2," becomes "P1,P2".
                    foreach (Bill_orderProduct product in productList)
                    {
                        goods += product.Productname + ",";
                    }
                }
                if (!string.IsNullOrEmpty(goods))
                {
                    goods = goods.Trim(',');
                }
                request.Goods = goods;
                request.Weight = 0d;
                request.Vloumn = 0d;

                // A null response returns a fixed message. A result message containing "成功"
                // returns an empty string meaning success, and any other message is returned as
                // is. With no result info, ErrMsg is returned.
                EtmsWaybillSendResponse response = JD.Wuliu.EtmsWaybillSend(request, jdId);
                if (response != null)
                {
                    SendResultInfoDTO resultInfo = response.ResultInfo;
                    if (resultInfo != null)
                    {
                        if (resultInfo.Message.Contains("成功"))
                        {
                            return string.Empty;
                        }
                        return resultInfo.Message;
                    }
                    return response.ErrMsg;
                }
                return "发货接口无返回结果";
            }
            return "商家编码不能为空，请先设置好每个店铺对应的商家编码";
        }

        /// <summary>
        /// 获取订单的发货地址
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            Bill_deliveryAddress deliveryAddress = new Bill_deliveryAddress();
            Dictionary<int, Bill_deliveryAddress> addressDic = new Dictionary<int, Bill_deliveryAddress>();
            // Every delivery address is loaded and indexed by Id. Dictionary.Add throws if two
            // addresses share an id.
            IList<Bill_deliveryAddress> addressList = _manageDeleveryService.GetBillDeliveryAddressesList();
            foreach (Bill_deliveryAddress address in addressList)
            {
                addressDic.Add(address.Id, address);
            }
            // A positive address id that is in the address list gives that address. An id of zero
            // or below, or one not in the list, falls back to the shop's default sending address.
            if (billOrder.Deliveryaddressid > 0 && addressDic.ContainsKey(billOrder.Deliveryaddressid))
            {
                deliveryAddress = addressDic[billOrder.Deliveryaddressid];
            }
            else
            {
                deliveryAddress = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
            }
            return deliveryAddress;
        }

        /// <summary>
        /// 获取京东运单号
        /// </summary>
        public IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode)
        {
            // Stays empty when the number request fails, which callers use to skip saving and
            // sending.
            IList<Bill_order> resultList = new List<Bill_order>();
            bool hasLogisticsNo = false;
            errorMessage = string.Empty;
            // Every order gets the shop name and a destination string of province plus city, and
            // the same string is used for both destination fields.
            foreach (Bill_order order in orderList)
            {
                OrderParasViewEntity orderParas = GetOrderParas(order, shopID, order.Ordercode, false);
                order.SellShopName = orderParas.SellShopName;
                order.HTKYDestAddress = orderParas.Province + orderParas.City;
                order.STODesteAddress = orderParas.Province + orderParas.City;
            }

            // When a new code is forced, one number is requested (PreNum "1") and shared by every
            // order in the group. A Bill_JDWaybill row is saved for each order code.
            if (isGetNewCode)
            {
                EtmsWaybillcodeGetRequest request = new EtmsWaybillcodeGetRequest();
                request.PreNum = "1";
                request.CustomerCode = merchantCode;
                errorMessage = string.Empty;
                EtmsWaybillcodeGetResponse response = JD.Wuliu.EtmsWaybillcodeGet(request, shopID);
                if (response != null && response.ResultInfo != null)
                {
                    List<string> deliveryIdList = response.ResultInfo.DeliveryIdList;
                    if (deliveryIdList != null && deliveryIdList.Count > 0)
                    {
                        foreach (Bill_order order in orderList)
                        {
                            order.IsPackage = 0;
                            order.CN_ShopID = shopID;
                            // Every order in the group receives the first returned number.
                            order.Logisticsno = deliveryIdList[0];
                            if (isPrint)
                            {
                                order.Islogisticsprinted = 1;
                            }
                            resultList.Add(order);
                            Bill_JDWaybill jdWaybill = new Bill_JDWaybill();
                            jdWaybill.OrderCode = order.Ordercode;
                            jdWaybill.WaybillCode = deliveryIdList[0];
                            jdWaybill.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            _orderListService.InsertOrUpdate(jdWaybill);
                        }
                    }
                    else
                    {
                        // An empty number list reports the result message to the user but logs
                        // ErrMsg.
                        errorMessage = "获取电子面单号失败，原因：" + response.ResultInfo.Message;
                        Log.WriteLog("获取电子面单号错误:" + response.ErrMsg);
                    }
                }
                else
                {
                    // response may be null here, so the log reads ErrMsg through the
                    // null-conditional operator.
                    errorMessage = "获取电子面单号失败";
                    Log.WriteLog("获取电子面单号错误:" + response?.ErrMsg);
                }
            }
            else
            {
                //已有运单号的订单
                Bill_order numberedOrder = (orderList as List<Bill_order>).Find(p => p.Logisticsno != null && p.Logisticsno != "");
                // numberedOrder is the first order in the group that already has a number. Blank
                // orders then take that number and no JD call is made. IsPackage and CN_ShopID are
                // left unchanged in this path, and the same list instance is returned.
                if (numberedOrder != null)
                {
                    foreach (Bill_order order in orderList)
                    {
                        if (string.IsNullOrEmpty(order.Logisticsno))
                        {
                            order.Logisticsno = numberedOrder.Logisticsno;
                        }
                        if (isPrint)
                        {
                            order.Islogisticsprinted = 1;
                        }
                    }
                    hasLogisticsNo = true;
                    resultList = orderList;
                }
                // Next, the saved waybill for the first order's code is reused for the whole
                // group, so the list must not be empty.
                if (!hasLogisticsNo)
                {
                    Bill_JDWaybill savedWaybill = _orderListService.GetWaybillCode(orderList[0].Ordercode);
                    if (savedWaybill != null)
                    {
                        foreach (Bill_order order in orderList)
                        {
                            order.IsPackage = 0;
                            order.CN_ShopID = shopID;
                            order.Logisticsno = savedWaybill.WaybillCode;
                            order.JdLogisticsNo = savedWaybill.WaybillCode;
                            if (isPrint)
                            {
                                order.Islogisticsprinted = 1;
                            }
                            resultList.Add(order);
                        }
                    }
                    else
                    {
                        // With no saved waybill either, a new number is requested as in the forced
                        // path. Here the error message carries no reason and the response Body is
                        // logged.
                        EtmsWaybillcodeGetRequest request = new EtmsWaybillcodeGetRequest();
                        request.PreNum = "1";
                        request.CustomerCode = merchantCode;
                        errorMessage = string.Empty;
                        EtmsWaybillcodeGetResponse response = JD.Wuliu.EtmsWaybillcodeGet(request, shopID);
                        if (response != null && response.ResultInfo != null)
                        {
                            List<string> deliveryIdList = response.ResultInfo.DeliveryIdList;
                            if (deliveryIdList != null && deliveryIdList.Count > 0)
                            {
                                foreach (Bill_order order in orderList)
                                {
                                    order.IsPackage = 0;
                                    order.CN_ShopID = shopID;
                                    order.Logisticsno = deliveryIdList[0];
                                    if (isPrint)
                                    {
                                        order.Islogisticsprinted = 1;
                                    }
                                    resultList.Add(order);
                                    Bill_JDWaybill jdWaybill = new Bill_JDWaybill();
                                    jdWaybill.OrderCode = order.Ordercode;
                                    jdWaybill.WaybillCode = deliveryIdList[0];
                                    jdWaybill.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    _orderListService.InsertOrUpdate(jdWaybill);
                                }
                            }
                            else
                            {
                                errorMessage = "获取电子面单号失败";
                                Log.WriteLog("获取电子面单号错误:" + response.Body);
                            }
                        }
                        else
                        {
                            errorMessage = "获取电子面单号失败";
                            Log.WriteLog("获取电子面单号错误:" + response?.Body);
                        }
                    }
                }
            }
            // The returned list holds the group's orders with their numbers set, or is empty with
            // errorMessage filled on failure.
            return resultList;
        }
        #endregion
    }
}
