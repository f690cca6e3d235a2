/*
 * Prints JD Alpha electronic waybills for a batch of orders, and reissues or unbinds those
 * waybills, as part of the order-print presenter. PrintAlphaDzmd runs the main path. It saves and
 * decrypts the orders, can filter them by a province reachability check, and groups them by
 * logistics company. It then fetches waybill numbers through WjWaybillCodeGetPresenter, copies the
 * results back onto the orders, removes orders the carrier cannot route, and hands the remaining
 * groups to the single or batch print views. WaybillSend reports a shipment to the JD ETMS
 * interface and uses GetDeliveryAddress to find the sender. AlphaNewWaybillCodeGet and
 * JdAlphaWaybillUnbind both reduce their input to one order per waybill number before calling the
 * interface, so a shared waybill is handled only once.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.Common;
using jalrero.DbEntity;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.IView;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using ConsolePrint;
using jalrero.Tool;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DzmdInfo.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.SmsTmp.DbEntity;
using FQSDK.Domain.RW;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DevExpress.XtraEditors;
using jalrero.KSOrderPrint.Common;
using Newtonsoft.Json;
using RenrafenCommonUtil;
using Top.Api.Domain;
using Top.Api.Util;
using Top.Api.Request;
using Top.Api.Response;
using TopSdk;
using YunDaSDK;
namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    /// 订单打印
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// Delegate for a native entry point that takes the URL as a character array and returns an
        /// int status code.
        /// </summary>
        public delegate int InitPrinterManager(char[] url);

        /// <summary>
        /// Delegate for the matching native shutdown call, which takes no arguments and returns an
        /// int status code.
        /// </summary>
        public delegate int ClosePrinterManager();

        /// <summary>
        /// StdCall marks the calling convention used when this delegate is marshalled to a function
        /// pointer for native code. The native side passes the text as a raw pointer that must be
        /// marshalled by the receiver.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);

        #region 京东华东仓发货需要让客户填写配送时效

        /// <summary>
        /// 京东物流发货更新状态信息，配备ETMS接口
        /// </summary>
        /// <param name="order"></param>
        /// <param name="merchantCode"></param>
        /// <param name="jdId"></param>
        /// <returns></returns>
        private string WaybillSend(Bill_order order, string merchantCode, int jdId, string promieseType)
        {
            // PackageNum is read from the passed-in order, while every other request field comes
            // from the order reloaded from the service below.
            int paCount = order.PackageNum; //子母件数量
            // Built up as a comma-separated list of product names further down.
            string itemName = string.Empty;

            //订单明细
            OrderAndProductDetailEntity orderEntity = _orderListService.GetOrderDetailInfoByOrderId(order.Id);
            // All order fields put into the request come from this freshly loaded copy, not from
            // the order argument.
            Bill_order billorder = orderEntity.billOrder;

            // Used only to build the goods description; a null or empty list leaves the goods text
            // empty.
            IList<Bill_orderProduct> billOrderProductList = orderEntity.billOrderProductList;

            // The whole request is built only when a merchant code is set. Otherwise the method
            // falls through to the final message asking for a merchant code per shop.
            if (!string.IsNullOrEmpty(merchantCode))
            {
                // Returns an empty string when JD reports success, and a readable error text in
                // every other case.
                var request = new BeltaRel.Request.Delivery.EtmsWaybillSendRequest();

                //获取订单发货地
                Bill_deliveryAddress deliveryAddress = GetDeliveryAddress(billorder);

                //发件物流商：B网运单号
                if (billorder.Logisticsno.Contains("-"))
                {
                    // For a waybill number with suffixes, only the part before the first hyphen is
                    // sent, e.g. "W100-1-3" becomes "W100".
                    request.DeliveryId = billorder.Logisticsno.Substring(0, billorder.Logisticsno.IndexOf('-'));
                }
                else
                {
                    // A waybill number without a hyphen is sent unchanged.
                    request.DeliveryId = billorder.Logisticsno;
                }
                //订单订购渠道编号（目前固定0030001）
                request.SalePlat = "0030001";

                // The merchant code identifies the customer account on the JD side.
                request.CustomerCode = merchantCode;

                // If no sender address is found, the sender name and phone fields stay unset and
                // the request is still sent.
                if (deliveryAddress != null)
                {
                    request.SenderName = deliveryAddress.Deliveryname;
                    request.SenderTel = deliveryAddress.Telephone;
                    // Mobile and telephone are copied separately, because the request carries both
                    // fields.
                    request.SenderMobile = deliveryAddress.Mobile;
                }

                // The receiver address is the district text with spaces removed, followed by the
                // street address.
                if (billorder != null)
                {
                    //订单号
                    request.OrderId = billorder.Ordercode;

                    //请求发货，该发货地址必须是京东物流系统有效物流承运服务范围
                    request.SenderAddress = billorder.Deliveryaddress;

                    //收件人姓名
                    request.ReceiveName = billorder.Receivername;

                    //收件人地址
                    request.ReceiveAddress = billorder.Receiverdistrict.Replace(" ", "") + billorder.Receiverstreetaddress;

                    // The count is never below 1. A PackageNum of 3 sends 3, while 0 or 1 sends 1.
                    int packageCount = 0;
                    if (paCount > 1)
                    {
                        packageCount = paCount;
                    }
                    else
                    {
                        packageCount = 1;
                    }
                    // Collection value and insured amount are always sent as 0, so this call never
                    // requests cash on delivery.
                    request.PackageCount = packageCount;

                    //收件人电话
                    request.ReceiveTel = billorder.Receiverphone;
                    //收件人手机
                    request.ReceiveMobile = billorder.Receivermobile;

                    //COD金额
                    request.CollectionValue = 0;

                    //保价金额，单位：元(默认填“0”)
                    request.CollectionMoney = 0;

                    //订单货物总数
                    request.GoodsCount = billorder.Nums;
                }

                #region 配送商品及数量

                // Product names are joined with commas. For products "A" and "B" the loop yields
                // "A,B,", and the trim below turns it into "A,B".
                if (billOrderProductList != null && billOrderProductList.Count > 0)
                {
                    foreach (var product in billOrderProductList)
                    {
                        itemName += product.Productname + ",";
                    }
                }

                // Trim(',') removes the trailing comma left by the loop, and also any leading
                // comma.
                if (!string.IsNullOrEmpty(itemName))
                {
                    // Trimming is skipped when no product name was collected, so the goods text
                    // stays empty.
                    itemName = itemName.Trim(',');
                }

                //配送商品
                request.Goods = itemName;

                #endregion

                #region 配送重量及体积

                //重量
                request.Weight = 0;
                //体积
                request.Vloumn = 0;

                #endregion

                #region 配送时效 

                // The delivery promise type arrives as a string and is converted to an int with
                // DataConvert.ToInt before it goes into the request.
                request.PromiseTimeType = Renrafen.CommonUtil.DataConvert.ToInt(promieseType);

                #endregion
                // jdId selects which JD account the ETMS call is made under.
                var response = ToolServer.JD.Wuliu.EtmsWaybillSend(request, jdId);
                #region 京东系统暂时还不对接收到的数据进行业务处理
                // Each missing level of the response has its own return value: no response gives a
                // fixed message, no result info gives ErrMsg, and result info gives its message.
                if (response != null)
                {
                    // Success is recognised only by the word for "success" appearing in the
                    // returned message text; no status code is checked.
                    BeltaRel.Domain.Delivery.OrderInfoJosService.SendResultInfoDTO resultinfo = response.ResultInfo;
                    if (resultinfo != null)
                    {
                        //京东返回成功字样
                        if (resultinfo.Message.Contains("成功"))
                        {
                            // An empty string is the success signal that callers test for.
                            return string.Empty;
                        }
                        // Any other message from JD is passed back as the error text.
                        return resultinfo.Message;
                    }
                    // Reached when JD answered but sent no result info.
                    return response.ErrMsg;
                }
                // Reached when the call returned no response object at all.
                return "发货接口无返回结果";
                #endregion
            }
            // Reached only when merchantCode is null or empty.
            return "商家编码不能为空，请先设置好每个店铺对应的商家编码";
        }

        /// <summary>
        /// 根据订单，匹配是否有店铺或有仓库获取配送方式
        /// </summary>
        /// <param name="billOrder">要打印的订单</param>
        /// <returns>符合条件的订单对应的配送方式</returns>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            // An order with a positive Deliveryaddressid uses that configured address. Otherwise
            // the address is looked up by the order's shop.
            var deliveryAddress = new Bill_deliveryAddress();
            var dictionary = new Dictionary<int, Bill_deliveryAddress>();
            // The full address list is loaded on every call and indexed by Id.
            IList<Bill_deliveryAddress> deliveryAddressesList = _manageDeleveryService.GetBillDeliveryAddressesList();
            foreach (var items in deliveryAddressesList)
            {
                // Dictionary.Add throws ArgumentException if two addresses share an Id.
                dictionary.Add(items.Id, items);
            }
            // A Deliveryaddressid of 0 or below means the order has no chosen address.
            if (billOrder.Deliveryaddressid > 0)
            {
                // The indexer throws KeyNotFoundException when the id is not in the loaded list.
                deliveryAddress = dictionary[billOrder.Deliveryaddressid];
            }
            else
            {
                // The shop lookup may return whatever the service yields for a shop with no
                // address; WaybillSend checks for null before using it.
                deliveryAddress = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
            }

            // The new instance created at the top is always replaced by one of the two branches.
            return deliveryAddress;
        }

        #endregion

        /// <summary>
        /// 打印(京东极速和常温)
        /// </summary>
        /// <param name="billOrderList">打印的订单列表</param>
        /// <param name="isUnite">是否根据省市合并</param>
        /// <param name="isCaiNiaoPrint">是否菜鸟物流打印 false为京东物流打印</param>
        /// <param name="isView">是否展示打印</param>
        /// <param name="isSingle">是否单个打印</param>
        /// <param name="isLogisticsAndDelivery">是否是物流和快递单大头笔单个打印</param>
        public void PrintAlphaDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isCaiNiaoPrint, bool isView, bool isSingle, bool isLogisticsAndDelivery, int sysId)
        {
            // Both calls return replacement lists, so the saved and then decrypted orders are used
            // by every later step.
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, true);
            billOrderList = _encryptAndDecryptDataService.GetOrderListDecryptData(billOrderList);

            //验证发货省市和收货省市是否联通

            #region 智能识别问题省市

            if (!Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "NotCheckProvince", "CheckProvince", "false")))
            {
                // The reachability check runs unless the NotCheckProvince setting is true; it
                // defaults to "false", so the check runs by default. The result is an object array
                // that is unpacked by position below.
                object[] obj = LogisticsAddressReachablePresenter.SmartCheckProvinceWithBill(GetConvertOrder(billOrderList),
                    this.ShipTmpAndLogisticNoPresenter.ShipTemplate);
                // Positions 0 to 2 are dictionaries keyed by the converted order, 3 is the
                // original order list, and 4 is the count of failing orders.
                var RightList = obj[0] as Dictionary<Bill_orders, string>;//正确的订单列表
                var dicInfolist = obj[1] as Dictionary<Bill_orders, LogisticsPartner>;//正确的快递公司匹配记录
                var dicIsPackage = obj[2] as Dictionary<Bill_orders, bool>;//匹配到多件包邮
                var oldorderList = obj[3] as IList<Bill_order>;
                int wrongCount = DataConvert.ToInt(obj[4]);
                // The ConvertDic calls reshape these results into the dictionaries that the
                // province view displays.
                var DicListReason = ConvertDic(RightList);
                var dicinfo = ConvertDic(DicListReason, dicInfolist);
                var dicListDoubleIsPackage = ConvertDic(DicListReason, dicIsPackage);
                // The dialog is shown only when at least one order failed. With no failures every
                // order continues unchanged.
                if (wrongCount > 0)
                {
                    ProvincesOrderListView.showView(dicListDoubleIsPackage, dicinfo, DicListReason, true);//智能显示哪些店铺不支持配送匹配的快递
                    // The dialog's choice decides the next step: PRINTALL keeps every order,
                    // PRINTRIGHT removes orders, and any other answer stops printing.
                    string reValue = ProvincesOrderListView.ReturnValue;
                    if (reValue == "PRINTALL")
                    {
                        //do nothing 对订单的操作是一样的
                    }
                    else if (reValue == "PRINTRIGHT")
                    {
                        // Each order whose Id matches a key in the dialog's returned dictionary is
                        // removed from the batch.
                        foreach (var pair in ProvincesOrderListView.ReturnDic)
                        {
                            foreach (Bill_order order in billOrderList)
                            {
                                if (order.Id == pair.Key.Id)
                                {
                                    // Removing from the list while it is being enumerated would
                                    // invalidate the enumerator, so the inner loop breaks right
                                    // after the removal.
                                    billOrderList.Remove(order);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                // If every order was removed, a message is shown and nothing is printed.
                if (billOrderList == null || billOrderList.Count == 0)
                {
                    XtraMessageBox.Show("没有符合规则的订单，请重新选择快递单或修改快递模板的到达地！");
                    billOrderList = oldorderList;
                    return;
                }
            }

            #endregion

            #region 自动匹配选择物流公司,以物流配送方式的模板类型按物流公司打印

            // Keys are logistics company names and values are their orders. The groups are built
            // from each order's delivery method, and isUnite is passed in so groups can be merged
            // by province and city.
            var autoLogisinfo = new Dictionary<string, IList<Bill_order>>();
            string errmsg = string.Empty;

            //1.根据配送方式中的物流公司拆分出所有的物流公司的订单，key=物流公司，value物流公司对应的订单列表
            autoLogisinfo = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out errmsg);

            //如果需要预览，只取第一个物流公司的订单
            if (isView)
            {
                // A preview uses only the first company group in the dictionary's enumeration
                // order; all other groups are dropped.
                var newInfo = new Dictionary<string, IList<Bill_order>>();
                foreach (string s in autoLogisinfo.Keys)
                {
                    newInfo.Add(s, autoLogisinfo[s]);
                    break;
                }
                autoLogisinfo = newInfo;
            }
            // Builds a parallel dictionary of converted Bill_orders per company, with the CaiNiao
            // flag set on each order first. Companies with no orders get no entry.
            var Billorders = new Dictionary<string, IList<Bill_orders>>();
            foreach (var key in autoLogisinfo.Keys)
            {
                var order = new List<Bill_orders>();
                foreach (var value in autoLogisinfo[key])
                {
                    value.IsCaiNiaoPrint = isCaiNiaoPrint;
                    Bill_orders bill_Orders = GetConvertOrder(value);
                    order.Add(bill_Orders);
                }
                if (order.Count > 0)
                    Billorders.Add(key, order);
            }

            //2. 获取大头笔和运单
            WjWaybillCodeGetPresenter.JdAlphaPrint(Billorders, isCaiNiaoPrint, false, null);

            #region 获取时间判断逻辑
            //处理快递单打印时间记录字符串
            var printTimes = ToolServer.ConfigData.GetUserConfig("AppConfig", "JdAlphaPrintTime", "JdAlphaPrintTime", "");
            // The setting holds a comma-separated history of print timestamps in "yyyy-MM-dd
            // HH:mm:ss" form.
            var printTime = printTimes.Split(',');

            // Once more than five entries exist, the oldest is dropped and the new time is
            // appended. With t1 to t6 stored, the result is t2 to t6 plus now, so the history
            // stays at six entries.
            if (printTime.Length > 5 || printTime.Length + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Length >= 200)//保证长度
            {
                // The flag skips only the first split entry, which is the oldest timestamp.
                bool ischeck = true;
                printTimes = "";
                foreach (var time in printTime)
                {
                    if (ischeck)
                    {
                        ischeck = false;
                        continue;
                    }
                    printTimes += time + ",";
                }
                printTimes += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // While the history is short, the new time is appended after a comma.
                printTimes += "," + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            printTimes = printTimes.Trim();
            // As a further length guard, anything from the first comma onward is kept and leading
            // commas are trimmed, which drops the first entry.
            if (printTimes.Length >= 200)
            {
                printTimes = printTimes.Substring(printTimes.IndexOf(',')).Trim(',');
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JdAlphaPrintTime", "JdAlphaPrintTime", printTimes);

            #endregion
            // The waybill results are copied from each converted order back onto the Bill_order
            // with the same Ordercode, because the print views below work on autoLogisinfo and not
            // on Billorders.
            foreach (var key in autoLogisinfo.Keys)
            {
                foreach (var billkey in Billorders.Keys)
                {
                    // Billorders has an entry for a company only when it had orders, so a company
                    // without orders is skipped here.
                    if (billkey == key)
                    {
                        var billorders = Billorders[billkey]; //根据物流公司获取物流订单
                        var orders = autoLogisinfo[key]; //根据物流公司获取快递订单
                        foreach (var billorder in billorders)
                        {
                            foreach (var order in orders)
                            {
                                if (order.Ordercode == billorder.Ordercode)
                                {
                                    // Later steps depend on these copied fields: the error check
                                    // reads ErrorMsg and Logisticsno, and the removal step reads
                                    // SiteName.
                                    order.Logisticsno = billorder.Logisticsno;
                                    order.ShortAddress = billorder.ShortAddress;
                                    order.SellShopName = billorder.SellShopName;
                                    order.PackageCenterCode = billorder.PackageCenterCode;
                                    order.PackageCenterName = billorder.PackageCenterName;
                                    order.IsPackage = billorder.IsPackage;
                                    order.ShippingBranchName = billorder.ShippingBranchName;
                                    order.ShippingBranchCode = billorder.ShippingBranchCode;
                                    order.MonthAccount = billorder.MonthAccount;
                                    order.CardNumber = billorder.CardNumber;
                                    order.PrintBatchTime = billorder.PrintBatchTime;
                                    order.PrintPageIndex = billorder.PrintPageIndex;
                                    order.Buyernick = billorder.Buyernick;
                                    order.Buyermessage = billorder.Buyermessage;
                                    order.Orderremark = billorder.Orderremark;
                                    order.RouteCode = billorder.RouteCode;
                                    order.ErrorMsg = billorder.ErrorMsg;
                                    order.SiteName = billorder.SiteName;
                                }
                            }
                        }
                        // Each key appears once in Billorders, so the search stops after the
                        // match.
                        break;
                    }
                }
            }
            //这里提示无法打印的订单
            var ErrorMsg = string.Empty;
            // Collects the error text of every order that failed to get a waybill and repairs
            // those orders in storage.
            foreach (var key in autoLogisinfo.Keys)
            {
                IList<Bill_orders> billorders = new List<Bill_orders>(); //根据物流公司获取物流订单
                var orders = autoLogisinfo[key]; //根据物流公司获取快递订单
                if (orders.Count > 0)
                {
                    foreach (var order in orders)
                    {
                        Bill_orders convertOrder = GetConvertOrder(order);
                        billorders.Add(convertOrder);
                        // Error texts are joined with a full-width semicolon after each one.
                        if (!string.IsNullOrEmpty(order.ErrorMsg))
                        {
                            ErrorMsg += order.ErrorMsg + "；";
                            // An order left without a waybill number has its logistics company
                            // cleared before it is saved.
                            if (string.IsNullOrEmpty(order.Logisticsno))
                            {
                                order.Logisticscompany = "";
                                order.Logisticscompanyid = 0;
                                _orderListService.SaveOrderDetail(order);
                            }
                            else
                            {
                                // With a waybill, a PPCod of the form
                                // "company;id;template;templateId", exactly four parts, restores
                                // company and print template before saving. Any other PPCod saves
                                // the order as it is.
                                if (!string.IsNullOrEmpty(order.PPCod) && order.PPCod.Contains(";"))
                                {
                                    var ppcods = order.PPCod.Split(';');
                                    if (ppcods.Length == 4)
                                    {
                                        order.Logisticscompany = ppcods[0];
                                        order.Logisticscompanyid = DataConvert.ToInt(ppcods[1]);
                                        order.Logisticsprinttmpname = ppcods[2];
                                        order.Logisticsprinttmpid = DataConvert.ToInt(ppcods[3]);
                                    }
                                }
                                _orderListService.SaveOrderDetail(order);
                            }
                        }
                    }
                }
            }
            // The error dialog is modal, so printing continues only after the user closes it.
            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                // Only commas are trimmed here, so the trailing full-width semicolon separator
                // stays in the text.
                ErrorMsg = ErrorMsg.Trim(',');
                const string message1 = "以下订单获取电子面单失败，请查看订单信息是否有误";
                var message = message1 + Environment.NewLine +
                                      ErrorMsg;
                ShowLogisticsNoRecordView.Start(message);
                ((Form)ShowLogisticsNoRecordView).ShowDialog();
            }

            //打印京东物流大头笔
            #region 剔除京东物流不支持的物流

            var noDispatchBuilder = new System.Text.StringBuilder();
            // One builder collects orders held for manual sorting and the other collects orders
            // outside the delivery area. Their order codes are written with a trailing comma each.
            var noDeliverBuilder = new System.Text.StringBuilder();
            // Orders are collected first and removed after the loops, because removing from a
            // company list while enumerating it would fail.
            var removeorders = new List<Bill_order>();
            foreach (var key in autoLogisinfo.Keys)
            {
                //根据物流公司获取快递订单
                foreach (var order in autoLogisinfo[key])
                {
                    // An order can match both site-name markers. It is then listed in both
                    // messages but added to the removal list only once.
                    bool isremove = false;
                    if (order.SiteName.Contains("人工处理"))
                    {
                        noDispatchBuilder.Append(order.Ordercode + ",");
                        isremove = true;
                    }
                    if (order.SiteName.Contains("无法派送"))
                    {
                        noDeliverBuilder.Append(order.Ordercode + ",");
                        isremove = true;
                    }
                    if (isremove && !removeorders.Contains(order))
                    {
                        removeorders.Add(order);
                    }
                }
            }
            // The two messages are combined into one dialog. The manual-sorting notice asks the
            // user to print again after 20 minutes.
            if (noDispatchBuilder.Length > 0 || noDeliverBuilder.Length > 0)
            {
                string message = string.Empty;
                if (noDispatchBuilder.Length > 0)
                {
                    message = "以下订单 暂未分配派件网点，进入人工预分拣，请您20分钟后再次进行打印!" + Environment.NewLine +
                                 noDispatchBuilder.ToString();
                }
                if (noDeliverBuilder.Length > 0)
                {
                    message = message + Environment.NewLine + "以下订单 收货地址超出众邮派送范围，不可打印；" + Environment.NewLine +
                                 noDeliverBuilder.ToString();
                }
                if (!string.IsNullOrEmpty(message))
                {
                    ShowLogisticsNoRecordView.Start(message);
                    ((Form)ShowLogisticsNoRecordView).ShowDialog();
                }
            }
            // Each flagged order is removed from every company group that contains it.
            foreach (var order in removeorders)
            {
                foreach (var key in autoLogisinfo.Keys)
                {
                    //根据物流公司获取快递订单
                    var orders = autoLogisinfo[key];
                    if (orders.Contains(order))
                    {
                        orders.Remove(order);
                    }
                }
            }
            // Empty company keys are gathered first, because removing keys from a dictionary while
            // enumerating it throws InvalidOperationException.
            var removeKeylist = new List<string>();
            foreach (var item in autoLogisinfo)
            {
                if (item.Value.Count == 0)
                {
                    removeKeylist.Add(item.Key);
                }
            }
            if (removeKeylist.Count >0)
            {
                foreach (var str in removeKeylist)
                {
                    // The same key is removed from both dictionaries so that they stay aligned for
                    // the print services.
                    autoLogisinfo.Remove(str);
                    Billorders.Remove(str);
                }
            }
            #endregion

            // Filled through the ref parameter by the single-print service calls.
            var resultMessage = string.Empty;
            //逐个物流打印
            if (isSingle)
            {
                // In single mode, a preview fills the matching grid and then runs the preview
                // print. A non-preview call prints directly.
                if (isView)
                {
                    if (isLogisticsAndDelivery)
                    {
                        DeliveryAndLogisticsSinglePrintView.RefDataGrid(autoLogisinfo);
                    }
                    else
                    {
                        LogisticsSinglePrintView.RefDataGrid(autoLogisinfo);
                    }

                    // The service takes both the Bill_order groups and their converted
                    // Bill_orders, plus the current ship template.
                    _ordersPrintLogisticsSingleService.LogisticsPrintedView(autoLogisinfo, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, Billorders, ref resultMessage);
                }
                else
                {
                    _ordersPrintLogisticsSingleService.LogisticsPrinted(autoLogisinfo, this.ShipTmpAndLogisticNoPresenter.ShipTemplate, isCaiNiaoPrint, Billorders, ref resultMessage);
                }
                // A result mentioning order numbers is shown in the record dialog; any other text
                // is shown by the single-print view.
                if (!string.IsNullOrEmpty(resultMessage))
                {
                    if (resultMessage.Contains("订单编号"))
                    {
                        ShowLogisticsNoRecordView.Start(resultMessage);
                        ((Form)ShowLogisticsNoRecordView).ShowDialog();
                    }
                    else
                    {
                        LogisticsSinglePrintView.ShowMsg(resultMessage);
                    }
                }
            }
            else
            {
                // In batch mode only the grids are filled here; no printing starts directly in
                // this method.
                if (isView)
                {
                    LogisticsPrintSetView.RefDataGrid(autoLogisinfo);
                }
                else
                {
                    ((Form)LogisticsPrintSetView).Close();
                    // The print settings form is closed before the batch print grid is filled.
                    LogisticsPluralityPrintView.RefDataGrid(autoLogisinfo);
                }
            }

            #endregion
        }

        /// <summary>
        /// 获取新运单号
        /// </summary>
        /// <param name="billOrderList"></param>
        /// <returns></returns>
        public string AlphaNewWaybillCodeGet(IList<Bill_order> billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // Collects the error text of every failed reissue, each followed by a full-width
            // semicolon; an empty result means every call succeeded.
            var errmsg = string.Empty;
            // Keeps the first order for each waybill number, so a waybill shared by several orders
            // is reissued only once.
            var tmpOrderList = new List<Bill_order>(); //存储去重的订单

            #region 剔除相同单号的订单

            // change ends true only when no kept order has the same Logisticsno. For orders A(W1),
            // B(W1) and C(W2), A and C are kept.
            foreach (var order in billOrderList)
            {
                bool change = false;
                if (tmpOrderList.Count > 0)
                {
                    foreach (Bill_order delOrder in tmpOrderList)
                    {
                        if (delOrder.Logisticsno == order.Logisticsno)
                        {
                            change = false;
                            break;
                        }
                        change = true;
                    }
                }
                else
                {
                    change = true;
                }

                if (change)
                {
                    tmpOrderList.Add(order);
                }
            }

            #endregion

            //调用接口获取新运单号
            foreach (var order in tmpOrderList)
            {
                // The converted order carries the current waybill number, which the interface call
                // replaces with a new one.
                Bill_orders convertOrder = GetConvertOrder(order);
                //我们传入的是已有的运单号
                Bill_orders updatedOrder = WjWaybillCodeGetPresenter.JdAlphaNewWaybillGet(convertOrder);
                // A failed order is not changed in storage; only its error text is collected.
                if (!string.IsNullOrEmpty(updatedOrder.ErrorMsg))
                {
                    errmsg += updatedOrder.ErrorMsg + "；";
                }
                else
                {
                    // GetBill copies the returned data onto the original order, and
                    // UpdateOrderLogisticNo then saves the new waybill number.
                    GetBill(order, updatedOrder, 0);
                    IList<Bill_order> list = new List<Bill_order>();
                    list.Add(order);
                    //使用新的运单号进行操作
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(list);
                    // Only successfully reissued orders are added to the caller's list. The caller
                    // must pass a list that is not null.
                    updatedOrderList.Add(order);
                }
            }

            return errmsg;
        }

        /// <summary>
        /// Cancels JD Alpha waybills and clears the waybill data from every order that used them.
        /// Returns the collected error texts separated by semicolons, or an empty string when every
        /// cancel succeeded.
        /// </summary>
        public string JdAlphaWaybillUnbind(IList<Bill_order> _billOrderList,ref IList<Bill_order> updatedOrderList)
    {
            #region 剔除相同单号

            // Same deduplication as in AlphaNewWaybillCodeGet: the first order per waybill number
            // is kept, so each waybill is cancelled once.
            var billOrderList = new List<Bill_order>();
            foreach (var order in _billOrderList)
            {
                bool change = false;
                if (billOrderList.Count > 0)
                {
                    foreach (Bill_order delOrder in billOrderList)
                    {
                        if (delOrder.Logisticsno == order.Logisticsno)
                        {
                            change = false;
                            break;
                        }
                        change = true;
                    }
                }
                else
                {
                    change = true;
                }

                if (change)
                {
                    billOrderList.Add(order);
                }
            }

            #endregion
            var errmsg = string.Empty;
            // Accumulates across all waybills. Each cancel update therefore receives every order
            // cleared so far, and updatedOrderList ends up holding all of them.
            IList<Bill_order> billorderlist = new List<Bill_order>();
            foreach (var order in billOrderList)
            {
                //获取单号所有订单
                IList<Bill_order> orderlist = _orderListService.GetOrderByLogisticNo(order.Logisticsno);
                Bill_orders convertOrder = GetConvertOrder(order);
                string errormsg = WjWaybillCodeGetPresenter.JdAlphaWaybillUnbind(convertOrder);
                // Orders are cleared only when the unbind call returns no error text; a failure
                // leaves them untouched.
                if (string.IsNullOrEmpty(errormsg))
                {
                    foreach (var currentorder in orderlist)
                    {
                        // The old waybill number is kept so it can be removed from the
                        // split-package record below.
                        var astr = currentorder.Logisticsno;
                        currentorder.Logisticsno = "";
                        currentorder.Logisticscompany = "";
                        currentorder.IsPackage = 0;
                        currentorder.Deliveryprintno = "";
                        billorderlist.Add(currentorder);
                        //移除拆包记录
                        Bill_LogisticsNoCount billLogisticsNoCount =
                            _ordersPrintLogisticsSingleService.GetLogisticsNoCount(currentorder.Ordercode);
                        if (billLogisticsNoCount != null)
                        {
                            string temp = string.Empty;
                            // The waybill is cut out of the stored comma list and empty entries
                            // are dropped. "W1,W2,W3" without W2 becomes "W1,,W3" and then
                            // "W1,W3".
                            billLogisticsNoCount.LogisticsNo = billLogisticsNoCount.LogisticsNo.Replace(astr, "");
                            // A list with no comma is kept exactly as left by the Replace, which
                            // may be an empty string.
                            if (billLogisticsNoCount.LogisticsNo.Contains(","))
                            {
                                foreach (string times in billLogisticsNoCount.LogisticsNo.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(times))
                                    {
                                        temp = temp + times + ",";
                                    }
                                }

                                billLogisticsNoCount.LogisticsNo = temp.Trim(',');
                            }

                            billLogisticsNoCount.Modifytime = DateTime.Now;
                            _ordersPrintLogisticsSingleService.InsertOrUpdateLogisticNoCount(billLogisticsNoCount);
                        }
                    }
                    this.ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(billorderlist);
                    updatedOrderList = billorderlist;
                    // Records the cancellation in the waybill count log, labelled with the JD
                    // Alpha interface.
                    SaveWaybillCountRecord(order.Ordercode, order.Logisticsno, order.Logisticscompanyid, order.Logisticscompany, 0, "京东Alpha接口", 2);
                }
                else
                {
                    // Errors for several waybills are joined with semicolons.
                    errmsg = errmsg + errormsg + ";";
                }
            }
            return errmsg;
        }

        public void ShowAlphaSetView()
        {
            // Opens the Alpha settings through SetAlphaInfoPresenter, passing 1 to Start.
            SetAlphaInfoPresenter.Start(1);
        }
    }

    /// <summary>
    /// Holds one set of smart-check data: an order list together with per-order dictionaries for
    /// keyword matches, matched logistics partners and failure reasons.
    /// </summary>
    public class SmartCheckEntity
    {
        /// <summary>
        /// 要操作的订单列表
        /// </summary>
        public IList<Bill_order> billOrderList { get; set; }
        /// <summary>
        /// 订单列表快递关键字匹配记录
        /// </summary>
        public Dictionary<Bill_order, bool> DicList { get; set; }
        /// <summary>
        /// 订单列表关键字匹配快递公司匹配实体
        /// </summary>
        public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }
        /// <summary>
        /// 订单列表失败原因
        /// </summary>
        public Dictionary<Bill_order, string> DicReason { get; set; }

        /// <summary>
        /// Stores the count of failing orders, matching the value the province check returns at
        /// position 4.
        /// </summary>
        public int wrongNums { get; set; }
    }
}
