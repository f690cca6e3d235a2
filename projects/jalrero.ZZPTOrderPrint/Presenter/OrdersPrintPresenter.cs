/*
 * Prints or previews JD express waybills for a batch of orders, and fills in JD sorting data and
 * pickup requests along the way. LogisticsPrintedViewJD drives the flow. It makes sure a JD shop
 * and a merchant code are configured, lets CheckJD drop orders JD cannot deliver, and has the
 * orders grouped and logistics-assigned. It then calls GetLogisticsJD per group for one shared
 * waybill number and WaybillSend per order for the pickup message. Orders with several parcels are
 * split into extra rows with an "-index-count-" suffix, and the groups are re-keyed so those rows
 * follow their parent. The result refreshes the grid, then goes to the print service, and SaveLog
 * writes one record per shop; GetOrderParas, GetDeliveryAddress and the province and city lookups
 * supply addresses and phones to these steps.
 */
using System.Web;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Service;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity.Enum;
using jalrero.ZZPTOrderPrint.DbEntity.ViewEntity;
using jalrero.ZZPTOrderPrint.DbEntity.YTOSDKEntity;
using jalrero.ZZPTOrderPrint.DbEntity.YTOSDKEntity.Response;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.Config;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using Renrafen.ZZPTOrderPrint.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.LogisticsTmp;
using System.Windows.Forms;
using Jalrero.OrderCommon.DeliveryTmp;
using jalrero.ZZPTOrderPrint.DbEntity.BSSDKEntity;
using System.Xml.Serialization;
using jalrero.ZZPTOrderPrint.DbEntity.YunDaSDKEntity.Response;
using jalrero.ZZPTOrderPrint.DbEntity.YunDaSDKEntity.Request;
using jalrero.ZZPTOrderPrint.DbEntity.YunDaSDKEntity;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region delegate
        /// <summary>
        /// 写日志回调函数
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);

        /// <summary>
        /// 初始化打印机（必须在打印前初始化好打印机）
        /// </summary>
        /// <returns>0成功,-1失败</returns>
        public delegate int InitPrinterManager(char[] url);

        /// <summary>
        /// 反销毁打印机对象
        /// </summary>
        /// <returns>0成功,-1失败</returns>
        public delegate int ClosePrinterManager();

        #endregion

        /// <summary>
        /// 生成京东快递单
        /// </summary>
        /// <param name="isLogisticsAndDelivery">是否连带发货单</param>
        /// <param name="isPrint">true打印，false：合单</param>
        /// <param name="isCainiaoPrint">是否菜鸟云打印机打印</param>
        public void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint)
        {
            // Only shops of the JD module count here, because the later JD waybill calls run under
            // a JD shop.
            int[] sysId = new int[] { (int)ShopModule.JD };
            var listShopJd = ToolServer.ShopData.GetShopsBySys(sysId);
            //如果没配置京东店铺，提示先添加京东店铺
            if (listShopJd == null || listShopJd.Count <= 0)
            {
                // On OK the user is sent to add a JD shop and the list is read again. If it is
                // still empty, or the user cancels, nothing is printed.
                if ((MessageBox.Show("拼多多打印京东快递需先配置京东店铺，是否配置？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information)).Equals(DialogResult.OK))
                {
                    LogisticsSinglePrintView.ShowJDShopTip();
                    listShopJd = ToolServer.ShopData.GetShopsBySys(sysId);
                    if (listShopJd == null || listShopJd.Count <= 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            //判断是否需要自动分配物流
            string strShipID = string.Empty;
            //批量处理记号订单
            _billOrderList = _ChooseSalerPresenter.SaveOrder(_billOrderList, true);
            // This empty dictionary is replaced by the result of AutoSaveLogisticCompany below.
            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>>();
            string strErrorMessage = string.Empty;
            //京东快递商家编码
            string selectedJDShopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "RRD-JDShopId", "");
            string selectedJdMerchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", selectedJDShopId + "-RRD-JDMerchantCode", "");

            // With no merchant code the edit dialog is opened and the value is read once more. If
            // it is still empty the flow goes on anyway, and WaybillSend then returns its
            // empty-merchant-code message instead of sending a request.
            if (string.IsNullOrEmpty(selectedJdMerchantCode))
            {
                this.EditMerchantCodePresenter.Start();
                selectedJdMerchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", selectedJDShopId + "-RRD-JDMerchantCode", "");
            }

            //先验证是否能京配（如果有不能京配的，弹出不能为京配的界面）
            CheckJD(_billOrderList, selectedJdMerchantCode, selectedJDShopId);
            //判断是否需要自动分配物流，如果需要自动分配，则给订单分物流
            trades = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(_billOrderList, isUnite, true, out strShipID);
            //如果是要要合并物流单的话，那么可能要拆分某个订单组
            Dictionary<string, IList<Bill_order>> tradesTemp = new Dictionary<string, IList<Bill_order>>();
            //如果是要要合并物流单的话，那么可能要拆分某个订单组
            Dictionary<string, IList<Bill_order>> tradesTemp2 = new Dictionary<string, IList<Bill_order>>();
            // Each group in trades stands for one waybill. CheckJD has already removed
            // undeliverable orders from the list that was grouped. Here each group gets its
            // number, its pickup messages and its parcel rows, and clone rows for extra parcels
            // are gathered in resultlist and kept in tradesTemp under the same key.
            foreach (string key in trades.Keys)
            {
                IList<Bill_order> resultlist = new List<Bill_order>();
                IList<Bill_order> orderlist = trades[key];
                // Every group asks for its own waybill unless one of its orders already holds a
                // number. Any group's error is kept in strErrorMessage for the print check below.
                string groupErrorMessage;
                // The local orderlist now points at what GetLogisticsJD returns: the group's own
                // list when a number already existed, a new list of the same orders when a number
                // was fetched, or an empty list on failure. trades[key] still holds the original
                // list in every case.
                orderlist = GetLogisticsJD(orderlist, DataConvert.ToInt(selectedJDShopId), selectedJdMerchantCode, out groupErrorMessage, isPrint);
                if (!string.IsNullOrEmpty(groupErrorMessage))
                {
                    strErrorMessage = groupErrorMessage;
                }
                // Numbers are saved and pickup messages sent only for a group that got a number
                // without an error.
                if ((orderlist.Count > 0) && string.IsNullOrEmpty(groupErrorMessage))
                {
                    //错误信息为空,刷新DataGrid
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orderlist);//修改订单中物流单号

                    foreach (var item in orderlist)
                    {
                        // WaybillSend reloads each order by Id, so it runs after
                        // UpdateOrderLogisticNo has written the numbers.
                        WaybillSend(item, selectedJdMerchantCode, DataConvert.ToInt(selectedJDShopId));//处理取件消息
                    }
                }
                else
                {
                    // A failed group stays in trades and still appears on the grid; only printing
                    // is blocked, through strErrorMessage.
                    _logisticsSinglePrintView.ShowMsg(groupErrorMessage);
                }

                //主要是处理1张订单打印多个快递单的逻辑
                foreach (var item in orderlist)
                {
                    // On failure orderlist is empty, so this loop does nothing for that group.
                    // Example: with PackageNum 3 and base number "A100", the order itself becomes
                    // "A100-1-3-" with JDPackgeNum "1/3", and two clones become "A100-2-3-"
                    // ("2/3") and "A100-3-3-" ("3/3").
                    if (item.PackageNum > 1)//说明这张订单分配的是多张快递单，造一个新的订单去显示
                    {
                        string logisticsId = item.Logisticsno;
                        // A number that already carries a suffix from an earlier run is cut back
                        // to the text before the first "-". This keeps the suffix from being
                        // doubled and leaves JdLogisticsNo holding the bare number.
                        if (logisticsId.Contains("-"))
                        {
                            logisticsId = logisticsId.Substring(0, logisticsId.IndexOf("-"));//修改订单上的物流公司编码为京东物流编码
                            item.JdLogisticsNo = logisticsId;
                        }
                        else
                        {
                            item.JdLogisticsNo = logisticsId;
                        }

                        // Parcel 1 is the order itself and parcels 2 to PackageNum are clones.
                        // Each clone is taken from item after its i = 1 update, and then its own
                        // number and label are overwritten.
                        for (int i = 1; i <= item.PackageNum; i++)
                        {
                            if (i > 1)
                            {
                                Bill_order newItem = item.Clone();
                                // Every parcel gets "-i-PackageNum-"; keep the suffix shape
                                // "base-index-count-" so the "-1-" check and the "-" split below
                                // can find the base waybill number again.
                                newItem.Logisticsno = logisticsId + "-" + i + "-" + item.PackageNum + "-";
                                //这个是最后一张快递单要打印的号码，显示在界面上专用的
                                newItem.JDPackgeNum = i + "/" + item.PackageNum.ToString();
                                // Clones get a shifted Id so their grid rows differ from the
                                // source order. For Id 50, the second parcel gets 50 + 2 + 2000 =
                                // 2052.
                                newItem.Id = newItem.Id + i + 2000;//用于显示数据
                                resultlist.Add(newItem);
                            }
                            else
                            {
                                item.Logisticsno = logisticsId + "-" + i + "-" + item.PackageNum + "-";
                                item.JDPackgeNum = i + "/" + item.PackageNum.ToString();
                            }
                        }
                    }
                    else//说明这些订单是1张订单1张快递单
                    {
                        // Any PackageNum of 1 or less, including 0, is set to 1 here.
                        item.PackageNum = 1;
                        //如果物流单号包含-1-那么说明已经拼接过了，不用再拼接
                        if (!item.Logisticsno.Contains("-1-"))
                        {
                            // A bare number "A100" becomes "A100-1-1-" with label "1/1", while
                            // JdLogisticsNo keeps "A100".
                            item.JdLogisticsNo = item.Logisticsno;
                            item.Logisticsno = item.Logisticsno + "-1-" + item.PackageNum + "-";
                            item.JDPackgeNum = "1/" + item.PackageNum.ToString();
                        }
                        else
                        {
                            // An already suffixed number, such as "A100-1-1-" from a previous
                            // print, keeps its text, and only JdLogisticsNo is recovered as
                            // "A100".
                            item.JdLogisticsNo = item.Logisticsno.Substring(0, item.Logisticsno.IndexOf("-"));
                        }
                    }
                }

                // resultlist only ever holds clones for parcels 2 and up, so groups without
                // multi-parcel orders add nothing to tradesTemp.
                if (resultlist != null && resultlist.Count > 0)
                {
                    tradesTemp.Add(key, resultlist);
                }
            }
            //将分出来的这个订单分到合适的位置的
            if (tradesTemp != null && tradesTemp.Count > 0)
            {
                // This is the starting index for original keys that the last pass does not find,
                // as written, among the rebuilt keys.
                long errorKeyTemp = 0;
                foreach (string key in trades.Keys)
                {
                    // Keys are read as numbers and rewritten as nine-digit zero-padded text, so a
                    // split group is found only when its key is already in that form. Example:
                    // groups "000000001" (one order of 3 parcels) and "000000002" become
                    // "000000001" (the original group), "000000002" and "000000003" (the two clone
                    // rows), and "000000004" (the former second group).
                    long keyTemp = DataConvert.ToLong(key);
                    //说明需要切分一个订单
                    if (tradesTemp.ContainsKey(string.Format("{0:d9}", keyTemp)))
                    {
                        // keyTemp moves up to the first nine-digit key not yet used in
                        // tradesTemp2. The same search repeats before every insert below.
                        while (true)
                        {
                            if (!tradesTemp2.ContainsKey(string.Format("{0:d9}", keyTemp)))
                            {
                                break;
                            }
                            keyTemp++;
                        }
                        //先添加主订单组，然后是拆分出来的订单组
                        tradesTemp2.Add(string.Format("{0:d9}", keyTemp), trades[key]);
                        // Each clone row becomes its own single-order group placed right after its
                        // parent group, so each parcel prints as a separate waybill.
                        foreach (var item in tradesTemp[key])
                        {
                            IList<Bill_order> splitOrders = new List<Bill_order>();
                            splitOrders.Add(item);
                            while (true)
                            {
                                if (!tradesTemp2.ContainsKey(string.Format("{0:d9}", keyTemp)))
                                {
                                    break;
                                }
                                keyTemp++;
                            }
                            tradesTemp2.Add(string.Format("{0:d9}", keyTemp), splitOrders);
                        }
                    }
                    else
                    {
                        // Groups without clones keep their order relative to the others, but their
                        // key may move up when earlier groups have already taken it.
                        while (true)
                        {
                            if (!tradesTemp2.ContainsKey(string.Format("{0:d9}", keyTemp)))
                            {
                                break;
                            }
                            keyTemp++;
                        }

                        tradesTemp2.Add(string.Format("{0:d9}", keyTemp), trades[key]);
                    }

                }
                // Any original key whose exact text is not among the new keys, for example a key
                // not written as nine digits, is added once more under the next free key, counting
                // up from "000000000".
                foreach (var key in trades.Keys)
                {
                    if (!tradesTemp2.ContainsKey(key))
                    {
                        while (true)
                        {
                            if (!tradesTemp2.ContainsKey(string.Format("{0:d9}", errorKeyTemp)))
                            {
                                break;
                            }
                            errorKeyTemp++;
                        }
                        tradesTemp2.Add(string.Format("{0:d9}", errorKeyTemp), trades[key]);
                    }
                }
                // The re-keyed dictionary replaces trades. This only happens when at least one
                // order had several parcels.
                trades.Clear();
                trades = tradesTemp2;
            }

            // trades1 mirrors trades key by key, with each order converted into a Bill_orders by
            // GetConvertOrder; the print service takes it alongside the Bill_order groups. Empty
            // groups are left out of trades1 but stay in trades.
            Dictionary<string, IList<Bill_orders>> trades1 = new Dictionary<string, IList<Bill_orders>>();
            foreach (string key in trades.Keys)
            {
                IList<Bill_orders> resultlist = new List<Bill_orders>();
                IList<Bill_order> orderlist = trades[key];
                foreach (Bill_order item in orderlist)
                {
                    Bill_orders temp = GetConvertOrder(item);
                    resultlist.Add(temp);
                }
                if (resultlist.Count > 0)
                {
                    trades1.Add(key, resultlist);
                }
            }
            //合单后刷新界面，刷新界面放到此处则为了合并订单
            if (isLogisticsAndDelivery)
            {
                // The grid is refreshed before the error check, so it shows the new numbers even
                // when printing is skipped.
                DeliveryAndLogisticsSinglePrintView.RefDataGrid(trades);
            }
            else
            {
                LogisticsSinglePrintView.RefDataGrid(trades);
            }
            // Printing only happens when every group fetched its waybill without error. The
            // grid above is refreshed either way.
            if (string.IsNullOrEmpty(strErrorMessage))
            {
                string strShowMessage = string.Empty;
                if (trades != null && trades.Count > 0)
                {
                    //最多能打印快递单+发货单+拣货单
                    if (!isPrint)
                    {
                        // When isPrint is false the flow goes to LogisticsPrintedView, and when it
                        // is true to LogisticsPrinted. Both calls get the two dictionaries and the
                        // shipping template and fill strShowMessage by reference, and SaveLog then
                        // records the names of the waybill and range-check APIs.
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(trades, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, trades1, ref strShowMessage);
                        string url = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(trades, url);
                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(trades, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, trades1, ref strShowMessage);
                        string url = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(trades, url);
                    }
                }
            }
        }


        #region 京东快递部分

        /// <summary>
        /// 京东打印时，系统自动处理取件消息
        /// </summary>
        private string WaybillSend(Bill_order order, string merchantCode, int jdId)
        {

            // The order is reloaded by Id, and this stored copy, not the passed object, supplies
            // every field of the request. The method returns empty text on success and an error
            // message otherwise.
            Bill_order billorder = _orderListService.GetOrder(order.Id);
            if (!string.IsNullOrEmpty(merchantCode))
            {
                BeltaRel.Request.Delivery.EtmsWaybillSendRequest request1 = new BeltaRel.Request.Delivery.EtmsWaybillSendRequest();

                // Sender name and phones come from the order's delivery address, or from the
                // shop's default one (see GetDeliveryAddress).
                Bill_deliveryAddress deliveryaddress = GetDeliveryAddress(billorder);

                // The waybill number is sent without its parcel suffix, so "A100-2-3-" is sent as
                // "A100".
                if (billorder.Logisticsno.Contains("-"))
                {
                    request1.DeliveryId = billorder.Logisticsno.Substring(0, billorder.Logisticsno.IndexOf('-'));
                }
                else
                {
                    request1.DeliveryId = billorder.Logisticsno;
                }
                request1.SalePlat = "0030001";//默认拼多多
                request1.CustomerCode = merchantCode; //商家编码

                if (deliveryaddress != null)
                {
                    request1.SenderName = deliveryaddress.Deliveryname; //快递人姓名
                    request1.SenderTel = deliveryaddress.Telephone;//电话
                    request1.SenderMobile = deliveryaddress.Mobile;//手机
                }

                if (billorder != null)
                {
                    request1.OrderId = billorder.Ordercode; //订单号
                    request1.SenderAddress = billorder.Deliveryaddress;//发货人地址

                    request1.ReceiveName = billorder.Buyername;//收货人姓名
                    // Spaces are removed from the district text and the street is appended, so "P
                    // C D" plus "Road 1" gives "PCDRoad 1".
                    request1.ReceiveAddress = billorder.Receiverdistrict.Replace(" ", "") + billorder.Receiverstreetaddress;//收货人地址
                    request1.PackageCount = billorder.Nums;//包裹数量
                    request1.ReceiveTel = billorder.Receiverphone;//手机
                    request1.ReceiveMobile = billorder.Receivermobile;//收货人电话

                    // Collection amounts, weight and volume are all sent as 0.
                    request1.CollectionValue = 0;//款项

                    request1.CollectionMoney = 0;//代收货款
                }
                request1.Weight = 0;//重量
                request1.Vloumn = 0;//体积

                // The call runs under the JD shop whose id was passed in.
                BeltaRel.Response.Delivery.EtmsWaybillSendResponse response1 = ToolServer.JD.Wuliu.EtmsWaybillSend(request1, jdId);
                if (response1 != null)
                {
                    var r = response1.ResultInfo;
                    if (r != null)
                    {
                        // Success is recognised only by the Chinese word for success appearing in
                        // the result message; any other message is returned as the error. When
                        // ResultInfo is missing, the response's ErrMsg is returned instead.
                        if (r.Message.Contains("成功"))
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return r.Message;
                        }
                    }
                    else
                    {
                        return response1.ErrMsg;
                    }
                }
                else
                {
                    return "京东取件请求无返回";
                }
            }

            //不能为空商家编码
            return "商家编码不能为空，请先设置好每个店铺对应的商家编码";
        }

        /// <summary>
        /// 获得发货人信息
        /// </summary>
        /// <param name="billOrder"></param>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            // This initial object is always replaced by one of the two branches below.
            var delivery = new Bill_deliveryAddress();
            var deliveryDict = new Dictionary<int, Bill_deliveryAddress>();
            // All delivery addresses are loaded and indexed by Id on every call. Dictionary.Add
            // throws if two addresses share an Id.
            var deliverinfoList = _manageDeleveryService.GetBillDeliveryAddressesList();
            foreach (Bill_deliveryAddress bill_DeliveryAddress in deliverinfoList)
            {
                deliveryDict.Add(bill_DeliveryAddress.Id, bill_DeliveryAddress);
            }
            // An order with a positive Deliveryaddressid must find that id in the list, because
            // the dictionary indexer throws KeyNotFoundException for a missing key. Otherwise the
            // shop's own delivery info is used.
            if (billOrder.Deliveryaddressid > 0)
            {
                delivery = deliveryDict[billOrder.Deliveryaddressid];
            }
            else
            {
                delivery = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
            }
            return delivery;
        }

        /// <summary>
        /// 获取京东快递单号
        /// </summary>
        /// <param name="orderList">传生成的订单集</param>
        /// <param name="merchantCode">商家编码</param>
        /// <param name="errorMessage">为空成功，否则失败</param>
        /// <param name="isPrint">true打印，false：合单</param>
        public IList<Bill_order> GetLogisticsJD(IList<Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint)
        {
            // This list stays empty when fetching a number fails, so callers see a count of 0
            // together with errorMessage.
            IList<Bill_order> jdOrderList = new List<Bill_order>();
            //是否已经生成快递单了，如果生成了，那么就不要再生成了
            bool isAlreadExist = false;
            errorMessage = string.Empty;
            // Each order gets its shop name and a province-plus-city destination from
            // GetOrderParas. For example, province "P" and city "C" give "PC" in both destination
            // fields.
            foreach (var item in orderList)
            {
                jalrero.ZZPTOrderPrint.DbEntity.ViewEntity.OrderParasViewEntity parasView = GetOrderParas(item, shopID, item.Ordercode, false);
                Bill_deliveryAddress billDeliveryAddress = parasView.DeliveryAddress;
                string sourceProvince = string.Empty, sourceCity = string.Empty, sourceArea = string.Empty, souceAddress = string.Empty, sourceName = string.Empty;
                if (billDeliveryAddress != null)
                {
                    if (!string.IsNullOrEmpty(billDeliveryAddress.Province))
                    {
                        sourceProvince = billDeliveryAddress.Province.Trim();
                    }

                    if (!string.IsNullOrEmpty(billDeliveryAddress.City))
                    {
                        sourceCity = billDeliveryAddress.City.Trim();
                    }

                    if (!string.IsNullOrEmpty(billDeliveryAddress.District))
                    {
                        sourceArea = billDeliveryAddress.District.Trim();
                    }

                    if (!string.IsNullOrEmpty(billDeliveryAddress.Streetaddress))
                    {
                        souceAddress = billDeliveryAddress.Streetaddress.Trim().Replace("\\", "");
                    }
                    // Contact is read only when present, like the other address fields.
                    sourceName = string.IsNullOrEmpty(billDeliveryAddress.Contact) ? string.Empty : billDeliveryAddress.Contact.Replace("\\", "");
                }
                item.SellShopName = parasView.SellShopName;
                item.HTKYDestAddress = parasView.Province + parasView.City;
                item.STODesteAddress = parasView.Province + parasView.City;
            }
            //如果订单组中已经有生成的快递单号，则认为整组都应该用这张快递单
            Bill_order JDBillOrder = (orderList as List<Bill_order>).Find(p => p.Logisticsno != null && p.Logisticsno != "");
            // The first order with a non-empty number decides for the whole group: orders with a
            // blank number copy it, and no JD request is made.
            if (JDBillOrder != null)
            {
                foreach (var item in orderList)
                {
                    if (string.IsNullOrEmpty(item.Logisticsno))
                    {
                        item.Logisticsno = JDBillOrder.Logisticsno;
                    }
                }
                isAlreadExist = true;
                // In this case the same list object that was passed in is returned.
                jdOrderList = orderList;
            }
            else
            {
                if (!isAlreadExist)
                {
                    //创建快递单号
                    BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest request4 = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                    // Only one number is requested per group, whatever the group size.
                    request4.PreNum = "1";
                    request4.CustomerCode = merchantCode;

                    errorMessage = string.Empty;
                    BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse response4 = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request4, shopID);
                    if (response4 != null && response4.ResultInfo != null)
                    {
                        var idList = response4.ResultInfo.DeliveryIdList;
                        if (idList != null && idList.Count > 0)
                        {
                            // Every order in the group gets the same first returned number, and
                            // the JD shop id is stored in CN_ShopID.
                            foreach (Bill_order item in orderList)
                            {
                                item.IsPackage = 0;
                                item.CN_ShopID = shopID;
                                //目前我们只取第一张快递单
                                item.Logisticsno = idList[0];

                                // Islogisticsprinted is set only when printing; in the other mode
                                // the flag is left as it was.
                                if (isPrint)
                                {
                                    item.Islogisticsprinted = 1;
                                }

                                jdOrderList.Add(item);
                            }
                        }
                        else
                        {
                            // Both failure branches set the same message for the user and write
                            // the API's ErrMsg to the log.
                            errorMessage = "获取电子面单号失败";
                            Log.WriteLog("获取电子面单号错误:" + response4.ErrMsg);
                        }
                    }
                    else
                    {
                        errorMessage = "获取电子面单号失败";
                        Log.WriteLog("获取电子面单号错误:" + (response4 != null ? response4.ErrMsg : string.Empty));
                    }
                }
            }

            // errorMessage is empty whenever a number was reused or fetched.
            return jdOrderList;
        }

        #endregion

        /// <summary>
        /// 获取运单的收派件物流公司名称、目的地和原寄地
        /// </summary>
        /// <param name="ordercodes">订单集合</param>
        /// <param name="isFenxiao">是否是分销的订单</param>
        public OrderParasViewEntity GetOrderParas(Bill_order order, int shopID, string ordercodes, bool isFenxiao)
        {
            // This method builds the receiver region, phones, a short item name, an order-code
            // list, the carrier code and shop data for one order. Each field stays empty when its
            // source is missing.
            string receiverCity = string.Empty;
            string receiverProvince = string.Empty;
            string receiverArea = string.Empty;
            string sourceFrom = string.Empty;
            string consigneePhone = string.Empty;
            string sendPhone = string.Empty;
            string strCodes = string.Empty;
            string itemName = string.Empty;
            string sellShopName = string.Empty;//店铺名称
            Sys_shop shopInfo = null;
            Sys_sysDistrict reciverDist = null;
            Bill_deliveryAddress deliveryAddress = null;
            Sys_sysDistrict parent = null;
            if (order != null)
            {
                shopInfo = ToolServer.ShopData.GetShopById(order.Shopid);

                reciverDist = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);

                deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);


                //设置收货人手机号码，若收货人手机号为空，则用收件人电话
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    // Receivermobile wins. Only when it is empty is Receiverphone used, trimmed
                    // and cut to its first 19 characters.
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        if (order.Receiverphone.Trim().Length > 19)
                        {
                            consigneePhone = order.Receiverphone.Trim().Substring(0, 19);//截取19位字符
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

                // The item name is the product text before the first comma, at most 30 characters,
                // so "Cup,Plate" gives "Cup".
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



            //发货人信息
            if (shopInfo != null)
                sellShopName = shopInfo.Name;
            if (reciverDist != null)
            {
                // The parent district decides the level. If the parent has Parentid 0 the order's
                // district is a city; otherwise it is an area under a city.
                parent = ToolServer.BaseData.GetDistrictById(reciverDist.Parentid);

                if (parent != null)
                {
                    // In this case the district text is the city and its Parent text is the
                    // province.
                    if (parent.Parentid == 0)//中国
                    {
                        receiverCity = reciverDist.District;//市
                        receiverProvince = reciverDist.Parent;//省
                    }
                    else
                    {
                        // In this case the district text is the area, its Parent text is the city,
                        // and the grandparent's Parent text is the province.
                        receiverCity = reciverDist.Parent;
                        receiverArea = reciverDist.District;
                        receiverProvince = parent.Parent;
                    }
                }

            }
            else if (order != null)
            {
                // Without a district record, the space-separated district text is used instead. "P
                // C D" gives province, city and area; two parts give province and city; any other
                // count leaves all three empty.
                string[] address = order.Receiverdistrict.Split(' ');
                if (address.Length == 3)//说明是三级地址
                {
                    receiverProvince = address[0];
                    receiverCity = address[1];
                    receiverArea = address[2];
                }
                else if (address.Length == 2)
                {
                    receiverProvince = address[0];
                    receiverCity = address[1];
                }
            }

            //发货人信息
            sourceFrom = "JD";//目前京东是这个
            // The sender phone follows the same rule as the receiver's: mobile first, otherwise
            // the telephone cut to 19 characters.
            if (deliveryAddress != null)
            {
                if (string.IsNullOrEmpty(deliveryAddress.Mobile))
                {
                    if (!string.IsNullOrEmpty(deliveryAddress.Telephone))
                    {
                        if (deliveryAddress.Telephone.Trim().Length > 19)
                        {
                            sendPhone = deliveryAddress.Telephone.Trim().Substring(0, 19);//截取19位字符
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

            //订单代码组合成符合要求的格式
            if (!string.IsNullOrEmpty(ordercodes))
            {
                // Comma-separated codes become a quoted list: "a,b" gives ["a","b"], and a single
                // code "a" gives ["a"].
                string[] arr = ordercodes.Split(',');
                strCodes = "[";
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i == arr.Length - 1)
                    {
                        strCodes += ("\"" + arr[i] + "\"");
                    }
                    else
                    {
                        strCodes += ("\"" + arr[i] + "\",");
                    }
                }
                strCodes += "]";
            }
            // CpCode is the carrier code found for the order's logistics company id. User_id is
            // always empty.
            string LogisticsCompany = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            string userid = string.Empty;


            return new OrderParasViewEntity()
            {
                City = receiverCity,
                Province = receiverProvince,
                Area = receiverArea,
                SourceFrom = sourceFrom,
                ConsigneePhone = consigneePhone,
                SendPhone = sendPhone,
                Codes = strCodes,

                ItemName = itemName,
                CpCode = LogisticsCompany,
                User_id = userid,
                SellShopName = sellShopName,
                DeliveryAddress = deliveryAddress
            };
        }

        /// <summary>
        /// 京东配送范围查询
        /// </summary>
        private void CheckJD(IList<Bill_order> orderlist, string customercode, string selectedJdShopId)
        {
            // Orders that fail the check are collected here together with the reason to show.
            Dictionary<Bill_order, string> failOrders = new Dictionary<Bill_order, string>();//适配失败的订单

            // Fixed sale platform and goods type values are sent along with the merchant code and
            // the send time read from ToolServer.Taobao.TaobaoTime.
            BeltaRel.request.delivery.EtmsRangeCheckRequest request = new BeltaRel.request.delivery.EtmsRangeCheckRequest();
            // The same request object is reused for every order; its province and city ids are
            // cleared before each order is checked.
            request.SalePlat = "0010001";
            request.GoodsType = "1";//京东快递
            request.CustomerCode = customercode;
            request.SendTime = ToolServer.Taobao.TaobaoTime;
            // The params overload below does the work. It reads its arguments by position, so they
            // must stay in the order request, orders, failures, shop id.
            ExcuteUseProgessBar.Excute("京东快递匹配", CheckJD, request, orderlist, failOrders, selectedJdShopId);
            //可能有订单不能配送的，则把整个的组也给去掉
            foreach (var item in failOrders)
            {
                // Failed orders are removed from the caller's own list, so later grouping and
                // printing never see them.
                orderlist.Remove(item.Key);
            }

            // The view listing failed orders and their reasons is shown only when there is at
            // least one.
            if (failOrders != null && failOrders.Count > 0)
            {
                JdProvinceNoDeleveryView.initView(failOrders);
            }
        }

        /// <summary>
        /// 不能配送的返回到failOrders，能配送的订单应该处理为京东的物流
        /// </summary>
        /// <param name="parms">请求、订单集、失败订单、京东店铺Id</param>
        private object CheckJD(params object[] parms)
        {
            // Each cast with "as" gives null if the argument in that slot has a different type.
            var orderlist = parms[1] as IList<Bill_order>;
            var request = parms[0] as BeltaRel.request.delivery.EtmsRangeCheckRequest;
            var failOrders = parms[2] as Dictionary<Bill_order, string>;
            var selectedJdShopId = parms[3] as string;

            foreach (var item in orderlist)
            {
                string senderProvice = string.Empty;
                string senderCity = string.Empty;
                request.SenderProvinceId = null;
                request.SenderCityId = null;
                Bill_deliveryAddress deliveryaddress = _manageDeleveryService.GetBillDeliveryAddress(item.Deliveryaddressid);
                if (deliveryaddress != null)
                {
                    senderProvice = string.IsNullOrEmpty(deliveryaddress.Province) ? string.Empty : deliveryaddress.Province.Trim();
                    senderCity = string.IsNullOrEmpty(deliveryaddress.City) ? string.Empty : deliveryaddress.City.Trim();
                }
                // The JD province list is requested again for every order.
                var provinceData = GetProvinceData();//获取省数据
                if (provinceData != null && provinceData.Length > 0)
                {
                    foreach (var province in provinceData)//循环省数据
                    {
                        // A province matches when its name is contained in the sender's province
                        // text, so a longer form such as "X Province" still matches "X". The first
                        // match wins.
                        if (senderProvice.Contains(province.Name))//如果发货人的，省份包含当前省份
                        {
                            request.SenderProvinceId = province.Id.ToString();//当前省份Id
                            break;
                        }
                    }
                }

                //获取市数据
                var cityData = GetCityData(DataConvert.ToLong(request.SenderProvinceId));
                if (cityData != null && cityData.Length > 0)
                {
                    foreach (var city in cityData)//循环市数据
                    {
                        // Cities need an exact name match within the matched province's city list.
                        if (city.Name == senderCity)//市所在省份，等于当前省市
                        {
                            request.SenderCityId = city.Id.ToString();
                            break;
                        }
                    }
                }


                // Each check is identified by the order code and the receiver address, which is
                // the district text without spaces followed by the street.
                request.OrderId = item.Ordercode;//客户端订单ID
                request.ReceiveAddress = item.Receiverdistrict.Replace(" ", "") + item.Receiverstreetaddress;//收货地址


                //请求京配订单验证
                var response4 = ToolServer.JD.Wuliu.EtmsRangeCheck(request, DataConvert.ToInt(selectedJdShopId));
                if (response4 != null)
                {
                    if (response4.ResultInfo != null)
                    {
                        // Rcode "200" means JD cannot deliver, and "150" means manual pre-sorting
                        // is still running. Both put the order in failOrders, and "150" gets a
                        // fixed wait-and-retry message.
                        if (response4.ResultInfo.Rcode == "200" || response4.ResultInfo.Rcode == "150")//200不能京配订单，150为请求不过，重复请求可能适配出来
                        {
                            string rmessage = response4.ResultInfo.Rmessage;
                            if (response4.ResultInfo.Rcode == "150")
                            {
                                rmessage = "人工预分拣中（建议隔一段时间再次打印此订单（建议15分钟），注意不可换单号调用，直到获取到最终结果可以京配为止）";
                            }
                            failOrders.Add(item, rmessage);
                        }
                        else //其他表示京配成功，返回物流站点等信息
                        {
                            // Any other code counts as deliverable and copies the sort centres,
                            // site, road, and cross and trolley codes onto the order. The codes
                            // are joined with "-", so "12" and "3" give "12-3".
                            item.StartStation = response4.ResultInfo.SourcetSortCenterName;//始发分拣中心名称
                            item.EndStation = response4.ResultInfo.TargetSortCenterName;//目的地分拣中心名称
                            item.ShortAddress = response4.ResultInfo.SiteName;//站点简称
                            item.Road = response4.ResultInfo.Road;//道

                            item.originalCrossCodeAndTabletrolleyCode = response4.ResultInfo.OriginalCrossCode + "-" + response4.ResultInfo.OriginalTabletrolleyCode;//始发分拣码
                            item.destinationCrossCodeAndTabletrolleyCode = response4.ResultInfo.DestinationCrossCode + "-" + response4.ResultInfo.DestinationTabletrolleyCode;//目的地分拣码
                        }
                    }
                    else//京配请求失败了，给用户提示
                    {
                        // A missing result is only logged; the order is not added to failOrders
                        // and stays in the list.
                        Log.WriteLog("订单：" + item.Ordercode + "京配请求失败!");
                    }
                }
                else
                {
                    Log.WriteLog("订单：" + item.Ordercode + "京配请求失败!");
                }
            }
            // The return value is always true; results travel through failOrders and the order
            // objects.
            return true;
        }

        /// <summary>
        /// 获取京东省份列表
        /// </summary>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetProvinceData()
        {
            // Returns null when the service gives no response.
            BeltaRel.Response.Address.AreaListBeanVO[] arrCity = null;

            BeltaRel.Request.Address.AreaProvinceGetRequest request = new BeltaRel.Request.Address.AreaProvinceGetRequest();
            BeltaRel.Response.Address.AreaProvinceGetResponse response = ToolServer.JD.Wuliu.AreaProvinceGet(request);
            if (response != null)
            {
                arrCity = response.ProvinceAreas;
            }
            return arrCity;
        }

        /// <summary>
        /// 获取京东城市列表
        /// </summary>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetCityData(long parentID)
        {
            // parentID is a JD province id. Returns null when the service gives no response.
            BeltaRel.Response.Address.AreaListBeanVO[] arrCity = null;

            BeltaRel.Request.Address.AreaCityGetRequest request = new BeltaRel.Request.Address.AreaCityGetRequest();
            request.ParentId = parentID;
            BeltaRel.Response.Address.AreaCityGetResponse response = ToolServer.JD.Wuliu.AreaCityGet(request);
            if (response != null)
            {
                arrCity = response.CityAreas;
            }

            return arrCity;
        }
        #region 写日志操作

        /// <summary>
        /// Writes one system log entry per shop, covering every order in all groups.
        /// </summary>
        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            // Orders are regrouped by Shopid across all trade groups.
            Dictionary<int, IList<Bill_order>> trades1 = new Dictionary<int, IList<Bill_order>>();

            foreach (string key in trades.Keys)
            {
                if (trades[key] != null && trades[key].Count > 0)
                {
                    foreach (Bill_order order in trades[key])
                    {
                        if (trades1.ContainsKey(order.Shopid))
                        {
                            trades1[order.Shopid].Add(order);
                        }
                        else
                        {
                            trades1.Add(order.Shopid, new List<Bill_order>() { order });
                        }
                    }
                }
            }
            foreach (int key in trades1.Keys)
            {
                if (trades1[key] != null && trades1[key].Count > 0)
                {
                    Sys_sysLog billSysLog = new Sys_sysLog();
                    // Shop data is read from the first order of the shop group, since every order
                    // in that group shares the same Shopid.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(trades1[key][0].Shopid);
                    billSysLog.Userid = shop.Username;
                    billSysLog.Url = url;
                    // The time is local, formatted as "yyyy-MM-dd HH:mm:ss".
                    billSysLog.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string tradeids = string.Empty;
                    foreach (Bill_order order in trades1[key])
                    {
                        // Codes are joined with commas and the trailing comma is trimmed, so
                        // orders "A" and "B" give "A,B".
                        tradeids += order.Ordercode + ",";

                    }
                    billSysLog.Tradeids = tradeids.Trim(',');
                    billSysLog.Method = "order";
                    billSysLog.TouchFiles = "";
                    billSysLog.ShopId = shop.Id;
                    // Method "order" and Ati "jd" mark the entry as a JD order call, and url names
                    // the APIs used.
                    billSysLog.Ati = "jd";
                    ToolServer.ShopData.AddNewLog(billSysLog);
                }
            }

        }

        #endregion

        #region 添加京东店铺

        /// <summary>
        /// 添加京东店铺
        /// </summary>
        public void ShowJDShop()
        {
            // Starts adding a shop of the JD module through ToolServer.ShopData.
            var result = ToolServer.ShopData.AddNewShopBySys(new int[] { (int)ShopModule.JD });
        }
        #endregion
    }
}
