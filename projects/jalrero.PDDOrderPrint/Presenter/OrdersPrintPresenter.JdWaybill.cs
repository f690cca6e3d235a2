/*
 * Prepares PDD orders for JD express waybill printing and refreshes the print grid.
 * LogisticsPrintedViewJD drives the flow. It requires a shop registered under system 9, then
 * decrypts and saves the orders and reads the merchant code and promise type stored for the
 * selected JD shop. CheckJD drops orders that fail the JD range check, and the remaining orders
 * are split into groups. GetLogisticsJD gives each group one waybill number, WaybillSend reports
 * the shipment, and every order is expanded into one row per package. GetOrderParas and
 * GetDeliveryAddress supply receiver, sender and item data, and print state is written only when
 * no group failed.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.PDDOrderPrint.DbEntity.Enum;
using jalrero.Common;
using OblaLia.Api.Response;
using TopSdk;
using Taobao.Top.Api.Response;
using TopSdk.Api.Request;
using TopSdk.Api.Response;
using TopSdk.Api.Domain;
using KDSDK.Api.Response;
using KDSDK.Api.Response.Cainiao;
using Taobao.Top.Topapi.Top;
using Kingdee.CAPP.Net.DZMDApp;
using OblaLia.Api.Domain;
using Jalrero.OrderCommon.SmsTmp;
using System.Collections;
using Newtonsoft.Json.Linq;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.Common.DbEntity;
namespace jalrero.PDDOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        #region 京东打印方法
        /// <summary>
        /// 京东快递起版
        /// </summary>
        /// <param name="_billOrderList">待发货的订单集合</param>
        /// <param name="isUnite">是否订单合并</param>
        /// <param name="isLogisticsAndDelivery">是否物流单和快递单联合打印</param>
        /// <param name="isPrint">是否已打印</param>
        /// <param name="isCainiaoPrint">是否菜鸟打印</param>
        /// <param name="isGetNewCode">是否取新的物流编码</param>
        public void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint, bool isGetNewCode)
        {
            //物流单查询时间是否是当前时间往前推2个月
            DateTime time = DateTime.Now;
            time = time.AddMonths(-2);
            string strTime = time.ToString("yyyy-MM-dd HH:mm:ss");
            // The cutoff passed to DeleteCount is two months before now, formatted as yyyy-MM-dd
            // HH:mm:ss, and it runs before any check, so it happens even when the print is
            // abandoned below.
            _orderListService.DeleteCount(strTime);
            int[] stystem = new int[] { 9 };
            // Shops are looked up by system id 9; a null or empty result means no JD shop is set
            // up, and printing cannot go on without one.
            IList<Sys_shop> findJdShopIds = ToolServer.ShopData.GetShopsBySys(stystem);
            if (findJdShopIds == null || findJdShopIds.Count <= 0)
            {
                // The user may open the JD shop setup. The lookup is repeated after it closes, and
                // the method returns without a message if the user cancels or the list is still
                // empty.
                DialogResult result = MessageBox.Show("拼多多打印京东快递需先配置京东店铺，是否配置？", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (result.Equals(DialogResult.OK))
                {
                    LogisticsSinglePrintView.ShowJDShopTip();
                    findJdShopIds = ToolServer.ShopData.GetShopsBySys(stystem);
                    if (findJdShopIds == null || findJdShopIds.Count <= 0)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // GatewayDecrypt returns the list used from here on; a null or empty result ends the
            // print silently.
            _billOrderList = GatewayDecrypt(_billOrderList, 2, out dict);
            if (_billOrderList == null || _billOrderList.Count <= 0)
            {
                return;
            }
            // SaveOrder runs behind a progress bar and its returned list replaces the input, so
            // all later steps work on the saved orders.
            _billOrderList = ExcuteUseProgessBar.Excute("保存发货信息", new ExcuteDelegate(SaveOrder), _billOrderList) as IList<Bill_order>;
            var saveOrderDict = new Dictionary<string, IList<Bill_order>>();
            string errorMessage = string.Empty;
            //商家编码
            string selectedJdShopId = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", "PDD-JDShopId", "");
            // Merchant code and promise type are stored per JD shop: the selected shop id read
            // above is prefixed to their keys, e.g. shop id 12 reads "12-PDD-JDMerchantCode" and
            // "12-PDD-JDMerchantPromiseType".
            string merchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", selectedJdShopId + "-PDD-JDMerchantCode", "");
            string promieseType= ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", selectedJdShopId + "-PDD-JDMerchantPromiseType", "");
            // A missing merchant code opens the editor once and is read again; if it is still
            // empty nothing is printed. An empty promise type is not checked here and simply goes
            // through DataConvert.ToInt in WaybillSend.
            if (string.IsNullOrEmpty(merchantCode))
            {
                EditMerchantCodePresenter.Start();
                merchantCode = ToolServer.ConfigData.GetUserConfig("AppConfig", "MerchantCode", selectedJdShopId + "-PDD-JDMerchantCode", "");
                if (string.IsNullOrEmpty(merchantCode))
                {
                    return;
                }
            }
            //检查是否有京东不支持的省份订单
            CheckJD(_billOrderList, merchantCode, selectedJdShopId, promieseType);
            //按店铺拆单
            saveOrderDict = ExcuteUseProgessBar.Excute("获取打印编号", new ExcuteDelegate(AutoSaveLogisticCompany), _billOrderList, isUnite) as Dictionary<string, IList<Bill_order>>;
            // By now CheckJD has removed out-of-range orders from the same list object in place,
            // and AutoSaveLogisticCompany has split the rest into saveOrderDict groups. OrderDict
            // collects, per group key, the extra package rows cloned below.
            var OrderDict = new Dictionary<string, IList<Bill_order>>();
            foreach (var key in saveOrderDict.Keys)
            {
                IList<Bill_order> moreOrderList = new List<Bill_order>();
                var orders = saveOrderDict[key];
                string groupErrorMessage;
                // GetLogisticsJD gives the whole group one waybill number and returns the orders
                // that received it; when a request fails it returns an empty list together with a
                // message.
                orders = GetLogisticsJD(orders, DataConvert.ToInt(selectedJdShopId), merchantCode, out groupErrorMessage, isPrint, isGetNewCode);
                // A waybill failure in one group is reported and its orders are skipped for
                // shipping, but the loop still goes on to the other groups. errorMessage keeps any
                // group's error, which later decides whether printing is recorded.
                if (!string.IsNullOrEmpty(groupErrorMessage))
                {
                    errorMessage = groupErrorMessage;
                }
                // Logistic numbers are written back and the send interface is called only for a
                // non-empty group that came back without error.
                if (orders.Count > 0 && string.IsNullOrEmpty(groupErrorMessage))
                {
                    //更新订单物流单号
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(orders);
                    //调用青龙发货接口
                    foreach (var order in orders)
                    {
                        // This runs before the package expansion below, so numbers carry no new
                        // package suffix yet; WaybillSend reloads the order by Id and cuts any
                        // suffix off itself.
                        var strSend = WaybillSend(order, merchantCode, DataConvert.ToInt(selectedJdShopId), promieseType);
                        if (!string.IsNullOrEmpty(strSend))
                        {
                            // Replies containing 运单号已使用 (waybill number already used) are not
                            // reported. Any other reason is logged and shown for that order only,
                            // and the loop moves on to the next order.
                            if (!strSend.Contains("运单号已使用"))
                            {
                                var tip = "订单编号" + order.Ordercode + "调用青龙发货接口失败,原因：" + strSend;
                                Log.WriteLog(tip);
                                _logisticsSinglePrintView.ShowMsg(tip);
                            }
                        }
                    }
                }
                else
                {
                    _logisticsSinglePrintView.ShowMsg(groupErrorMessage);
                }
                // Every returned order is expanded, whether or not its send call succeeded. The
                // base number is the part before the first '-', and package n of total gets
                // Logisticsno base-n-total- and JDPackgeNum n/total.
                foreach (var item in orders)
                {
                    if (item.PackageNum > 1)
                    {
                         // jdcode is the base waybill number shared by every package row of this
                         // order, and JdLogisticsNo keeps it without any suffix.
                         var jdcode = item.Logisticsno;
                        if (jdcode.Contains("-"))
                        {
                            jdcode = jdcode.Substring(0, jdcode.IndexOf("-"));
                            item.JdLogisticsNo = jdcode;
                        }
                        else {
                            item.JdLogisticsNo = jdcode;
                        }
                        // Example: base A1 with PackageNum 3 turns the original order into A1-1-3-
                        // (1/3) and adds clones A1-2-3- (2/3) and A1-3-3- (3/3) to moreOrderList.
                        for (int n = 1; n <= item.PackageNum; n++)
                        {
                            if (n > 1)
                            {
                                // Only packages 2 and up are cloned; package 1 reuses the order
                                // object that stays in its group.
                                Bill_order order = item.Clone();
                                order.Logisticsno = jdcode + "-" + n + "-" + item.PackageNum + "-";
                                order.JDPackgeNum = n + "/" + item.PackageNum;
                                moreOrderList.Add(order);
                            }
                            else
                            {
                                item.Logisticsno = jdcode + "-" + n + "-" + item.PackageNum + "-";
                                item.JDPackgeNum = n + "/" + item.PackageNum;
                            }
                        }
                    }
                    else
                    {
                        // A PackageNum of zero or one is set to 1, giving the single-package form
                        // base-1-1- and 1/1.
                        item.PackageNum = 1;
                        // A number that already contains -1- is not suffixed again. Only
                        // JdLogisticsNo is rebuilt from the part before the first '-', and
                        // JDPackgeNum is left as it was.
                        if (!item.Logisticsno.Contains("-1-"))
                        {
                            item.JdLogisticsNo = item.Logisticsno;
                            item.Logisticsno = item.Logisticsno + "-1-" + item.PackageNum + "-";
                            item.JDPackgeNum = 1 + "/" + item.PackageNum;
                        }
                        else
                        {
                            item.JdLogisticsNo = item.Logisticsno.Substring(0, item.Logisticsno.IndexOf("-"));
                        }
                    }
                }
                // Clones are kept apart from their group here and merged in under new keys below.
                if (moreOrderList != null && moreOrderList.Count > 0)
                {
                    OrderDict.Add(key, moreOrderList);
                }
            }
            // Groups are re-keyed only when some order had more than one package; otherwise
            // saveOrderDict reaches the grid unchanged.
            if (OrderDict != null && OrderDict.Count > 0)
            {
                // spareKey is the counter for the second pass, which searches for free keys
                // starting from zero.
                long spareKey = 0;
                var Dictsa = new Dictionary<string, IList<Bill_order>>();
                foreach (var key in saveOrderDict.Keys)
                {
                    // Each key is parsed as a number and formatted back as nine zero-padded
                    // digits. The OrderDict check therefore matches only keys already in that
                    // form, e.g. "000000123".
                    long shopId = DataConvert.ToLong(key);
                    if (OrderDict.ContainsKey(string.Format("{0:d9}", shopId)))
                    {
                        // The group goes under the first free nine-digit key at or above its own
                        // number; if an earlier placement took that key, the number is raised by
                        // one until a free key is found.
                        while (true)
                        {
                            if (Dictsa.ContainsKey(string.Format("{0:d9}", shopId)))
                            {
                                ++shopId;
                                continue;
                            }
                            else
                            {
                                Dictsa.Add(string.Format("{0:d9}", shopId), saveOrderDict[key]);
                                break;
                            }
                        }
                        if (OrderDict[key].Count > 0)
                        {
                            // Each clone becomes a single-order group under the next free key.
                            // Example: group 000000123 with two clones yields keys 000000123,
                            // 000000124 and 000000125 when those are free, so every extra package
                            // becomes its own grid entry.
                            foreach (var odd in OrderDict[key])
                            {
                                var newoo = new List<Bill_order>();
                                newoo.Add(odd);
                                while (true)
                                {
                                    if (Dictsa.ContainsKey(string.Format("{0:d9}", shopId)))
                                    {
                                        ++shopId;
                                        continue;
                                    }
                                    else
                                    {
                                        Dictsa.Add(string.Format("{0:d9}", shopId), newoo);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Groups without clones are placed the same way, starting from their own
                        // number.
                        while (true)
                        {
                            if (Dictsa.ContainsKey(string.Format("{0:d9}", shopId)))
                            {
                                ++shopId;
                                continue;
                            }
                            else
                            {
                                Dictsa.Add(string.Format("{0:d9}", shopId), saveOrderDict[key]);
                                break;
                            }
                        }
                    }
                }
                // Any original key that does not appear among the new keys, for example after it
                // was pushed upward by a collision, has its group placed under the lowest free
                // nine-digit key counting up from zero.
                foreach (var key in saveOrderDict.Keys)
                {
                    if (!Dictsa.ContainsKey(key))
                    {
                        while (true)
                        {
                            if (Dictsa.ContainsKey(string.Format("{0:d9}", spareKey)))
                            {
                                ++spareKey;
                                continue;
                            }
                            else
                            {
                                Dictsa.Add(string.Format("{0:d9}", spareKey), saveOrderDict[key]);
                                break;
                            }
                        }

                        
                    }
                }
                // The re-keyed dictionary replaces the grouping used by the grid and the print
                // calls below.
                saveOrderDict.Clear();
                saveOrderDict = Dictsa;
            }
            #region 获取电子面单示例代码
            // For each key this builds the converted Bill_orders list that the print service takes
            // alongside saveOrderDict; empty groups are left out, so the two dictionaries can
            // differ in keys.
            var orderAndBillOrdersDict = new Dictionary<string, IList<Bill_orders>>();
            foreach (var key in saveOrderDict.Keys)
            {
                IList<Bill_orders> billOrderLst = new List<Bill_orders>();
                foreach (var billOrder in saveOrderDict[key])
                {
                    var oldOrder = GetConvertOrder(billOrder);
                    billOrderLst.Add(oldOrder);
                }
                if (billOrderLst.Count > 0)
                {
                    orderAndBillOrdersDict.Add(key, billOrderLst);
                }
            }
            #endregion
            // The grid is refreshed even when some group failed, so orders from successful groups
            // still appear.
            if (isLogisticsAndDelivery)
            {
                DeliveryAndLogisticsSinglePrintView.RefDataGrid(saveOrderDict);
            }
            else
            {
                LogisticsSinglePrintView.RefDataGrid(saveOrderDict);
            }
            // Printing is recorded only when every group fetched its waybill without error.
            // Their errors were already shown.
            if (string.IsNullOrEmpty(errorMessage))
            {
                string errorMsg = string.Empty;
                if (saveOrderDict != null && saveOrderDict.Count > 0)
                {
                    // isPrint chooses between recording the orders as viewed and recording them as
                    // printed. Both branches then write the same log entry naming the JD
                    // waybill-code and range-check APIs.
                    if (!isPrint)
                    {
                        //设置为已经查看，主要用于订单列表过滤
                        _ordersPrintLogisticsSingleService.LogisticsPrintedView(saveOrderDict, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, orderAndBillOrdersDict, ref errorMsg);
                        var apiName = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(saveOrderDict, apiName);
                    }
                    else
                    {
                        _ordersPrintLogisticsSingleService.LogisticsPrinted(saveOrderDict, ShipTmpAndLogisticNoPresenter.ShipTemplate, isCainiaoPrint, orderAndBillOrdersDict, ref errorMsg);
                        var strapiName = "jingdong.etms.waybillcode.get、 jingdong.etms.range.check";
                        SaveLog(saveOrderDict, strapiName);
                    }
                }
            }
        }

        /// <summary>
        /// 青龙发货发起请求
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <param name="merchantCode">商家编码</param>
        /// <param name="jdId">加载id</param>
        /// <param name="promieseType">承诺时效类型</param>
        /// <returns>失败原因，成功时为空</returns>
        private string WaybillSend(Bill_order order, string merchantCode, int jdId, string promieseType)
        {
            // Package count comes from the in-memory order given by the caller, while every other
            // request field comes from the order reloaded by Id.
            int pacageNum = order.PackageNum;
            string goods = string.Empty;
            var viewentity = _orderListService.GetOrderDetailInfoByOrderId(order.Id);
            var billorder = viewentity.billOrder;
            var billorderproduct = viewentity.billOrderProductList;

            // An empty merchant code skips the request entirely and returns a fixed message
            // instead.
            if (!string.IsNullOrEmpty(merchantCode))
            {
                var request = new BeltaRel.Request.Delivery.EtmsWaybillSendRequest();
                // Sender name and phones come from the order's delivery address, or from the
                // shop's default address when the order has none; a null address leaves them
                // unset.
                var address = this.GetDeliveryAddress(billorder);
                // DeliveryId is the base waybill number: everything from the first '-' on, such as
                // a package suffix -1-3-, is cut off.
                if (billorder.Logisticsno.Contains("-"))
                {
                    request.DeliveryId = billorder.Logisticsno.Substring(0, billorder.Logisticsno.IndexOf('-'));
                }
                else
                {
                    request.DeliveryId = billorder.Logisticsno;
                }
                request.SalePlat = "0030001";
                request.CustomerCode = merchantCode;
                if (address != null)
                {
                    request.SenderName = address.Deliveryname;
                    request.SenderTel = address.Telephone;
                    request.SenderMobile = address.Mobile;
                }
                if (billorder != null)
                {
                    request.OrderId = billorder.Ordercode;
                    request.SenderAddress = billorder.Deliveryaddress;
                    request.ReceiveName = billorder.Receivername;
                    // Spaces in the district text are removed before the street is appended, e.g.
                    // "P C D" plus "Street 1" gives "PCDStreet 1".
                    request.ReceiveAddress = billorder.Receiverdistrict.Replace(" ", "") + billorder.Receiverstreetaddress;
                    int num = 0;
                    // PackageCount is at least 1; a zero or negative package number is sent as 1.
                    if (pacageNum > 1)
                    {
                        num = pacageNum;
                    }
                    else
                    {
                        num = 1;
                    }
                    request.PackageCount = num;
                    request.ReceiveTel = billorder.Receiverphone;
                    request.ReceiveMobile = billorder.Receivermobile;
                    // Collection value and money are always 0, as are weight and volume further
                    // down.
                    request.CollectionValue = 0;
                    request.CollectionMoney = 0;
                    request.GoodsCount = billorder.Nums;
                }
                // Goods is the product names joined with commas, e.g. A and B give "A,B". Trim
                // drops the trailing comma, and the step is skipped when there are no products.
                if (billorderproduct != null && billorderproduct.Count > 0)
                {
                    foreach (var item in billorderproduct)
                    {
                        goods = goods + item.Productname + ",";
                    }
                }
                if (!string.IsNullOrEmpty(goods))
                {
                    goods = goods.Trim(',');
                }
                request.Goods = goods;
                request.Weight = 0.0;
                request.Vloumn = 0;
                request.PromiseTimeType = DataConvert.ToInt(promieseType);

                // jdId is the JD shop id selected in config, not the order's own shop, and it
                // picks which JD shop the call is made for.
                var result = ToolServer.JD.Wuliu.EtmsWaybillSend(request, jdId);
                if (result != null)
                {
                    var info = result.ResultInfo;
                    if (info != null)
                    {
                        // Success is detected by the reply message containing 成功; any other
                        // message is returned as the failure reason. A reply without ResultInfo
                        // returns its ErrMsg, and no reply at all returns a fixed text.
                        if (info.Message.Contains("成功"))
                        {
                            return string.Empty;
                        }
                        else
                        {
                            return info.Message;
                        }
                    }
                    else
                    {
                        return result.ErrMsg;
                    }
                }
                else
                {
                    return "青龙发货接口无返回结果";
                }
            }
            else
            {
                return "商家编码不能为空，请先设置好每个店铺对应的商家编码";
            }
        }

        /// <summary>
        /// 获取发货模版信息
        /// </summary>
        /// <param name="billOrder">订单信息</param>
        /// <returns>发货地址</returns>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            // The full address list is loaded and indexed on every call, so the cost grows with
            // the number of stored addresses.
            var deliveryAddress = new Bill_deliveryAddress();
            var addressList = new Dictionary<int, Bill_deliveryAddress>();
            // Addresses are indexed by Id. Duplicate ids would throw on Add.
            foreach (var item in _manageDeleveryService.GetBillDeliveryAddressesList())
            {
                addressList.Add(item.Id, item);
            }
            // An id of 0 or below, or one absent from the list, goes to the shop lookup below.
            if (billOrder.Deliveryaddressid > 0 && addressList.ContainsKey(billOrder.Deliveryaddressid))
            {
                deliveryAddress = addressList[billOrder.Deliveryaddressid];
            }
            else
            {
                // Orders with no known delivery address fall back to the shop's default address.
                deliveryAddress = _manageDeleveryService.GetDeliveryInfoByShopId(billOrder.Shopid);
            }
            // Callers must allow for a missing address; WaybillSend checks the result for null
            // before reading the sender fields.
            return deliveryAddress;
        }


        /// <summary>
        /// Assigns one JD waybill number to every order of a group and returns the orders that got
        /// it. With isGetNewCode a new number is always requested. Otherwise it reuses the first
        /// number already present in the group, then a number stored for the group's first order,
        /// and only then requests a new one. errorMessage is non-empty only when that request
        /// fails, and then no orders are returned.
        /// </summary>
        public IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> GetLogisticsJD(IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> orderList, int shopID, string merchantCode, out string errorMessage, bool isPrint, bool isGetNewCode)
        {
            IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> list = new List<jalrero.PDDOrderPrint.DbEntity.Bill_order>();
            bool isTaobaoIntne = false;
            errorMessage = string.Empty;
            //所有的需要更新物流单号的订单列表
            foreach (var order in orderList)
            {
                // GetOrderParas is called with the order's own code and isFenxiao false; only the
                // shop name, province and city it returns are copied onto the order.
                var viewEntity = GetOrderParas(order, shopID, order.Ordercode, false);
                jalrero.PDDOrderPrint.DbEntity.Bill_deliveryAddress deliveryAddress = viewEntity.DeliveryAddress;
                string city = string.Empty;
                string province = string.Empty;
                string area = string.Empty;
                string sendphone = string.Empty;
                string consigneephone = string.Empty;

                if (deliveryAddress != null)
                {
                    province = !string.IsNullOrEmpty(deliveryAddress.Province) ? deliveryAddress.Province.Trim() : string.Empty;
                    city = !string.IsNullOrEmpty(deliveryAddress.City) ? deliveryAddress.City.Trim() : string.Empty;
                    area = !string.IsNullOrEmpty(deliveryAddress.District) ? deliveryAddress.District.Trim() : string.Empty;
                    sendphone = !string.IsNullOrEmpty(deliveryAddress.Streetaddress) ? deliveryAddress.Streetaddress.Trim().Replace("\\", "") : string.Empty;
                    // Contact is read only when present, like the other address fields.
                    consigneephone = !string.IsNullOrEmpty(deliveryAddress.Contact) ? deliveryAddress.Contact.Replace("\\", "") : string.Empty;
                }
                order.SellShopName = viewEntity.SellShopName;
                // Both destination fields get province followed by city, e.g. P and C give "PC".
                order.HTKYDestAddress = viewEntity.Province + viewEntity.City;
                order.STODesteAddress = viewEntity.Province + viewEntity.City;
            }
            if (isGetNewCode)
            {
                //获取京东运单
                var request = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                request.PreNum = "1";
                request.CustomerCode = merchantCode;
                errorMessage = string.Empty;
                // Only deliveryIds[0] is used, so every order in the group shares one waybill
                // number.
                BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse response = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request, shopID);
                if (response != null && response.ResultInfo != null)
                {
                    var deliveryIds = response.ResultInfo.DeliveryIdList;
                    if (deliveryIds != null && deliveryIds.Count > 0)
                    {
                        foreach (var item in orderList)
                        {
                            // IsPackage 0 and CN_ShopID are written only on orders that receive a
                            // fetched or stored number; the reuse branch leaves both as they were.
                            item.IsPackage = 0;
                            item.CN_ShopID = shopID;
                            item.Logisticsno = deliveryIds[0];
                            if (isPrint)
                            {
                                item.Islogisticsprinted = 1;
                            }
                            list.Add(item);
                            //物流单号日志
                            var jdWaybill = new Bill_JDWaybill();
                            jdWaybill.OrderCode = item.Ordercode;
                            jdWaybill.WaybillCode = deliveryIds[0];
                            jdWaybill.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            _orderListService.InsertOrUpdate(jdWaybill);
                        }
                    }
                    else
                    {
                        errorMessage = "获取电子面单号失败，原因：" + response.ResultInfo.Message;
                        Log.WriteLog("获取电子面单号错误:" + response.ResultInfo.Message);
                    }
                }
                else
                {
                    // A null response gives an empty reason, so the message ends right after its
                    // prefix.
                    var reason = response != null ? response.ErrMsg : string.Empty;
                    errorMessage = "获取电子面单号失败，原因：" + reason;
                    Log.WriteLog("获取电子面单号错误:" + reason);
                }
            }
            else
            {
                //判断是否已经存在物流单号
                Bill_order logOrder = (orderList as List<Bill_order>).Find(p => { return p.Logisticsno != null && p.Logisticsno != ""; });
                // Orders still without a number copy the found value whole, including any package
                // suffix it carries.
                if (logOrder != null)
                {
                    var newlog = logOrder.Logisticsno;
                    if (newlog.Contains("-"))
                    {
                        newlog = newlog.Substring(0, newlog.IndexOf('-'));
                    }
                    foreach (var item in orderList)
                    {
                        if (string.IsNullOrEmpty(item.Logisticsno))
                        {
                            item.Logisticsno = logOrder.Logisticsno;
                        }
                        if (isPrint)
                        {
                            item.Islogisticsprinted = 1;
                        }
                    }
                    isTaobaoIntne = true;
                    // The same list instance is returned, and no lookup or request follows.
                    list = orderList;
                }
                if (!isTaobaoIntne)
                {
                    //带出京东物流单号
                    var deliveryCode = _orderListService.GetWaybillCode(orderList[0].Ordercode);
                    if (deliveryCode != null)
                    {
                        foreach (var item in orderList)
                        {
                            item.IsPackage = 0;
                            item.CN_ShopID = shopID;
                            item.Logisticsno = deliveryCode.WaybillCode;
                            item.JdLogisticsNo = deliveryCode.WaybillCode;
                            if (isPrint)
                            {
                                item.Islogisticsprinted = 1;
                            }
                            list.Add(item);
                        }

                    }
                    else
                    {

                        //获取京东运单
                        var request = new BeltaRel.Request.Delivery.EtmsWaybillcodeGetRequest();
                        // With no stored number, a new one is requested exactly as in the
                        // isGetNewCode branch.
                        request.PreNum = "1";
                        request.CustomerCode = merchantCode;
                        errorMessage = string.Empty;
                        BeltaRel.Response.Delivery.EtmsWaybillcodeGetResponse response = ToolServer.JD.Wuliu.EtmsWaybillcodeGet(request, shopID);
                        if (response != null && response.ResultInfo != null)
                        {
                            var deliveryIds = response.ResultInfo.DeliveryIdList;
                            if (deliveryIds != null && deliveryIds.Count > 0)
                            {
                                foreach (var item in orderList)
                                {
                                    item.IsPackage = 0;
                                    item.CN_ShopID = shopID;
                                    item.Logisticsno = deliveryIds[0];
                                    if (isPrint)
                                    {
                                        item.Islogisticsprinted = 1;
                                    }
                                    list.Add(item);
                                    //物流单号日志
                                    var jdWaybill = new Bill_JDWaybill();
                                    jdWaybill.OrderCode = item.Ordercode;
                                    jdWaybill.WaybillCode = deliveryIds[0];
                                    jdWaybill.CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    _orderListService.InsertOrUpdate(jdWaybill);
                                }
                            }
                            else
                            {
                                errorMessage = "获取电子面单号失败，原因：" + response.ResultInfo.Message;
                                Log.WriteLog("获取电子面单号错误:" + response.ResultInfo.Message);
                            }
                        }
                        else
                        {
                            var reason = response != null ? response.ErrMsg : string.Empty;
                            errorMessage = "获取电子面单号失败，原因：" + reason;
                            Log.WriteLog("获取电子面单号错误:" + reason);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取订单打印参数
        /// </summary>
        /// <param name="order">订单信息</param>
        /// <param name="shopID">店铺id</param>
        /// <param name="ordercodes">订单编号，逗号分隔</param>
        /// <param name="isFenxiao">是否分销</param>
        /// <returns>订单打印参数</returns>
        public OrderParasViewEntity GetOrderParas(Bill_order order, int shopID, string ordercodes, bool isFenxiao)
        {
            var city = string.Empty;
            var province = string.Empty;
            var area = string.Empty;
            var sourceFrom = string.Empty;
            var sendphone = string.Empty;
            var consigneephone = string.Empty;
            var codes = string.Empty;
            var itemName = string.Empty;
            var cpCode = string.Empty;
            var user_id = string.Empty;
            var sellShopName = string.Empty;
            Sys_shop shop = null;
            Sys_sysDistrict district = null;
            Bill_deliveryAddress deliveryAddressinfo = null;
            Sys_sysDistrict parent = null;
            if (order != null)
            {
                // Shop, receiver district and delivery address are looked up by the order's ids;
                // any of them may be missing, and each later step checks for that.
                shop = ToolServer.ShopData.GetShopById(order.Shopid);
                //省市区
                district = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
                deliveryAddressinfo = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);
                // Consignee phone prefers the trimmed mobile. Without one, the landline is trimmed
                // and cut to its first 19 characters; with neither it stays empty.
                if (string.IsNullOrEmpty(order.Receivermobile))
                {
                    if (!string.IsNullOrEmpty(order.Receiverphone))
                    {
                        if (order.Receiverphone.Trim().Length > 19)
                        {
                            consigneephone = order.Receiverphone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            consigneephone = order.Receiverphone.Trim();
                        }
                    }
                }
                else
                {
                    consigneephone = order.Receivermobile.Trim();
                }
                // Item name is the first comma-separated product name, cut to 30 characters, e.g.
                // "Cup,Plate" gives "Cup".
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
            if (district != null)
            {
                // When the parent record has Parentid 0, the receiver district counts as a city:
                // city is its own name and province is its parent name. Otherwise it counts as an
                // area, its parent name is the city, and the parent record's parent name is the
                // province. A missing parent leaves all three empty.
                parent = ToolServer.BaseData.GetDistrictById(district.Parentid);
                if (parent != null)
                {
                    if (parent.Parentid == 0)
                    {
                        city = district.District;
                        province = district.Parent;
                    }
                    else
                    {
                        city = district.Parent;
                        area = district.District;
                        province = parent.Parent;
                    }
                }
            }
            else
            {
                if (order != null)
                {
                    // Without a district record, the space-separated Receiverdistrict text is
                    // split: three parts give province, city and area, two give province and city,
                    // and any other count leaves all three empty.
                    var district_def = order.Receiverdistrict.Split(' ');
                    if (district_def.Length == 3)
                    {
                        province = district_def[0];
                        city = district_def[1];
                        area = district_def[2];
                    }
                    else if (district_def.Length == 2)
                    {
                        province = district_def[0];
                        city = district_def[1];
                    }
                }
            }

            sourceFrom = "JD";//京东渠道:京东

            // Sender phone follows the consignee rule: trimmed mobile first, otherwise the
            // landline cut to 19 characters.
            if (deliveryAddressinfo != null)
            {
                if (string.IsNullOrEmpty(deliveryAddressinfo.Mobile))
                {
                    if (!string.IsNullOrEmpty(deliveryAddressinfo.Telephone))
                    {
                        if (deliveryAddressinfo.Telephone.Trim().Length > 19)
                        {
                            sendphone = deliveryAddressinfo.Telephone.Trim().Substring(0, 19);
                        }
                        else
                        {
                            sendphone = deliveryAddressinfo.Telephone.Trim();
                        }
                    }
                }
                else
                {
                    sendphone = deliveryAddressinfo.Mobile.Trim();
                }
            }
            if (!string.IsNullOrEmpty(ordercodes))
            {
                // Codes becomes a JSON-style array of quoted order codes, e.g. "A,B" gives
                // ["A","B"]; an empty input leaves Codes empty.
                var ordercode = ordercodes.Split(',');
                codes = "[";
                for (int i = 0; i < ordercode.Length; i++)
                {
                    if (i == ordercode.Length - 1)
                    {
                        codes = codes + "\"" + ordercode[i] + "\"";
                    }
                    else
                    {
                        codes = codes + "\"" + ordercode[i] + "\",";
                    }
                }
                codes = codes + "]";
            }
            // CpCode comes from the order's logistics company id, and User_id is always empty.
            cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            user_id = string.Empty;
            var orderParasViewEntity = new OrderParasViewEntity()
            {
                City = city,
                Province = province,
                Area = area,
                SourceFrom = sourceFrom,
                ConsigneePhone = consigneephone,
                SendPhone = sendphone,
                Codes = codes,
                ItemName = itemName,
                CpCode = cpCode,
                User_id = user_id,
                SellShopName = sellShopName,
                DeliveryAddress = deliveryAddressinfo
            };
            return orderParasViewEntity;
        }


        /// <summary>
        /// 京东区域限制检查返回值
        /// </summary>
        /// <param name="orderlist">订单信息</param>
        /// <param name="customercode">商家编码</param>
        /// <param name="selectedJdShopId">选中加载id</param>
        /// <param name="promieseType">承诺时效类型</param>
        private void CheckJD(IList<jalrero.PDDOrderPrint.DbEntity.Bill_order> orderlist, string customercode, string selectedJdShopId, string promieseType)
        {
            // messagelist is filled by the CheckJD overload run below; each of its keys is an
            // order to drop.
            var messagelist = new Dictionary<Bill_order, string>();
            var request = new BeltaRel.request.delivery.EtmsRangeCheckRequest();
            // The request carries fixed sale platform and goods type codes, the merchant code and
            // a send time from ToolServer.Taobao.TaobaoTime.
            request.SalePlat = "0010001";
            request.GoodsType = "1";
            request.CustomerCode = customercode;
            request.SendTime = ToolServer.Taobao.TaobaoTime;
            // The work runs behind a progress bar, through the CheckJD overload that takes these
            // five arguments.
            ExcuteUseProgessBar.Excute("京东快递匹配", new ExcuteDelegate(CheckJD), request, orderlist, messagelist, selectedJdShopId, promieseType);
            foreach (KeyValuePair<Bill_order, string> item in messagelist)
            {
                // Removal happens on the caller's list object, so LogisticsPrintedViewJD continues
                // without these orders even though nothing is returned.
                orderlist.Remove(item.Key);
            }

            if (messagelist != null && messagelist.Count > 0)
            {
                // The dropped orders are then listed to the user in a separate view.
                JdProvinceNoDeleveryView.initView(messagelist);
            }
        }

        #endregion 京东打印方法
    }

}
