/*
 * Prints or previews JD express waybills for a batch of orders. LogisticsPrintedViewJD drives the
 * flow. It checks that a JD shop and merchant code are configured and drops orders whose addresses
 * the JD range check rejects (CheckJD). It then groups the rest by shipping template, gets one
 * waybill number per group (GetLogisticsJD) and reports each order through the send call
 * (WaybillSend). After that it expands multi-box orders into one row per box, re-keys the groups
 * so extra boxes follow their group, refreshes the grid and hands the groups to the print service.
 * GetOrderParas and GetDeliveryAddress supply the phone, region and sender data these calls use,
 * and JD's province and city lists map the sender address to JD ids.
 */
using System;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.Common;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AmazonOrderPrint.DbEntity.Enum;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;

namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// 打印处理 Presenter
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 公共方法

        /// <summary>
        /// 打印快递（京东）
        /// </summary>
        /// <param name="_billOrderList">订单列表</param>
        /// <param name="isUnite">统一模板</param>
        /// <param name="isPrint">是否要打印，如果是要预览打印则是false</param>
        /// <param name="isCainiaoPrint">是否使用菜鸟插件打印</param>
        public void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint)
        {
            // Only shops of the JD single-work system type count. With none configured the user
            // may set one up and the list is read again, so cancelling the prompt or still having
            // no shop ends the method before any order is touched.
            int[] sysTypes = { (int)eJalreroSystem.京东SingleWork };
            var shopList = ToolServer.ShopData.GetShopsBySys(sysTypes);
            if (shopList == null || shopList.Count <= 0)
            {
                if (!MessageBox.Show("拼多多打印京东快递需先配置京东店铺，是否配置？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk).Equals(DialogResult.OK))
                {
                    return;
                }
                LogisticsSinglePrintView.ShowJDShopTip();
                shopList = ToolServer.ShopData.GetShopsBySys(sysTypes);
                if (shopList == null || shopList.Count <= 0)
                {
                    return;
                }
            }

            string errorMessage = string.Empty;

            // The list returned by SaveOrder replaces the caller's list, so every later step works
            // on the saved orders.
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);

            #region 快递公司获取渠道

            //将相同的物流模板进行分拣，获取不同的物流模板（跨境打印中，同个配送地址的用户默认为同一运单模板）
            var orderListByShipTmp = new Dictionary<string, IList<Bill_order>>();

            string waybillErrorMessage = string.Empty;


            // The JD shop id is read first because the merchant code and promise-type settings are
            // stored under keys prefixed by it; e.g. shop id 12 reads "12-Amazon-JDMerchantCode".
            var shopID = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "Amazon-JDShopId", "");
            var merchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", shopID + "-Amazon-JDMerchantCode", "");
            var promieseType = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", shopID + "-Amazon-JDMerchantPromiseType", "");

            // When no merchant code is stored the editor is opened and the code read again. The
            // promise type is not re-read, so it keeps the value read above.
            if (string.IsNullOrEmpty(merchantCode))
            {
                EditMerchantCodePresenter.Start();
                merchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", shopID + "-Amazon-JDMerchantCode", "");
            }

            //京东配送区域新检测
            CheckJD(_billOrderList, merchantCode, shopID, promieseType);

            // CheckJD has already removed, in place, the orders JD will not deliver from
            // _billOrderList, so only accepted orders are grouped here. The result maps each
            // shipping-template key to its orders.
            orderListByShipTmp = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out errorMessage);

            #endregion

            // prebill holds, per group key, the cloned rows for boxes 2..n of multi-box orders.
            // sortBill is the re-keyed dictionary built from both when such rows exist.
            Dictionary<string, IList<Bill_order>> prebill = new Dictionary<string, IList<Bill_order>>();

            Dictionary<string, IList<Bill_order>> sortBill = new Dictionary<string, IList<Bill_order>>();

            foreach (var key in orderListByShipTmp.Keys)
            {
                // Clones for this group's extra boxes collect here and go to prebill only if there
                // are any.
                var packageBill = new List<Bill_order>();

                #region 获取面单号
                IList<Bill_order> billOrderList = orderListByShipTmp[key];
                
                //获取快递订单的物流单号（京东物流需要特殊处理）
                // Any group's error is kept in waybillErrorMessage for the check before printing.
                string groupErrorMessage;
                // One waybill number is fetched per group. On failure the returned list is empty,
                // so the send step is skipped and the box loop below has nothing to expand for
                // this group.
                billOrderList = GetLogisticsJD(billOrderList, DataConvert.ToInt(shopID), merchantCode, out groupErrorMessage, isPrint);
                if (!string.IsNullOrEmpty(groupErrorMessage))
                {
                    waybillErrorMessage = groupErrorMessage;
                }
                #endregion

                //获取面单号获取成功情况下继续后面操作
                if (billOrderList.Count > 0 && string.IsNullOrEmpty(groupErrorMessage))
                {
                    // Numbers are written back before the send call, and each order of the group
                    // is then reported to JD one by one.
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(billOrderList);

                    //发货接口
                    foreach (Bill_order order in billOrderList)
                    {
                        var result = WaybillSend(order, merchantCode, DataConvert.ToInt(shopID));

                        // An empty result means success. A reply saying the waybill number is
                        // already used is also not shown, so reprinting an order that was sent
                        // before stays quiet.
                        if (!string.IsNullOrEmpty(result) && !result.Contains("运单号已使用"))
                        {
                            var msg = "订单编号" + order.Ordercode + "调用青龙发货接口失败,原因：" + result;
                            Log.WriteLog(msg);
                            _logisticsSinglePrintView.ShowMsg(msg);
                        }
                    }
                }
                else
                {
                    // The group's orders are neither written back nor sent; only the waybill error
                    // is shown.
                    _logisticsSinglePrintView.ShowMsg(groupErrorMessage);
                }

                foreach (var item in billOrderList)
                {
                    // PackageNum is the box count; more than one box turns the order into one
                    // printed row per box.
                    int maxBox = item.PackageNum;

                    if (maxBox > 1)
                    {
                        // JdLogisticsNo keeps the bare number. Anything from the first '-' on is
                        // cut, so "JD123-1-3-" from an earlier run gives "JD123".
                        string deliverynumber = item.Logisticsno;
                        if (deliverynumber.Contains("-"))
                        {
                            deliverynumber = deliverynumber.Substring(0, deliverynumber.IndexOf("-"));
                            item.JdLogisticsNo = deliverynumber;
                        }
                        else
                        {
                            item.JdLogisticsNo = deliverynumber;
                        }

                        // Box 1 rewrites the order itself and boxes 2..n are clones, so the group
                        // list keeps one row per order while the extra rows live in packageBill.
                        for (int i = 1; i <= maxBox; i++)
                        {
                            if (i > 1)
                            {
                                var extendOrder = item.Clone();
                                // Every box gets PackageNum as the last part. With PackageNum 3,
                                // box 2 gets "JD123-2-3-" and box 1 gets "JD123-1-3-".
                                extendOrder.Logisticsno = deliverynumber + "-" + i + "-" + item.PackageNum + "-";
                                extendOrder.JDPackgeNum = (i) + "/" + item.PackageNum.ToString();
                                // Clones get a distinct Id by adding the box number and 2000: Id
                                // 500 gives 2502 for box 2 and 2503 for box 3.
                                extendOrder.Id = extendOrder.Id + i + 2000;
                                packageBill.Add(extendOrder);
                            }
                            else
                            {
                                item.Logisticsno = deliverynumber + "-" + i + "-" + item.PackageNum + "-";
                                item.JDPackgeNum = (i) + "/" + item.PackageNum.ToString();
                            }
                        }
                    }
                    else
                    {
                        // A box count of zero or one is set to 1, so each single-box order prints
                        // as box "1/1".
                        item.PackageNum = 1;

                        // A number that already carries "-1-" comes from an earlier run and is
                        // kept; only the bare number is restored into JdLogisticsNo. "JD123"
                        // becomes "JD123-1-1-" with JdLogisticsNo "JD123", while "JD123-1-1-"
                        // stays as is and also yields "JD123".
                        if (!item.Logisticsno.Contains("-1-"))
                        {
                            item.JdLogisticsNo = item.Logisticsno;
                            item.Logisticsno = item.Logisticsno + "-1-" + item.PackageNum + "-";
                            item.JDPackgeNum = "1/" + item.PackageNum.ToString();
                        }
                        else
                        {
                            item.JdLogisticsNo = item.Logisticsno.Substring(0, item.Logisticsno.IndexOf("-"));
                        }
                    }
                }

                // A group goes into prebill only when it has extra-box clones, so prebill's keys
                // are a subset of orderListByShipTmp's.
                if (packageBill != null && packageBill.Count > 0)
                {
                    prebill.Add(key, packageBill);
                }
            }

            long maxPackageAddBillKey;

            //组合增加箱数据的订单与现有订单(生成唯一键，先存有增加箱订单，再存普通订单)
            if (prebill != null && prebill.Count > 0)
            {
                // Re-keying happens only when some order has several boxes; otherwise the template
                // grouping is printed unchanged. Keys become nine-digit zero-padded numbers so
                // each group is followed by its extra boxes. Example: groups "000000001" (one
                // order with 3 boxes) and "000000002". Group 1 stays at 000000001 and its clones
                // take 000000002 and 000000003. Group 2 finds 2 and 3 taken and moves to
                // 000000004.
                maxPackageAddBillKey = 0;

                foreach (var orderKey in orderListByShipTmp.Keys)
                {
                    // The key is parsed as a number and formatted back with {0:d9}. The prebill
                    // lookup only matches when the original key is already written that way, e.g.
                    // "000000003" but not "3".
                    long newKey = DataConvert.ToLong(orderKey);

                    if (prebill.ContainsKey(string.Format("{0:d9}", newKey)))
                    {
                        // The loop probes upward until a free key is found. The same newKey then
                        // keeps counting past the group, so its clones take the next free keys in
                        // order.
                        while (true)
                        {
                            if (sortBill.ContainsKey(string.Format("{0:d9}", newKey)))
                            {
                                newKey = newKey + 1;
                            }
                            else
                            {
                                sortBill.Add(string.Format("{0:d9}", newKey), orderListByShipTmp[orderKey]);

                                if (prebill[orderKey].Count > 0)
                                {
                                    foreach (var order in prebill[orderKey])
                                    {
                                        // Each extra box becomes its own one-order group, so it
                                        // prints as a separate waybill.
                                        IList<Bill_order> temList = new List<Bill_order>();
                                        temList.Add(order);

                                        while (true)
                                        {
                                            if (sortBill.ContainsKey(string.Format("{0:d9}", newKey)))
                                            {
                                                newKey = newKey + 1;//唯一键序列
                                            }
                                            else
                                            {
                                                sortBill.Add(string.Format("{0:d9}", newKey), temList);
                                                break;
                                            }
                                        }
                                    }
                                }

                                break;
                            }
                        }
                    }
                    else
                    {
                        // Groups without extra boxes also move up to the next free key, which
                        // keeps them in order after earlier groups and their clones.
                        while (true)
                        {
                            if (sortBill.ContainsKey(string.Format("{0:d9}", newKey)))
                            {
                                newKey = newKey + 1;
                            }
                            else
                            {
                                sortBill.Add(string.Format("{0:d9}", newKey), orderListByShipTmp[orderKey]);
                                break;
                            }
                        }
                    }
                }

                // A group whose original key is absent from sortBill is also stored under the
                // lowest free key, counting up from 000000000. In the example above both original
                // keys are present, so nothing is added here.
                foreach (var orderKey in orderListByShipTmp.Keys)
                {
                    if (!sortBill.ContainsKey(orderKey))
                    {
                        while (true)
                        {
                            if (sortBill.ContainsKey(string.Format("{0:d9}", maxPackageAddBillKey)))
                            {
                                maxPackageAddBillKey++;
                            }
                            else
                            {
                                sortBill.Add(string.Format("{0:d9}", maxPackageAddBillKey), orderListByShipTmp[orderKey]);
                                break;
                            }
                        }
                    }
                }

                // The re-keyed dictionary replaces the grouping for the refresh, preview and print
                // steps below.
                orderListByShipTmp.Clear();
                orderListByShipTmp = sortBill;
            }


            // dicbill mirrors the groups with each order converted by GetConvertOrder for the
            // print service. A group that converts to no orders is left out of dicbill but stays
            // in orderListByShipTmp.
            Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> dicbill = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();

            foreach (var key in orderListByShipTmp.Keys)
            {
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> list = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();

                IList<Bill_order> billist = orderListByShipTmp[key];

                foreach (var order in billist)
                {
                    var item = GetConvertOrder(order);
                    list.Add(item);
                }

                if (list.Count > 0)
                {
                    dicbill.Add(key, list);
                }
            }


            //刷新订单操作UI
            if (isLogisticsAndDelivery)
            {
                // The grid is refreshed before the waybill error check, so orders that got no
                // number still show in the grid even though nothing is printed.
                DeliveryAndLogisticsSinglePrintView.RefDataGrid(orderListByShipTmp);
            }
            else
            {
                //刷新订单操作UI
                LogisticsSinglePrintView.RefDataGrid(orderListByShipTmp);
            }

            // A waybill failure in any group stops here, so no group is previewed or printed.
            if (!string.IsNullOrEmpty(waybillErrorMessage))
            {
                return;
            }

            errorMessage = string.Empty;

            #region 显示或者打印订单物流运单
            if (orderListByShipTmp != null && orderListByShipTmp.Count > 0)
            {
                // Preview and print take the same groups, template and converted orders. Both then
                // record the names of the two JD calls against the orders through SaveLog.
                if (!isPrint)//预览运单
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(orderListByShipTmp, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, dicbill, ref errorMessage);

                    var jsons = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                    SaveLog(orderListByShipTmp, jsons);
                }
                else//打印运单
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(orderListByShipTmp, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, dicbill, ref errorMessage);
                    var jsons = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                    SaveLog(orderListByShipTmp, jsons);
                }
            }
            #endregion
        }

        /// <summary>
        /// 订单调用青龙发货接口
        /// </summary>
        /// <param name="order">订单</param>
        /// <returns></returns>
        private string WaybillSend(Bill_order order, string merchantCode, int jdId)
        {
            // Reports one order to the JD send call and returns an empty string on success or the
            // reason text otherwise. The order is reloaded with its products by Id, so the stored
            // copy supplies the address, number and goods, while the box count comes from the
            // passed order.
            int maxBox = order.PackageNum;

            string goodsname = string.Empty;

            var orderandproduct = _orderListService.GetOrderDetailInfoByOrderId(order.Id);
            var billOrder = orderandproduct.billOrder;

            var productlist = orderandproduct.billOrderProductList;

            // Without a merchant code no request is sent, and a fixed message asks for one to be
            // set for each shop.
            if (!string.IsNullOrEmpty(merchantCode))
            {
                var request = new BeltaRel.Request.Delivery.EtmsWaybillSendRequest();

                var deliveryAddress = GetDeliveryAddress(billOrder);

                // DeliveryId is the bare waybill number before the first '-', so "JD123-2-3-"
                // sends "JD123" and all boxes of an order share it.
                if (billOrder.Logisticsno.Contains("-"))
                {
                    request.DeliveryId = (billOrder.Logisticsno.Substring(0, billOrder.Logisticsno.IndexOf('-')));
                }
                else
                {
                    request.DeliveryId = (billOrder.Logisticsno);
                }

                //取值京东提供的
                request.SalePlat = "0030001";
                request.CustomerCode = merchantCode;

                if (deliveryAddress != null)
                {
                    request.SenderName = (deliveryAddress.Deliveryname);
                    request.SenderTel = (deliveryAddress.Telephone);
                    request.SenderMobile = (deliveryAddress.Mobile);
                }

                if (billOrder != null)
                {
                    request.OrderId = (billOrder.Ordercode);

                    request.SenderAddress = (billOrder.Deliveryaddress);
                    request.ReceiveName = (billOrder.Buyername);
                    // Spaces are removed from the region text before the street is appended; e.g.
                    // region "A B C" and street "Road 1" give "ABCRoad 1".
                    request.ReceiveAddress = (billOrder.Receiverdistrict.Replace(" ", "") + billOrder.Receiverstreetaddress);

                    //判断子母単
                    int pnum = 0;
                    // The package count sent is the box count when it is above one and 1
                    // otherwise, so 0 boxes still reports 1 package.
                    if (maxBox > 1)
                    {
                        pnum = maxBox;
                    }
                    else
                    {
                        pnum = 1;
                    }

                    request.PackageCount = (pnum);
                    request.ReceiveTel = (billOrder.Receiverphone);
                    request.ReceiveMobile = (billOrder.Receivermobile);

                    request.CollectionValue = (0);
                    request.CollectionMoney = (0d);
                    request.GoodsCount = (billOrder.Nums);
                }

                // Product names are joined with a comma after each and the outer commas trimmed:
                // "Pen" and "Ink" give "Pen,Ink," and then "Pen,Ink".
                if (productlist != null && productlist.Count > 0)
                {
                    foreach (var item in productlist)
                    {
                        goodsname = goodsname + item.Productname + ",";
                    }
                }

                if (!string.IsNullOrEmpty(goodsname))
                {
                    goodsname = goodsname.Trim(',');
                }

                request.Goods = (goodsname);
                request.Weight = (0d);
                request.Vloumn = (0d);

                // The response is judged in order. A result whose message contains the success
                // word gives an empty string, and any other result message is returned. A response
                // with no result returns its ErrMsg, and no response at all returns a fixed text.
                var response = ToolServer.JD.Wuliu.EtmsWaybillSend(request, jdId);

                if (response != null)
                {
                    var resultinfo = response.ResultInfo;
                    if (resultinfo != null)
                    {
                        if (resultinfo.Message.Contains("成功"))
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return resultinfo.Message;
                        }
                    }
                    else
                    {
                        return response.ErrMsg;
                    }
                }
                else
                {
                    return "发货接口无响应";
                }
            }

            return "商家编码不能为空，请先设置好每个店铺对应的商家编码";
        }

        /// <summary>
        /// 获取发货信息
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            //发货地址信息
            var deliveryInfo = new Bill_deliveryAddress();
            // All delivery addresses are indexed by Id; Dictionary.Add throws if two share an Id.
            var idADict = new Dictionary<int, Bill_deliveryAddress>();

            var deliverAddList = _manageDeleveryService.GetBillDeliveryAddressesList();

            foreach (var deliverAdd in deliverAddList)
            {
                idADict.Add(deliverAdd.Id, deliverAdd);
            }

            // A positive address id is looked up in the index. An id of zero or less skips the
            // lookup and goes straight to the shop's delivery info.
            if (billOrder.Deliveryaddressid > 0)
            {
                // When the order names an address id that is not in the list, the shop's delivery
                // info is used instead.
                if (!idADict.TryGetValue(billOrder.Deliveryaddressid, out deliveryInfo))
                {
                    deliveryInfo = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
                }
            }
            else
            {
                deliveryInfo = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
            }

            return deliveryInfo;
        }

        /// <summary>
        /// Gives every order of one shipping-template group the same waybill number and returns the
        /// group. When no number can be obtained it returns an empty list with errorMessage set. A
        /// number already on any order is reused; only when none has one is a single new number
        /// requested from JD with the merchant code. isPrint marks the returned orders as printed,
        /// while a preview leaves the flag alone.
        /// </summary>
        public IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint)
        {
            // 返回值：物流面单号列表
            IList<Bill_order> waybillList = new List<Bill_order>();

            // 订单列表中已经有物流单号的 
            var haveLogistics = false;
            errorMessage = string.Empty;

            foreach (var order in orderList)
            {
                // GetOrderParas runs for each order only to fill the shop name and the destination
                // fields shown on the waybill; province "A" and city "B" give "AB".
                var orderParas = GetOrderParas(order, shopID, order.Ordercode, false);

                //记录组装信息
                order.SellShopName = orderParas.SellShopName;
                order.HTKYDestAddress = orderParas.Province + orderParas.City;
                order.STODesteAddress = orderParas.Province + orderParas.City;
            }

            //获取订单的物流单号
            var haveLogistcsOrder = (((List<Bill_order>)orderList).Find(p => p.Logisticsno != null && p.Logisticsno != "")) as Bill_order;

            if (haveLogistcsOrder != null)
            {
                // 给其它的订单赋单号 
                foreach (var order in orderList)
                {
                    if (string.IsNullOrEmpty(order.Logisticsno))
                    {
                        order.Logisticsno = haveLogistcsOrder.Logisticsno;
                    }

                    // 判断是预览还是打印
                    if (isPrint)
                    {
                        order.Islogisticsprinted = 1;
                    }
                }

                haveLogistics = true;

                waybillList = orderList;
            }

            if (!haveLogistics)
            {
                var request = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                // Only one number is requested, and every order in the group receives it below, so
                // a group prints under a single waybill.
                request.PreNum = ("1");
                request.CustomerCode = (merchantCode);

                errorMessage = string.Empty;

                var response = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request, shopID);

                if (response != null && response.ResultInfo != null)
                {
                    var jdData = response.ResultInfo.DeliveryIdList;

                    if (jdData != null && jdData.Count > 0)
                    {
                        foreach (var order in orderList)
                        {
                            // IsPackage is reset to 0 and CN_ShopID set to the JD shop used for
                            // the request.
                            order.IsPackage = 0;
                            order.CN_ShopID = shopID;
                            order.Logisticsno = jdData[0];

                            // 判断是预览还是打印
                            if (isPrint)
                            {
                                order.Islogisticsprinted = 1;
                            }
                            waybillList.Add(order);
                        }
                    }
                    else
                    {
                        // A result with no numbers reports JD's message. The list stays empty, so
                        // the caller skips sending for this group.
                        errorMessage = "获取电子面单号失败，原因：" + response.ResultInfo.Message;
                        Log.WriteLog("获取电子面单号错误:" + response.ResultInfo.Message);
                    }
                }
                else
                {
                    // When there is no response or no result, the reason is the response's ErrMsg,
                    // or empty when there is no response at all.
                    var reason = response != null ? response.ErrMsg : string.Empty;
                    errorMessage = "获取电子面单号失败，原因：" + reason;
                    Log.WriteLog("获取电子面单号错误:" + reason);
                }
            }

            return waybillList;
        }

        /// <summary>
        /// 获取处理后的参数
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public OrderParasViewEntity GetOrderParas(Bill_order order, int shopID, string ordercodes, bool isFenxiao)
        {
            // Builds the view entity for one order: shop name, receiver region, receiver and
            // sender phones, item name, quoted order codes, logistics company code and sender
            // address.
            string city = string.Empty;
            string province = string.Empty;
            string area = string.Empty;
            string sourceFrom = string.Empty;
            string consigneePhone = string.Empty;
            string sendPhone = string.Empty;
            string codes = string.Empty;
            string itemName = string.Empty;
            string sellShopName = string.Empty;

            Renrafen.ToolBox.DbEntity.Sys_shop shop = null;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict sdistrict = null;
            Bill_deliveryAddress deliveryAddress = null;
            Renrafen.ToolBox.DbEntity.Sys_sysDistrict parentDistrict = null;

            if (order != null)
            {
                shop = ToolServer.ShopData.GetShopById(order.Shopid);
                sdistrict = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);

                // The receiver phone is the trimmed mobile number when there is one. Only when the
                // mobile is empty is the landline used, trimmed and cut to its first 19
                // characters.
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

                // The item name is the first comma-separated product name, capped at 30
                // characters: "Pen,Ink" gives "Pen".
                if (order.Productname.Trim().Contains(","))
                {
                    itemName = order.Productname.Trim().Substring(0, (order.Productname.Trim().IndexOf(',')));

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

            // Region comes from the system district when it is found. If the district's parent has
            // Parentid 0, the district is a city and its Parent text is the province. Otherwise
            // the district is the area, its Parent text the city and its parent's Parent text the
            // province.
            if (sdistrict != null)
            {
                parentDistrict = ToolServer.BaseData.GetDistrictById(sdistrict.Parentid);

                if (parentDistrict != null)
                {
                    //如果是父级ID为0，则该地址则为市级
                    if (parentDistrict.Parentid == 0)
                    {
                        city = sdistrict.District;
                        province = sdistrict.Parent;
                    }
                    else
                    {
                        city = sdistrict.Parent;
                        area = sdistrict.District;
                        province = parentDistrict.Parent;
                    }
                }
            }
            else
            {
                if (order != null)
                {
                    //如果没有系统地址
                    string[] detail = order.Receiverdistrict.Split(' ');
                    // Without a system district the receiver region text is split on spaces. "A B
                    // C" gives province A, city B and area C, and "A B" gives province and city.
                    // Any other count leaves all three empty.
                    if (detail.Length == 3)
                    {
                        province = detail[0];
                        city = detail[1];
                        area = detail[2];
                    }
                    else if (detail.Length == 2)
                    {
                        province = detail[0];
                        city = detail[1];
                    }

                }
            }

            //京东
            sourceFrom = "JD";

            // The sender phone follows the same rule as the receiver phone, using the delivery
            // address's mobile and telephone.
            if (deliveryAddress != null)
            {
                //发件人手机号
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

            //订单编号由逗号分隔转换为json数组
            if (!string.IsNullOrEmpty(ordercodes))
            {
                // Comma-separated codes become a JSON-style array with each code quoted: "a,b"
                // gives ["a","b"] and "a" gives ["a"].
                var orders = ordercodes.Split(',');
                codes = "[";
                for (int i = 0; i < orders.Length; i++)
                {
                    if (i == orders.Length - 1)
                    {
                        codes = codes + "\"" + orders[i] + "\"";
                    }
                    else
                    {
                        codes = codes + "\"" + orders[i] + "\"" + ",";
                    }
                }
                codes = codes + "]";
            }

            // CpCode is looked up from the order's logistics company id.
            var cpcode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);

            //用户ID
            var userID = string.Empty;

            return new OrderParasViewEntity()
            {
                City = city,
                Province = province,
                Area = area,
                SourceFrom = sourceFrom,
                ConsigneePhone = consigneePhone,
                SendPhone = sendPhone,
                Codes = codes,
                ItemName = itemName,
                CpCode = cpcode,
                User_id = userID,
                SellShopName = sellShopName,
                DeliveryAddress = deliveryAddress
            };
        }

        #region 京东快递 ============================================================
        // 检测地址
        private void CheckJD(IList<Bill_order> orderlist, string customercode, string selectedJdShopId, string promieseType)
        {
            // dic collects each rejected order with its reason. It is keyed by the order object,
            // so the same order appearing twice in the list would make Add throw.
            Dictionary<Bill_order, string> dic = new Dictionary<Bill_order, string>();

            // One request is filled with the shared fields here and reused for every order by the
            // inner CheckJD, which overwrites the per-order fields.
            var request = new BeltaRel.request.delivery.EtmsRangeCheckRequest();
            request.SalePlat = ("0010001");
            request.GoodsType = ("1");
            request.CustomerCode = (customercode);
            request.SendTime = (ToolServer.Taobao.TaobaoTime);

            // The arguments are passed in the order the inner CheckJD reads them by position
            // (request, orders, result dictionary, shop id, promise type), so both places must
            // change together.
            ExcuteUseProgessBar.Excute("京东快递匹配", CheckJD, request, orderlist, dic, selectedJdShopId, promieseType);

            // Rejected orders are removed from the caller's list in place, which is how
            // LogisticsPrintedViewJD drops them before grouping. The removal runs after the check,
            // so the list is not changed while it is being iterated.
            foreach (KeyValuePair<Bill_order, string> region in dic)
            {
                orderlist.Remove(region.Key);
            }

            if (dic != null && dic.Count > 0)
            {
                // The rejected orders and their reasons are shown only when there is at least one.
                JdProvinceNoDeleveryView.initView(dic);
            }
        }

        /// <summary>
        /// Checks each order's delivery range with JD. Accepted orders get JD sorting data, and
        /// rejected ones are added with a reason to the dictionary in parms[2]. It returns true in
        /// every case; a missing response is only logged, and that order stays in the list without
        /// sorting data.
        /// </summary>
        private object CheckJD(params object[] parms)
        {
            var orderList = parms[1] as IList<Bill_order>;
            var request = parms[0] as BeltaRel.request.delivery.EtmsRangeCheckRequest;
            var noDeleveryAreaList = parms[2] as Dictionary<Bill_order, string>;
            var selectedJdShopId = parms[3] as string;
            var promieseType = parms[4] as string;

            foreach (var order in orderList)
            {
                string province = string.Empty;
                string city = string.Empty;
                request.SenderProvinceId = null;
                request.SenderCityId = null;

                //获取发货地址信息
                var deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);

                if (deliveryAddress != null)
                {
                    province = string.IsNullOrEmpty(deliveryAddress.Province) ? string.Empty : deliveryAddress.Province.Trim();
                    city = string.IsNullOrEmpty(deliveryAddress.City) ? string.Empty : deliveryAddress.City.Trim();
                }

                //获取发件人的省市ID
                var provinceData = GetProvinceData();
                // The province list is fetched for each order. The first JD province whose name
                // appears inside the sender's province text is used, e.g. sender province
                // "XProvince" matches the JD name "X".
                if (provinceData != null && provinceData.Length > 0)
                {
                    foreach (var pro in provinceData)
                    {
                        // The request object is shared across orders; its ids are cleared for
                        // each order, so a sender that matches nothing sends none.
                        if (province.Contains(pro.Name))
                        {
                            request.SenderProvinceId = (pro.Id.ToString());
                            break;
                        }
                    }
                }

                // Cities are fetched for the matched province id, and the sender city, after
                // trimming, must equal a JD city name exactly.
                var cityData = GetCityData(DataConvert.ToLong(request.SenderProvinceId));
                if (cityData != null && cityData.Length > 0)
                {
                    foreach (var ct in cityData)
                    {
                        if (ct.Name == city)
                        {
                            request.SenderCityId = (ct.Id.ToString());
                            break;
                        }
                    }
                }

                request.OrderId = (order.Ordercode);
                request.PromiseTimeType = promieseType;
                // The receiver address is sent with spaces removed from the region text, in the
                // same way as in WaybillSend.
                request.ReceiveAddress = (order.Receiverdistrict.Replace(" ", "") + order.Receiverstreetaddress);

                var response = ToolServer.JD.Wuliu.EtmsRangeCheck(request, DataConvert.ToInt(selectedJdShopId));

                if (response != null)
                {
                    if (response.ResultInfo != null)
                    {
                        //0 非京配模式（不能获取物流信息，进行拒单处理）
                        //1 京配模式（可以获取物流信息）
                        //2 运营商配送（可以获取物流信息）
                        //200 订单校验，不生成面单（面单获取失败，拒单）
                        //150 预分拣中（未完成，需延时多次请求）

                        // 拒单处理
                        if (response.ResultInfo.Rcode == ("200") || response.ResultInfo.Rcode == ("150"))
                        {
                            // Codes 200 and 150 reject the order. Code 150 gets a fixed message
                            // asking to print again later with the same number, while other
                            // rejections keep JD's message.
                            var message = (response.ResultInfo.Rmessage);
                            if (response.ResultInfo.Rcode == ("150"))
                            {
                                message = "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）";
                            }
                            noDeleveryAreaList.Add(order, message);
                        }
                        else
                        {
                            // Every other result code copies the sort centers, site, road and
                            // cross/trolley codes onto the order for printing. The two combined
                            // codes are joined with '-', e.g. "12" and "3" give "12-3".
                            order.StartStation = (response.ResultInfo.SourcetSortCenterName);//始发分拨中心名称
                            order.EndStation = (response.ResultInfo.TargetSortCenterName);//目的地分拣中心
                            order.ShortAddress = (response.ResultInfo.SiteName);//面单地址简码

                            order.Road = (response.ResultInfo.Road);//路区号

                            order.originalCrossCodeAndTabletrolleyCode = (response.ResultInfo.OriginalCrossCode + "-" + response.ResultInfo.OriginalTabletrolleyCode);
                            order.destinationCrossCodeAndTabletrolleyCode = (response.ResultInfo.DestinationCrossCode + "-" + response.ResultInfo.DestinationTabletrolleyCode);

                            order.JDPromiseType = (response.ResultInfo.PromiseTimeType);

                            order.SiteName = (response.ResultInfo.SiteName);
                            order.JDTransType = (response.ResultInfo.TransType);
                        }
                    }
                    else
                    {
                        // A response without a result is only logged, like no response at all: the
                        // order is neither rejected nor filled with sorting data.
                        Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                    }
                }
                else
                {
                    Log.WriteLog("订单：" + order.Ordercode + "京配请求失败!");
                }
            }
            return true;
        }

        /// <summary>
        /// Fetches JD's province list; it returns null when there is no response.
        /// </summary>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetProvinceData()
        {
            BeltaRel.Response.Address.AreaListBeanVO[] data = null;
            var request = new BeltaRel.Request.Address.AreaProvinceGetRequest();

            var response = ToolServer.JD.Wuliu.AreaProvinceGet(request);

            if (response != null)
            {
                data = response.ProvinceAreas;
            }

            return data;
        }

        /// <summary>
        /// Fetches JD's cities under parentID; it returns null when there is no response.
        /// </summary>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetCityData(long parentID)
        {
            BeltaRel.Response.Address.AreaListBeanVO[] data = null;
            var request = new BeltaRel.Request.Address.AreaCityGetRequest();
            request.ParentId = (parentID);

            var response = ToolServer.JD.Wuliu.AreaCityGet(request);

            if (response != null)
            {
                data = response.CityAreas;
            }

            return data;
        }

        #endregion ============================================================
        #endregion
    }
}
