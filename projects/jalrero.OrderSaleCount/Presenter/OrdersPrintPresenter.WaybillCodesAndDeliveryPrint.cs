/*
 * Requests electronic waybill numbers and sorting data for orders from the Taobao logistics API,
 * writes the returned values back onto the orders, and runs the delivery-print and preview flows.
 * UpdateLogicticsID, GetLogisticsID and GetNewDzmdCode each take their parameters from
 * GetOrderParas, build the JSON request text by string concatenation, call
 * ToolServer.Taobao.WuliuNew, and copy the waybill code, short address, city code and related
 * fields onto the same Bill_order instance they return. GetNewDzmdCodeLogic keeps one order per
 * logistics number, checks the subscription through IsBuyService, then calls GetNewDzmdCode,
 * GetBill and UpdateOrderLogisticNo for each order in turn. GetDistributeinfo asks for sorting
 * data for an existing waybill and uses ZTOSDK when the system has no shop of type Taobao or
 * Paipai. The print methods pass orders through _ChooseSalerPresenter.SaveOrder before the printer
 * and template grouping, and only then through the print services.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Enum;
using Renrafen.ToolBox.Tool;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.Enum;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using Renrafen.ToolBox.DbEntity;
using jalrero.OrderSaleCount.Common;
using System.Linq;


namespace jalrero.OrderSaleCount.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// 取得订单的淘宝物流编号
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public Bill_order UpdateLogicticsID(Bill_order order, int shopID, string ordercodes, bool isFenxiao)
        {
            // The number of comma-separated codes becomes the package_items count in the request.
            // For example, "A,B" gives 2. An empty string still splits into one element, so it
            // gives 1.
            string[] arryOrdercodes = ordercodes.Split(',');
            //物流sdk使用的一些变量
            OrderParasViewEntity orderParas = this.GetOrderParas(order, shopID, ordercodes, isFenxiao);
            // The delivery address is the sender side of the waybill. Only its Contact is used
            // here, and sendName stays empty when the order has no delivery address.
            Bill_deliveryAddress deliveryAddress = orderParas.DeliveryAddress;
            string sendName = string.Empty;
            if (deliveryAddress != null)
            {
                sendName = deliveryAddress.Contact;
            }
            

            string tmpConsigneeAddress = string.Empty;
            string tmpConsigneeName = string.Empty;

            if (order != null)
            {
                // The receiver fields are trimmed and have backslashes removed before they are
                // spliced into a JSON string literal, because a backslash there would start an
                // escape sequence. A null or empty field becomes an empty string.
                tmpConsigneeAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
                tmpConsigneeName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");
            }

            //在宝贝名称设定不完整的时候，赋宝贝名称初始值
            if (string.IsNullOrEmpty(orderParas.ItemName))
            {
                // A default name is needed because ItemName is dereferenced with Replace when the
                // request is built, and a null value would throw there.
                orderParas.ItemName = "示例商品";
            }

            WlbWaybillIFullupdateRequest request = new WlbWaybillIFullupdateRequest();
            // This builds the full-update JSON by hand. The item name also has ASCII double quotes
            // replaced with a full-width quote so the value cannot end the JSON string early.
            // Area, City, Province, ConsigneePhone and SourceFrom are dereferenced with Trim or
            // Replace, so GetOrderParas must fill them with non-null values. trade_order_list is
            // inserted without quotes, so orderParas.Codes must already be JSON array text.
            request.WaybillApplyFullUpdateRequest = "{\"consignee_address\":{\"address_detail\":\"" + tmpConsigneeAddress + "\",\"area\":\"" + orderParas.Area.Trim() + "\",\"city\":\"" + orderParas.City.Trim() + "\",\"province\":\"" + orderParas.Province.Trim() + "\"},\"consignee_name\":\"" + tmpConsigneeName + "\",\"consignee_phone\":\"" + orderParas.ConsigneePhone.Replace("\\", "") + "\",\"cp_code\":\"" + orderParas.CpCode + "\",\"order_channels_type\":\"" + orderParas.SourceFrom.Trim() + "\",\"package_items\":[{\"count\":\"" + arryOrdercodes.Length + "\",\"item_name\":\"" + orderParas.ItemName.Replace("\\", "").Replace("\"", "“") + "\"}],\"product_type\":\"" + orderParas.Producttype + "\",\"real_user_id\":\"" + orderParas.User_id + "\",\"send_name\":\"" + sendName + "\",\"send_phone\":\"" + orderParas.SendPhone + "\",\"trade_order_list\":" + orderParas.Codes + "}";

            // The call goes out under shopID's credentials. A null response skips every update,
            // and the order is returned unchanged.
            WlbWaybillIFullupdateResponse response = ToolServer.Taobao.WuliuNew.WlbWaybillIFullUpdate(request, shopID);
            //根据订单号获取淘宝物流编号
            if (response != null)
            {
                // An empty ErrMsg is the only success test. Any error text sends control to the
                // logging branch, and the order is left as it was.
                if (string.IsNullOrEmpty(response.ErrMsg))
                {
                    // When the update info is missing, nothing on the order changes, even though
                    // no error was reported.
                    WaybillApplyUpdateInfo info = response.WaybillApplyUpdateInfo;
                    if (info != null)
                    {
                        //获取淘宝的物流编号
                        order.Logisticsno = info.WaybillCode;

                        TradeOrderInfo tradeOrderInfo = info.TradeOrderInfo;

                        //简址、城市码赋值
                        WaybillAddress consigneeAddress = tradeOrderInfo.ConsigneeAddress;
                        // ShortAddress and ReCityCode both come from the platform's reply, not
                        // from local data. The city code is kept only when the reply contains a
                        // consignee address.
                        order.ShortAddress = tradeOrderInfo.ShortAddress;
                        if (consigneeAddress != null)
                        {
                            order.ReCityCode = consigneeAddress.CityCode.ToString();
                        }

                        //订单上的店铺
                        order.SellShopName = orderParas.SellShopName;
                        // Both destination fields get province and city joined with no separator.
                        // For example, "Zhejiang" and "Hangzhou" give "ZhejiangHangzhou".
                        order.HTKYDestAddress = orderParas.Province + orderParas.City;
                        order.STODesteAddress = orderParas.Province + orderParas.City;
                        // Normal marks a waybill obtained through this path. GetNewDzmdCode marks
                        // its orders as Cloud instead.
                        order.IsPackage = (int)Renrafen.ToolBox.Enum.PackageMadeTypes.Normal;
                    }
                }
                else
                {
                    // Both the API error and the carrier code with the order codes are logged, so
                    // a failed request can be matched to its orders.
                    Log.WriteLog("获取面单号接口错误：" + response.ErrMsg);
                    Log.WriteLog("获取面单号接口返回为空物流公司：" + orderParas.CpCode + "订单编号:" + ordercodes);
                }
            }
            // This is the same instance that was passed in, now changed in place when the call
            // succeeded.
            return order;
        }

        /// <summary>
        /// 取得订单的淘宝物流编号
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public Bill_order GetLogisticsID(Bill_order order, bool isJoin, int shopID, string ordercodes, bool isFenxiao)
        {
            // As in UpdateLogicticsID, the package item count equals the number of comma-separated
            // order codes.
            string[] arryOrdercodes = ordercodes.Split(',');
            OrderParasViewEntity orderParas = this.GetOrderParas(order, shopID, ordercodes, isFenxiao);
            Bill_deliveryAddress deliveryAddress = orderParas.DeliveryAddress;
            //发货省
            string sendProvince = string.Empty;
            //发货市
            string sendCity = string.Empty;
            //发货区
            string sendArea = string.Empty;
            //发货详细地址
            string sendStreetaddress = string.Empty;
            //发货人姓名
            string sendName = string.Empty;

            // The sender province, city, district and street come from the delivery address. They
            // are trimmed, the street also has backslashes removed, and all of them stay empty
            // when the address is null.
            if (deliveryAddress != null)
            {
                sendProvince = string.IsNullOrEmpty(deliveryAddress.Province) ? string.Empty : deliveryAddress.Province.Trim();
                sendCity = string.IsNullOrEmpty(deliveryAddress.City) ? string.Empty : deliveryAddress.City.Trim();
                sendArea = string.IsNullOrEmpty(deliveryAddress.District) ? string.Empty : deliveryAddress.District.Trim();
                sendStreetaddress = string.IsNullOrEmpty(deliveryAddress.Streetaddress) ? string.Empty : deliveryAddress.Streetaddress.Trim().Replace("\\", "");
                sendName = deliveryAddress.Contact;
            }

            string tmpConsigneeAddress = string.Empty;
            string tmpConsigneeName = string.Empty;
            // The Join* receiver fields are read even when isJoin is false, but they reach the
            // request only when isJoin is true.
            string tmpConsigneeJoinProvince = string.Empty;
            string tmpConsigneeJoinCity = string.Empty;
            string tmpConsigneeJoinArea = string.Empty;
            string tmpConsigneeJoinAddress = string.Empty;

            if (order != null)
            {
                tmpConsigneeAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
                tmpConsigneeName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");
                tmpConsigneeJoinProvince = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : order.JoinProvince.Trim();
                tmpConsigneeJoinCity = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : order.JoinCity.Trim();
                tmpConsigneeJoinArea = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : order.JoinArea.Trim();
                tmpConsigneeJoinAddress = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : order.JoinDetailAddress.Trim().Replace("\\", "");
            }

            WlbWaybillIGetRequest request = new WlbWaybillIGetRequest();
            // The request JSON is built in three appended pieces: cp_code, then shipping_address,
            // then trade_order_info_cols. Each piece before the last ends with a comma so the next
            // one follows directly.
            request.WaybillApplyNewRequest = "{\"cp_code\":\"" + orderParas.CpCode + "\",";

            // When isJoin is true, the order's own Join address is used as the shipping origin
            // instead of the delivery address. GetNewDzmdCodeLogic sets isJoin only for
            // subscriptions with CpType 2 and a positive quantity.
            if (isJoin)
            {
                request.WaybillApplyNewRequest += "\"shipping_address\":{\"province\":\"" + tmpConsigneeJoinProvince + "\",\"city\":\"" + tmpConsigneeJoinCity + "\",\"area\":\"" + tmpConsigneeJoinArea + "\",\"address_detail\":\"" + tmpConsigneeJoinAddress + "\"},";
            }
            else
            {
                request.WaybillApplyNewRequest += "\"shipping_address\":{\"province\":\"" + sendProvince + "\",\"city\":\"" + sendCity + "\",\"area\":\"" + sendArea + "\",\"address_detail\":\"" + sendStreetaddress + "\"},";
            }

            //在宝贝名称设定不完整的时候，赋宝贝名称初始值
            if (string.IsNullOrEmpty(orderParas.ItemName))
            {
                orderParas.ItemName = "示例商品";
            }

            // trade_order_info_cols always holds exactly one element here, and the trailing "}]}"
            // closes that element, the array and the outer object.
            request.WaybillApplyNewRequest += "\"trade_order_info_cols\":[{\"consignee_address\":{\"address_detail\":\"" + tmpConsigneeAddress + "\",\"area\":\"" + orderParas.Area.Trim() + "\",\"city\":\"" + orderParas.City.Trim() + "\",\"province\":\"" + orderParas.Province.Trim() + "\"},\"consignee_name\":\"" + tmpConsigneeName + "\",\"consignee_phone\":\"" + orderParas.ConsigneePhone.Replace("\\", "") + "\",\"order_channels_type\":\"" + orderParas.SourceFrom.Trim() + "\",\"package_items\":[{\"count\":\"" + arryOrdercodes.Length + "\",\"item_name\":\"" + orderParas.ItemName.Replace("\\", "").Replace("\"", "“") + "\"}],\"product_type\":\"" + orderParas.Producttype + "\",\"real_user_id\":\"" + orderParas.User_id + "\",\"send_name\":\"" + sendName + "\",\"send_phone\":\"" + orderParas.SendPhone + "\",\"trade_order_list\":" + orderParas.Codes + "}]}";

            // Unlike the full-update call, success here is judged by whether WaybillApplyNewCols
            // holds any entries, not by an error message.
            WlbWaybillIGetResponse response = ToolServer.Taobao.WuliuNew.WlbWaybillIGet(request, shopID);
            //根据订单号获取淘宝物流编号
            if (response != null)
            {
                if (response.WaybillApplyNewCols != null && response.WaybillApplyNewCols.Count > 0)
                {
                    // Each returned entry overwrites the same order fields, so with several
                    // entries the last one's waybill code, short address and other values are the
                    // ones kept.
                    foreach (var it in response.WaybillApplyNewCols)
                    {
                        //获取淘宝的物流编号
                        order.Logisticsno = it.WaybillCode;
                        order.ShortAddress = it.ShortAddress;
                        TradeOrderInfo tradeOrderInfo = it.TradeOrderInfo;
                        WaybillAddress consigneeAddress = tradeOrderInfo.ConsigneeAddress;
                        if (consigneeAddress != null)
                        {
                            order.ReCityCode = consigneeAddress.CityCode.ToString();
                        }

                        //订单上的店铺
                        order.SellShopName = orderParas.SellShopName;
                        order.HTKYDestAddress = orderParas.Province + orderParas.City;
                        order.STODesteAddress = orderParas.Province + orderParas.City;

                        // Package center data is copied here from the waybill reply.
                        // GetDistributeinfo returns the same kind of data on a separate object.
                        order.PackageCenterCode = it.PackageCenterCode;
                        order.PackageCenterName = it.PackageCenterName;

                        order.IsPackage = (int)Renrafen.ToolBox.Enum.PackageMadeTypes.Normal;
                        //取PrintConfig,拿到物流打印模板url
                        order.PrintConfig = it.PrintConfig;
                        //添加新增字段在线单号段信息ShippingBranchName
                        order.ShippingBranchName = it.ShippingBranchName;
                        // The CN_ fields record the shop, join flag and distribution flag that
                        // this waybill was requested with.
                        order.ShippingBranchCode = it.ShippingBranchCode;
                        order.CN_ShopID = shopID;
                        order.CN_IsJoin = isJoin;
                        order.CN_IsFenxiao = isFenxiao;
                    }
                }
                else
                {
                    // On failure the full request text is logged along with SubErrMsg, so the
                    // exact payload can be inspected.
                    Log.WriteLog("获取面单号接口错误,请求参数为：" + request.WaybillApplyNewRequest);
                    Log.WriteLog("获取面单号接口错误：" + response.SubErrMsg);
                    Log.WriteLog("获取面单号接口返回为空物流公司：" + orderParas.CpCode + "订单编号:" + ordercodes);
                }
            }
            return order;
        }

        /// <summary>
        /// 取得订单的淘宝云单号(菜鸟单号)
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public string GetNewDzmdCodeLogic(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList)
        {
            // The first pass keeps only the first order for each distinct Logisticsno. The inner
            // loop sets flag to true for each non-matching entry and to false on a match, then
            // stops. For example, logistics numbers [X, X, Y] keep the first X order and the Y
            // order.
            IList<Bill_order> orderSinglelogisticslist = new List<Bill_order>();
            bool flag;
            foreach (Bill_order _order in _billOrderList)
            {
                flag = false;
                if (orderSinglelogisticslist.Count > 0)
                {
                    foreach (var item in orderSinglelogisticslist)
                    {
                        if (item.Logisticsno == _order.Logisticsno)
                        {
                            flag = false;
                            break;
                        }
                        flag = true;
                    }
                }
                else
                {
                    flag = true;
                }
                if (flag)
                {
                    orderSinglelogisticslist.Add(_order);
                }
            }
            string _tip = string.Empty;
            string _code = string.Empty;
            IList<Bill_order> lstTmp;
            Bill_order tmporder;
            foreach (var order in orderSinglelogisticslist)
            {
                _tip = string.Empty;
                // Every stored order that shares this logistics number has its Ordercode joined
                // into _tip with commas. For example, codes A, B and C give "A,B,C". _tip stays
                // empty when no order is found.
                lstTmp = _orderListService.GetOrderByLogisticNo(order.Logisticsno);
                if (lstTmp != null && lstTmp.Count > 0)
                {
                    for (int k = 0; k < lstTmp.Count; k++)
                    {
                        if (k == lstTmp.Count - 1)
                        {
                            _tip += lstTmp[k].Ordercode;
                        }
                        else
                        {
                            _tip = _tip + lstTmp[k].Ordercode + ",";
                        }
                    }
                }
                bool isJoin = false;
                // IsBuyService is asked about the order's logistics company and its printing shop.
                // Only the first subscription entry and its first branch account are checked
                // below.
                List<WaybillApplySubscriptionInfo> info = IsBuyService(order.Logisticscompanyid,order.PrintedShopId);
                // With no subscription or no branch accounts, the purchase dialog opens and the
                // method returns an empty string at once. Orders handled earlier in the loop stay
                // updated and remain in updatedOrderList.
                if (info != null && info.Count > 0 && info[0].BranchAccountCols != null && info[0].BranchAccountCols.Count > 0)
                {
                    // Only CpType 2 is checked against the remaining quantity. Any other CpType
                    // continues with isJoin false, so the delivery address becomes the shipping
                    // origin.
                    if (info[0].CpType == 2)
                    {
                        if (info[0].BranchAccountCols[0].Quantity <= 0)
                        {
                            // A zero or negative quantity stops the whole batch with a message
                            // naming the logistics company. The remaining orders are not
                            // processed.
                            return order.Logisticscompany + "的可用单数是：0，需要找网点帮加单号。";
                        }
                        else
                        {
                            isJoin = true;
                        }

                    }
                }
                else
                {

                    AddDzmdInfoPresenter.BuyDzOrderPrint();
                    return "";

                }
                // GetNewDzmdCode changes and returns its order argument, so tmporder and order are
                // the same instance when GetBill receives them.
                tmporder = GetNewDzmdCode(order, _tip, order.PrintedShopId, isJoin);
                GetBill(order, tmporder, order.PrintedShopId);

                IList<Bill_order> list = new List<Bill_order>();

                list.Add(order);


                // The new logistics number is saved at once through a one-item list, so each order
                // is stored before the next request is made.
                ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNo(list);
                // updatedOrderList is supplied by the caller and only appended to, so it collects
                // the orders that finished before any early return.
                updatedOrderList.Add(order);
            }
            // A full run returns an empty string, the same value as the missing-subscription
            // branch. Only the zero-quantity branch returns text.
            return _code;
        }

        /// <summary>
        /// 取得订单的淘宝云单号(菜鸟单号)
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public Bill_order GetNewDzmdCode(Bill_order order, string orderCodes, int shopId, bool isJoin)
        {
            //云单号发货是否是分销标识
            bool isFenxiao = false;

            // The order counts as distribution when shopId matches any shop of type Paipai.
            // Otherwise isFenxiao stays false.
            int[] shopTypes = new int[] { (int)ShopTypes.Paipai };
            IList<Sys_shop> taobaoShops = ToolServer.ShopData.GetShopsBySys(shopTypes);

            foreach (var item in taobaoShops)
            {
                if (item.Id == shopId)
                {
                    isFenxiao = true;
                    break;
                }
            }

            // 云单号生成采用自增长方式
            int packageId = 0;
            // The package counter is read from user config. A missing or empty value leaves it at
            // 0.
            string id = ToolServer.ConfigData.GetUserConfig("AppConfig", "Package", "PackageId", "");
            if (!string.IsNullOrEmpty(id))
            {
                packageId = DataConvert.ToInt(id);
            }

            string ordercodes = string.Empty;
            // Each order code gets the suffix "E000" followed by packageId + 1. For example, "A,B"
            // with a stored value of 4 gives ["AE0005","BE0005"]. The array is built only when
            // orderCodes is non-empty.
            string[] str = orderCodes.Split(',');
            if (!string.IsNullOrEmpty(orderCodes))
            {
                ordercodes = "[";
                for (int i = 0; i < str.Length; i++)
                {
                    if (i == str.Length - 1)
                    {

                        ordercodes += "\"" + str[i] + "E000" + (packageId + 1) + "\"";
                    }
                    else
                    {
                        ordercodes += "\"" + str[i] + "E000" + (packageId + 1) + "\",";
                    }
                }
                ordercodes += "]";
            }

            //物流sdk使用的一些变量
            OrderParasViewEntity orderParas = this.GetOrderParas(order, shopId, orderCodes, isFenxiao);
            string _sendProvince = string.Empty;
            string _sendCity = string.Empty;
            string _sendArea = string.Empty;
            string _sendStreetaddress = string.Empty;
            string _sendName = string.Empty;
            Bill_deliveryAddress _deliveryAddress = orderParas.DeliveryAddress;
            if (_deliveryAddress != null)
            {
                _sendProvince = string.IsNullOrEmpty(_deliveryAddress.Province) ? string.Empty : _deliveryAddress.Province.Trim();
                _sendCity = string.IsNullOrEmpty(_deliveryAddress.City) ? string.Empty : _deliveryAddress.City.Trim();
                _sendArea = string.IsNullOrEmpty(_deliveryAddress.District) ? string.Empty : _deliveryAddress.District.Trim();
                _sendStreetaddress = string.IsNullOrEmpty(_deliveryAddress.Streetaddress) ? string.Empty : _deliveryAddress.Streetaddress.Trim().Replace("\\", "");

                _sendName = _deliveryAddress.Contact;
            }

            string tmpConsigneeAddress = string.Empty;
            string tmpConsigneeName = string.Empty;
            string tmpConsigneeJoinProvince = string.Empty;
            string tmpConsigneeJoinCity = string.Empty;
            string tmpConsigneeJoinArea = string.Empty;
            string tmpConsigneeJoinAddress = string.Empty;

            if (order != null)
            {
                tmpConsigneeAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");
                tmpConsigneeName = string.IsNullOrEmpty(order.Receivername) ? string.Empty : order.Receivername.Trim().Replace("\\", "");
                tmpConsigneeJoinProvince = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty : order.JoinProvince.Trim();
                tmpConsigneeJoinCity = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : order.JoinCity.Trim();
                tmpConsigneeJoinArea = string.IsNullOrEmpty(order.JoinArea) ? string.Empty : order.JoinArea.Trim();
                tmpConsigneeJoinAddress = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty : order.JoinDetailAddress.Trim().Replace("\\", "");
            }

            //在宝贝名称设定不完整的时候，赋宝贝名称初始值
            if (string.IsNullOrEmpty(orderParas.ItemName))
            {
                orderParas.ItemName = "示例商品";
            }

            //获取淘宝的构造请求对象

            WlbWaybillIGetRequest request = new WlbWaybillIGetRequest();

            // The request has the same layout as in GetLogisticsID, including the isJoin choice of
            // shipping origin. The differences are the suffixed trade_order_list and a count taken
            // from str.Length.
            request.WaybillApplyNewRequest = "{\"cp_code\":\"" + orderParas.CpCode + "\",";

            if (isJoin)
            {
                request.WaybillApplyNewRequest += "\"shipping_address\":{\"province\":\"" + tmpConsigneeJoinProvince + "\",\"city\":\"" + tmpConsigneeJoinCity + "\",\"area\":\"" + tmpConsigneeJoinArea + "\",\"address_detail\":\"" + tmpConsigneeJoinAddress + "\"},";
            }
            else
            {
                request.WaybillApplyNewRequest += "\"shipping_address\":{\"province\":\"" + _sendProvince + "\",\"city\":\"" + _sendCity + "\",\"area\":\"" + _sendArea + "\",\"address_detail\":\"" + _sendStreetaddress + "\"},";
            }

            if (string.IsNullOrEmpty(orderParas.ItemName))
            {
                orderParas.ItemName = "示例商品";
            }
            request.WaybillApplyNewRequest += "\"trade_order_info_cols\":[{\"consignee_address\":{\"address_detail\":\"" + tmpConsigneeAddress + "\",\"area\":\"" + orderParas.Area.Trim() + "\",\"city\":\"" + orderParas.City.Trim() + "\",\"province\":\"" + orderParas.Province.Trim() + "\"},\"consignee_name\":\"" + tmpConsigneeName + "\",\"consignee_phone\":\"" + orderParas.ConsigneePhone.Replace("\\", "") + "\",\"order_channels_type\":\"" + orderParas.SourceFrom.Trim() + "\",\"package_items\":[{\"count\":\"" + str.Length + "\",\"item_name\":\"" + orderParas.ItemName.Replace("\\", "").Replace("\"", "“") + "\"}],\"product_type\":\"" + orderParas.Producttype + "\",\"real_user_id\":\"" + orderParas.User_id + "\",\"send_name\":\"" + _sendName + "\",\"send_phone\":\"" + orderParas.SendPhone + "\",\"trade_order_list\":" + ordercodes + "}]}";

            WlbWaybillIGetResponse response = ToolServer.Taobao.WuliuNew.WlbWaybillIGet(request, shopId);

            //根据订单号获取淘宝返回的物流编号
            if (response != null)
            {
                if (response.WaybillApplyNewCols != null && response.WaybillApplyNewCols.Count > 0)
                {
                    // As in GetLogisticsID, the last returned entry's values are the ones left on
                    // the order. Here IsPackage is set to Cloud instead of Normal.
                    foreach (var it in response.WaybillApplyNewCols)
                    {
                        //获取淘宝的物流编号
                        order.Logisticsno = it.WaybillCode;
                        order.ShortAddress = it.ShortAddress;
                        TradeOrderInfo tradeOrderInfo = it.TradeOrderInfo;
                        WaybillAddress consigneeAddress = tradeOrderInfo.ConsigneeAddress;
                        if (consigneeAddress != null)
                        {
                            order.ReCityCode = consigneeAddress.CityCode.ToString();
                        }

                        //订单上的店铺
                        order.SellShopName = orderParas.SellShopName;
                        order.HTKYDestAddress = orderParas.Province + orderParas.City;
                        order.STODesteAddress = orderParas.Province + orderParas.City;
                        order.PackageCenterCode = it.PackageCenterCode;
                        order.PackageCenterName = it.PackageCenterName;
                        order.IsPackage = (int)Renrafen.ToolBox.Enum.PackageMadeTypes.Cloud;
                    }

                    // The counter advances and is saved only after a reply that holds entries. For
                    // example, 4 is stored as 5, so the next call uses suffix E0006. After a
                    // failure the same suffix is used again.
                    packageId += 1;
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "Package", "PackageId", packageId.ToString());
                }
                else
                {
                    // SubErrMsg and the unsuffixed order codes are logged. The order and the
                    // stored counter stay unchanged.
                    Log.WriteLog("获取面单号接口错误：" + response.SubErrMsg);
                    Log.WriteLog("获取面单号接口返回为空物流公司：" + orderParas.CpCode + "订单编号:" + orderCodes);
                }
            }

            return order;
        }

        /// <summary>
        /// 取得订单的分拣信息
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public Bill_order GetDistributeinfo(Bill_order order)
        {
            // The first Taobao shop is preferred, then the first Paipai shop. packageShop stays 0
            // when neither type exists, and 0 sends the method to the ZTOSDK branch.
            int packageShop = 0;
            //淘宝可访问的店铺
            int[] shopTypes = new int[] { (int)ShopTypes.Taobao };
            IList<Sys_shop> taobaoShops = ToolServer.ShopData.GetShopsBySys(shopTypes);
            if (taobaoShops.Count > 0)
            {
                packageShop = DataConvert.ToInt(taobaoShops[0].Id);
            }
            else
            {
                shopTypes = new int[] { (int)ShopTypes.Paipai };
                IList<Sys_shop> paipaiShops = ToolServer.ShopData.GetShopsBySys(shopTypes);
                if (paipaiShops.Count > 0)
                {
                    packageShop = DataConvert.ToInt(paipaiShops[0].Id);
                }
            }


            //构造订单实体
            Bill_order tmpBill_order = new Bill_order();

            //物流公司编码
            string cpCode = jalrero.OrderSaleCount.DbEntity.Enum.LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);

            //订单收件地址
            //订单收件地址的省
            string consigneeProvince = string.Empty;
            //订单收件地址的市
            string consigneeCity = string.Empty;
            //订单收件地址的区
            string consigneeArea = string.Empty;
            //详细地址
            string consigneeAddress = string.Empty;

            //根据区id获取对象
            Sys_sysDistrict dictricSys = null;
            //根据市id获取对象
            Sys_sysDistrict cityDistricSys = null;
            // The receiver region is worked out from the district record. If the district's parent
            // has Parentid 0, the id points to a city under a province, so only province and city
            // are set. Otherwise it points to an area, and the province comes from the parent
            // record.
            dictricSys = ToolServer.BaseData.GetDistrictById(order.Receiverdistrictid);
            if (dictricSys != null)
            {
                cityDistricSys = ToolServer.BaseData.GetDistrictById(dictricSys.Parentid);
                if (cityDistricSys != null)
                {
                    if (cityDistricSys.Parentid == 0)
                    {
                        consigneeCity = dictricSys.District;
                        consigneeProvince = dictricSys.Parent;
                    }
                    else
                    {
                        consigneeCity = dictricSys.Parent;
                        consigneeArea = dictricSys.District;
                        consigneeProvince = cityDistricSys.Parent;
                    }
                }
            }
            else if (order != null)
            {
                // When the district id does not resolve, the space-separated Receiverdistrict text
                // is used. For example, "P C A" fills province, city and area, and "P C" fills
                // only province and city. Any other part count leaves all three empty.
                string[] address = order.Receiverdistrict.Split(' ');
                if (address.Length == 3)
                {
                    consigneeProvince = address[0];
                    consigneeCity = address[1];
                    consigneeArea = address[2];
                }
                else if (address.Length == 2)
                {
                    consigneeProvince = address[0];
                    consigneeCity = address[1];
                }
            }

            //详细地址
            consigneeAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty : order.Receiverstreetaddress.Trim().Replace("\\", "");


            //发货省
            string logSendProvince = string.Empty;
            //发货市
            string logSendCity = string.Empty;
            //发货区
            string logSendArea = string.Empty;
            //发货详细地址
            string logSendAddress = string.Empty;

            //方便得到发货地址对象
            Bill_deliveryAddress deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);

            // The sender address is loaded separately from the order's Deliveryaddressid, with
            // each part trimmed and empty when it is missing.
            if (deliveryAddress != null)
            {
                logSendProvince = string.IsNullOrEmpty(deliveryAddress.Province) ? string.Empty : deliveryAddress.Province.Trim();
                logSendCity = string.IsNullOrEmpty(deliveryAddress.City) ? string.Empty : deliveryAddress.City.Trim();
                logSendArea = string.IsNullOrEmpty(deliveryAddress.District) ? string.Empty : deliveryAddress.District.Trim();
                logSendAddress = string.IsNullOrEmpty(deliveryAddress.Streetaddress) ? string.Empty : deliveryAddress.Streetaddress.Trim().Replace("\\", "");
            }

            if (packageShop != 0)
            {
                WlbWaybillIDistributeinfoRequest request = new WlbWaybillIDistributeinfoRequest();
                // One address pair is sent, keyed by the order code and the waybill number the
                // order already holds. The query uses packageShop's credentials, not the order's
                // own shop.
                request.WaybillDistributeInfoRequest = "{\"cp_code\":\"" + cpCode + "\",\"address_pairs\":[{\"trade_order_code\":\"" + order.Ordercode + "\",\"consignee_address\":{\"address_detail\":\"" + consigneeAddress + "\",\"area\":\"" + consigneeArea + "\",\"city\":\"" + consigneeCity + "\",\"province\":\"" + consigneeProvince + "\"},\"shipping_address\":{\"province\":\"" + logSendProvince + "\",\"city\":\"" + logSendCity + "\",\"area\":\"" + logSendArea + "\",\"address_detail\":\"" + logSendAddress + "\"},\"waybill_code\":\"" + order.Logisticsno + "\"}]}";
                WlbWaybillIDistributeinfoResponse response = ToolServer.Taobao.WuliuNew.WlbWaybillIDistributeinfo(request, packageShop);

                //根据订单号获取淘宝返回的物流目的地编码
                if (response != null)
                {
                    // An error reply is only logged, so the returned object keeps empty sorting
                    // fields.
                    if (response.IsError)
                    {
                        Log.WriteLog("获取分拣信息接口错误：" + response.SubErrMsg);
                    }
                    else
                    {
                        WaybillDistributeInfoResponse infoResponse = response.WaybillDistributeInfoResponse;
                        if (infoResponse != null)
                        {
                            List<WaybillDistributeInfo> info = infoResponse.WaybillDistributeInfos;

                            // Only the first returned entry is used. Its ErrorMsg is logged, but
                            // its fields are still copied.
                            if (info != null && info.Count > 0)
                            {
                                //包裹中心编码
                                tmpBill_order.PackageCenterCode = info[0].PackageCenterCode;

                                //包裹中心名称
                                tmpBill_order.PackageCenterName = info[0].PackageCenterName;

                                //简址
                                tmpBill_order.ShortAddress = info[0].ShortAddress;

                                if (!string.IsNullOrEmpty(info[0].ErrorMsg))
                                {
                                    Log.WriteLog("订单编号:" + order.Ordercode + "获取分拣信息接口返回后的错误：" + info[0].ErrorMsg);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //非淘宝店铺无法取得分拣信息，采用ZTO简单分拣

                //省市区
                string orisendarea = logSendProvince + "," + logSendCity + "," + logSendArea;

                //省市区
                string destconsigneearea = consigneeProvince + "," + consigneeCity + "," + consigneeArea;

                // The text returned by GetRemaike2 is used directly as the short address for this
                // fallback.
                string short2 = ZTOSDK.PostDateFunc.GetRemaike2(orisendarea, logSendAddress, destconsigneearea, consigneeAddress, false);
                tmpBill_order.ShortAddress = short2;
            }

            // A new Bill_order is returned with only the package center code, package center name
            // and short address possibly set. The input order is never changed.
            return tmpBill_order;
        }

        /// <summary>
        /// 包裹已打印
        /// </summary>
        /// <param name="isUnite">是否联运</param>
        /// <param name="billOrderList">订单列表</param>
        public void DeliveryPrinted(IList<Bill_order> billOrderList, bool isUnite)
        {
            #region 检查包裹未打印状态
            IList<Bill_order> tmp = new List<Bill_order>();
            Bill_order dborder;
            foreach (var item in billOrderList)
            {
                // Each order is re-read from storage by Id, and the result is dereferenced
                // directly, so every Id must belong to a stored order.
                dborder = _orderListService.GetOrder(item.Id);
                if (dborder.Isdeliveryprinted == 0)
                {
                    tmp.Add(dborder);
                }
            }
            #endregion

            //验证单主的制单人是否为空
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);

            //根据店铺绑定的物流打印机和发货模板 打包订单
            Dictionary<string, IList<Bill_order>> printNameAndOrderList = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, true, isUnite);

            //物流打印出库
            _ordersPrintDeliveryService.DeliveryPrinted(printNameAndOrderList, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);

            //上传包裹打印数量
            UploadPrintedNums(billOrderList.Count, false);
        }

        /// <summary>
        /// 包裹已打印--预览
        /// </summary>
        /// <param name="isUnite">是否联运</param>
        public void DeliveryPrintedView(IList<Bill_order> billOrderList, bool isUnite)
        {
            // This builds a comma-separated list of shop ids in the order they first appear,
            // starting with the first order's shop.
            string shopids = string.Empty;
            for (int i = 0; i < billOrderList.Count; i++)
            {

                if (i == 0)
                {
                    int shopid = billOrderList[i].Shopid;
                    shopids = shopid.ToString();
                }
                else if (!shopids.Contains(billOrderList[i].Shopid.ToString()))
                {
                    shopids = shopids + "," + billOrderList[i].Shopid.ToString();
                }
            }
            string[] arryShopids = shopids.Split(',');

            //验证单主的制单人是否为空
            billOrderList = _ChooseSalerPresenter.SaveOrder(billOrderList, false);

            //根据店铺绑定的物流打印机和发货模板 打包订单
            Dictionary<string, IList<Bill_order>> printNameAndOrderList = _ChoosePrinterAndTmpPresenter.SaveAndUniteOrder(billOrderList, false, isUnite);

            //物流打印预览
            _ordersPrintDeliveryService.DeliveryPrintedView(printNameAndOrderList, _ChoosePrinterAndTmpPresenter.Printer, _ChoosePrinterAndTmpPresenter.InvoiceTmp);

        }

        /// <summary>
        /// 获取包裹二维码URL
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public string GetQrcodeUrl(int shopid)
        {
            // Both failure cases log a message and return an empty string. Callers get no other
            // signal that the request failed.
            string strUrl = string.Empty;
            MaPackcodeCreateRequest request = new MaPackcodeCreateRequest();
            // The request is sent empty, and the shop id alone picks the credentials used to
            // create the package code.
            MaPackcodeCreateResponse response = ToolServer.Taobao.Ma.MaPackcodeCreate(request, shopid);
            if (response == null)
            {
                Log.WriteLog("没有可获取的二维码图片链接");
                return strUrl;
            }
            else if (!string.IsNullOrEmpty(response.ErrMsg))
            {
                Log.WriteLog("获取生成包裹码二维码图片链接失败,失败原因：" + response.ErrMsg);
                return strUrl;
            }
            // On success the QR code URL from the reply is returned as it is.
            strUrl = response.Qrcodeurl;
            return strUrl;
        }

        /// <summary>
        /// 选择店铺--物流面单循环打印
        /// </summary>
        public void LogisticsPluralityPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> printNameAndSinglePrintInfo)
        {
            // SaveOrder checks each order's creator and returns the grouped dictionary. That
            // returned dictionary is the one passed to the printer service.
            printNameAndSinglePrintInfo = _ChooseSalerPresenter.SaveOrder(printNameAndSinglePrintInfo);
            _ordersPrintLogisticsPluralityService.LogisticsPrinted(printNameAndSinglePrintInfo);
        }


        /// <summary>
        /// 循环打印--预览
        /// </summary>
        public void LogisticsPluralityPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            // The preview path saves orders the same way, then passes the returned dictionary to
            // the preview service instead of the print service.
            dicPrintNoAndOrderList = _ChooseSalerPresenter.SaveOrder(dicPrintNoAndOrderList);
            _ordersPrintLogisticsPluralityService.LogisticsPrintedView(dicPrintNoAndOrderList);
        }
    }
}
