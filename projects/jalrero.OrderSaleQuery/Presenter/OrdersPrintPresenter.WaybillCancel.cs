/*
 * Talks to the platform's electronic waybill service and to carrier SDKs while printing orders.
 * CheckPrint builds a print-check request from GetOrderParas, which resolves addresses, phones,
 * product type and seller id. GetProductType, GetUserId and GetFenxiaoUserId cache their service
 * answers in user config, so later calls skip the remote lookup. Cancel and CancelMailNo first
 * reduce the selected orders to one per tracking number, then cancel each number through
 * CancelPrintedOrder or a carrier SDK. On success they clear and save every order carrying that
 * number. GetBill copies print-time fields onto the record to be saved, and IsBuyService fetches
 * carrier subscription info.
 */
namespace jalrero.OrderSaleQuery.Presenter {
    #region
    using System;
    using System.Collections.Generic;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.DbEntity;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using Jalrero.OrderCommon.DzmdInfo.IPresenter;
    using IPresenter;
    using IService;
    using View;
    using Common;
    using DbEntity;
    using DbEntity.ViewEntity;
    using OBTEVO;
    using ZTOSDK;
    using YunDaSDK;
    using DbEntity.Enum;
    using Top.Api.Domain;
    using Top.Api.Request;
    using Top.Api.Response;
    #endregion


    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter {

        /// <summary>
        /// 打印校验接口
        /// </summary>
        /// <param name="order">订单实体类</param>
        /// <param name="shopID">店铺ID</param>
        /// <param name="wayBillCode">电子面单号</param>
        /// <returns>消息</returns>
        public string CheckPrint(Bill_order order, int shopID, string wayBillCode, bool isJoin, bool isFenxiao) {
            // An empty result means no notice and no error came back, including when the service
            // returns no response at all.
            string _msg = string.Empty;
            //获取订单参数
            OrderParasViewEntity orderParas = GetOrderParas(order, shopID,"",isFenxiao);
            //发货地址信息
            Bill_deliveryAddress _subBillDeliveryAddress = orderParas.DeliveryAddress;
            // Sender fields come from the shop's delivery address; without one they stay empty and
            // the JSON is still built with empty values.
            string _itemProvince = string.Empty;
                string _itemCity = string.Empty;
                string _itemArea = string.Empty;
                string _itemDetailAddress = string.Empty;
            string _senderName = string.Empty;
            if(_subBillDeliveryAddress!=null)
            {
                _itemProvince = string.IsNullOrEmpty(_subBillDeliveryAddress.Province) ?
                        string.Empty : _subBillDeliveryAddress.Province.Trim();
                _itemCity = string.IsNullOrEmpty(_subBillDeliveryAddress.City) ? string.Empty :
                    _subBillDeliveryAddress.City.Trim();
                _itemArea = string.IsNullOrEmpty(_subBillDeliveryAddress.District) ?
                        string.Empty : _subBillDeliveryAddress.District.Trim();
                _itemDetailAddress = string.IsNullOrEmpty(_subBillDeliveryAddress.Streetaddress) ? string.Empty :
                        _subBillDeliveryAddress.Streetaddress.Trim().Replace("\\", "");
                _senderName = _subBillDeliveryAddress.Contact;
                }
            // The Join* fields hold the alternate shipping address used when isJoin is true;
            // ShortAddress is copied without trimming.
            string _consigneeAddress = string.Empty;
                string _consigneeName = string.Empty;
                string _provice = string.Empty;
                string _city = string.Empty;
                string _area = string.Empty;
                string _detailaddress = string.Empty;
                string _shortAddress = string.Empty;
            if(order!=null)
            {
                _consigneeAddress = string.IsNullOrEmpty(order.Receiverstreetaddress) ? string.Empty :
                    order.Receiverstreetaddress.Trim().Replace("\\", "");
                _consigneeName = string.IsNullOrEmpty(order.Receivername) ? string.Empty :
                   order.Receivername.Trim().Replace("\\", "");
                _provice = string.IsNullOrEmpty(order.JoinProvince) ? string.Empty :
                       order.JoinProvince.Trim();
                _city = string.IsNullOrEmpty(order.JoinCity) ? string.Empty : order.JoinCity.Trim();
                _area = string.IsNullOrEmpty(order.JoinArea) ? string.Empty :
                        order.JoinArea.Trim();
                _detailaddress = string.IsNullOrEmpty(order.JoinDetailAddress) ? string.Empty :
                       order.JoinDetailAddress.Trim().Replace("\\", "");
                _shortAddress = string.IsNullOrEmpty(order.ShortAddress) ? string.Empty : order.ShortAddress;
            }
            // Consignee province, city and area come from the district resolved in orderParas,
            // while the consignee street and name come straight from the order.
            WlbWaybillIPrintRequest _request = new WlbWaybillIPrintRequest();
            // cp_code comes from the order's company id; the error log below uses
            // orderParas.CpCode, which GetOrderParas derives from the same id.
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            _request.WaybillApplyPrintCheckRequest += "{\"cp_code\":\"" + cpCode +
                                              "\",\"print_check_info_cols\":[{\"consignee_address\":{\"address_detail\":\"" +
                                              _consigneeAddress + "\",\"area\":\"" + orderParas.Area.Trim() +
                                              "\",\"city\":\"" + orderParas.City.Trim() +
                                              "\",\"province\":\"" + orderParas.Province.Trim() + "\"}," +
                                              "\"consignee_name\":\"" + _consigneeName + "\",\"consignee_phone\":\"" +
                                              orderParas.ConsigneePhone.Replace("\\", "") +
                                              "\",\"product_type\":\"" + orderParas.Producttype +
                                              "\",\"real_user_id\":\"" + orderParas.User_id +
                                              "\",\"send_name\":\"" + _senderName + "\",\"send_phone\":\"" +
                                              orderParas.SendPhone + "\",";
            // isJoin picks the shipping address: the order's Join* fields when true, otherwise the
            // delivery address. Both branches end with a comma so short_address can follow.
            if (isJoin)
            {
                _request.WaybillApplyPrintCheckRequest += "\"shipping_address\":{\"province\":\"" + _provice +
                                                  "\",\"city\":\"" + _city + "\",\"area\":\"" +
                                                  _area + "\",\"address_detail\":\"" + _detailaddress + "\"},";
            }
            else
            {
                _request.WaybillApplyPrintCheckRequest += "\"shipping_address\":{\"province\":\"" + _itemProvince +
                                                  "\",\"city\":\"" + _itemCity + "\",\"area\":\"" +
                                                  _itemArea + "\",\"address_detail\":\"" + _itemDetailAddress + "\"},";
            }

            // Closes the single print_check_info_cols entry and the outer object, e.g. the body
            // ends with "short_address":"","waybill_code":"W1"}]}.
            _request.WaybillApplyPrintCheckRequest += "\"short_address\":\"" + _shortAddress + "\"," +
                                              "\"waybill_code\":\"" + wayBillCode + "\"}]}";
            // The remote check is made for the given shop id.
            WlbWaybillIPrintResponse _rsp = Taobao.WuliuNew.WlbWaybillIPrint(_request, shopID);
                if (_rsp != null) {
                // With no error, the first check-info entry whose NoticeMessage is non-null
                // becomes the result. The test reduces to a null check, so an empty notice also
                // ends the scan and gives an empty result.
                if (string.IsNullOrEmpty(_rsp.ErrMsg)) {//没有报错信息
                    IList<WaybillApplyPrintCheckInfo> _waybillApplyPrintCheckInfos = _rsp.WaybillApplyPrintCheckInfos;
                    foreach (WaybillApplyPrintCheckInfo info in _waybillApplyPrintCheckInfos) {
                        if (!string.IsNullOrEmpty(info.NoticeMessage) || info.NoticeMessage != null)
                        {
                            _msg = info.NoticeMessage;
                            break;
                        }
                    }
                }
                else {
                    // On error the sub-error text is returned and logged together with the carrier
                    // code and waybill number.
                    _msg = _rsp.SubErrMsg;
                    Log.WriteLog("打印校验接口错误：" + _rsp.SubErrMsg);
                    Log.WriteLog("打印校验接口返回为空物流公司："+orderParas.CpCode+"电子面单号:"+wayBillCode);
                }
            }
            return _msg;
        }


        /// <summary>
        /// 取消有订单号的电子面单
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string CancelMailNo(IList<Bill_order> _billOrderList,ref IList<Bill_order> updatedOrderList)
        {
            // Holds the first order seen for each distinct Logisticsno, so each tracking number is
            // cancelled once even when several selected orders share it.
            IList<Bill_order> deletedBillOrderList = new List<Bill_order>();
            bool isExist = false;
            // isExist ends true only when no kept order has the same number: a match sets it false
            // and breaks, otherwise the last comparison leaves it true. Example: numbers A, B, A
            // keep the first A and B.
            foreach (Bill_order _temp in _billOrderList)
            {
                isExist = false;
                if (deletedBillOrderList.Count>0)
                {
                    foreach (Bill_order _deletedItem in deletedBillOrderList)
                    {
                        if (_deletedItem.Logisticsno==_temp.Logisticsno)
                        {
                            isExist = false;
                            break;
                        }
                        else {
                            isExist = true;
                        }
                    }
                }
                else {
                    isExist = true;
                }
                if (isExist==true)
                {
                    deletedBillOrderList.Add(_temp);
                }
            }
            string msg = string.Empty;
            // Accumulates every order cleared across all tracking numbers. updatedOrderList is
            // pointed at it after each success, so the caller's list is left as it was when
            // nothing is cancelled.
            List<Bill_order> cancelledOrders = new List<Bill_order>();
            foreach (Bill_order _order in deletedBillOrderList)
            {
                string orderCodes = string.Empty;
                string logistics_type = string.Empty;
                #region
                // The carrier is picked by substring of the print template name, checked in this
                // order. A name matching none leaves logistics_type empty, and no cancel branch
                // below runs for that number.
                if (_order.Logisticsprinttmpname.Contains("圆通"))
                {
                    logistics_type = "圆通";
                }
                else if (_order.Logisticsprinttmpname.Contains("中通"))
                {
                    logistics_type = "中通";
                }
                else if (_order.Logisticsprinttmpname.Contains("申通"))
                {
                    logistics_type = "申通";
                }
                else if (_order.Logisticsprinttmpname.Contains("韵达"))
                {
                    logistics_type = "韵达";
                }
                // The account is stored as customer and password joined by an underscore, e.g.
                // "c1_p1" gives customer c1 and password p1.
                String account = GetAccount(logistics_type);
                string customer = string.Empty;
                string passwd = string.Empty;
                if (!string.IsNullOrEmpty(account))
                {
                    string[] accounts = account.Split('_');
                    if (accounts.Length > 0)
                    {
                        customer = accounts[0];
                        passwd = accounts[1];
                    }
                }
                // When credentials are missing, the account entry presenter is started for this
                // carrier and the account is read again.
                if (string.IsNullOrEmpty(customer) || string.IsNullOrEmpty(passwd))
                {
                    //款客户信息为空
                    AddKdInfoPresenter.Start(logistics_type);
                    account = GetAccount(logistics_type);
                    if (!string.IsNullOrEmpty(account))
                    {
                        string[] accounts = account.Split('_');
                        if (accounts.Length > 0)
                        {
                            customer = accounts[0];
                            passwd = accounts[1];
                        }
                    }
                    if (string.IsNullOrEmpty(customer) || string.IsNullOrEmpty(passwd))
                    {
                        // Still missing returns an empty string at once. Messages gathered for
                        // earlier numbers are dropped, later numbers are not processed, and orders
                        // already cleared stay cleared.
                        return "";
                    }
                }
                #endregion
                // All stored orders with this tracking number, not just the selected ones, are
                // cancelled and cleared together.
                IList<Bill_order> deleteOrder = _orderListService.GetOrderByLogisticNo(_order.Logisticsno);
                if (deleteOrder.Count > 0)
                {
                    // Builds a comma-joined code list with no trailing comma, e.g. codes 11 and 12
                    // give "11,12".
                    for (int i = 0; i < deleteOrder.Count; i++)
                    {
                        if (i == deleteOrder.Count - 1)
                        {
                            orderCodes += deleteOrder[i].Ordercode;
                        }
                        else
                        {
                            orderCodes = orderCodes + deleteOrder[i].Ordercode + ",";
                        }
                    }
                }
                string response = string.Empty;
                // Collects the orders cleared for this tracking number only; each carrier branch
                // fills it on success.
                IList<Bill_order> updatedOrder = new List<Bill_order>();
                //圆通
                if (logistics_type == "圆通")
                {
                    // Sends the credentials, tracking number and joined order codes. The XML reply
                    // is mapped to CancelResponse, and a reply that does not map gives null, so
                    // neither a message nor a clear happens.
                    response = OBTEVO.InterfaceAPI.MailNoCancel(customer, passwd, _order.Logisticsno, orderCodes);
                    CancelResponse yto_response =
                            OBTEVO.InterfaceAPI.Xml2Object(
                            typeof(CancelResponse), response) as CancelResponse;
                    if (yto_response != null)
                    {
                        if (yto_response.success == "true")
                        {
                            // On success only the orders sharing this tracking number are cleared.
                            // The cleared list is also added to updatedOrderList.
                            foreach (Bill_order order in deleteOrder)
                            {
                                order.Logisticsno = "";
                                order.Logisticscompany = "";
                                order.IsPackage = 0;
                                updatedOrder.Add(order);
                            }
                            // Saves the cleared orders through the shared presenter before they
                            // join the cumulative list.
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                            cancelledOrders.AddRange(updatedOrder);
                            updatedOrderList = cancelledOrders;
                        }
                        else
                        {
                            // Failure reasons are appended with a semicolon after each, so the
                            // result reads "reason1;reason2;".
                            msg = msg + yto_response.reason + ";";
                        }
                    }
                }

                //中通
                if (logistics_type == "中通")
                {
                    // This carrier cancels by order id only: the comma-joined codes go in id, and
                    // the tracking number is not sent.
                    CancelEntity cancel = new CancelEntity();
                    cancel.id = orderCodes;
                    cancel.remark = "";
                    response = ZTOSDK.PostDateFunc.OrderCancel(customer, passwd, cancel);
                    ResponseEntity zto_response = ZTOSDK.JsonClassDic.JsonStringToEntity(
                        response, typeof(ResponseEntity)) as ResponseEntity;
                    if (zto_response != null)
                    {
                        // Success is the string "true" in Result; otherwise Remark is appended to
                        // the message.
                        if (zto_response.Result == "true")
                        {
                            foreach (Bill_order order in deleteOrder)
                            {
                                order.Logisticsno = "";
                                order.Logisticscompany = "";
                                order.IsPackage = 0;
                                updatedOrder.Add(order);
                            }
                            ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                            cancelledOrders.AddRange(updatedOrder);
                            updatedOrderList = cancelledOrders;
                        }
                        else
                        {
                            msg = msg + zto_response.Remark + ";";
                        }
                    }
                }

                //韵达
                if (logistics_type == "韵达")
                {
                    // Builds a single order entry holding the joined codes and the tracking
                    // number, serialised to XML as the request payload.
                    Orders orders = new Orders();
                    List<YunDaSDK.Order> orderd = new List<YunDaSDK.Order>();
                    YunDaSDK.Order order = new YunDaSDK.Order();
                    order.order_serial_no = orderCodes;
                    order.mailno = _order.Logisticsno;
                    orderd.Add(order);
                    orders.order = orderd;

                    response = YunDaSDK.InterfaceAPI.CancelOrder(new RequestVO
                    {
                        partnerid = customer,
                        password = passwd,
                        version = "1.0",
                        request = "cancel_order",
                        xmldata = DataTransform.obj2Xml(
                        typeof(Orders),
                        orders)
                    });
                    ResponseVO yunDaresponse = DataTransform.Deserialize(
                        typeof(ResponseVO), response) as ResponseVO;
                    ResponseData der = yunDaresponse != null ? yunDaresponse.responseData : null;
                    // Here status "0" is the failure case and its msg is appended. Any other
                    // status with response data clears the orders, and a missing or unparsed
                    // response does neither.
                    if (der != null && der.status == "0")
                    {
                        msg = msg + der.msg + ";";
                    }
                    else if (der != null)
                    {
                        foreach (Bill_order order1 in deleteOrder)
                        {
                            order1.Logisticsno = "";
                            order1.Logisticscompany = "";
                            order1.IsPackage = 0;
                            updatedOrder.Add(order1);
                        }
                        ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                        cancelledOrders.AddRange(updatedOrder);
                        updatedOrderList = cancelledOrders;
                    }
                }
            }
            return msg;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="_billOrderList"></param>
        /// <param name="updatedOrderList"></param>
        /// <returns></returns>
        public string Cancel(IList<Bill_order> _billOrderList, ref IList<Bill_order> updatedOrderList) {
            // Same per-tracking-number dedup as CancelMailNo: only the first order for each
            // Logisticsno is kept.
            IList<Bill_order> deletedBillOrderList = new List<Bill_order>();
            bool isExist = false;
            foreach (Bill_order _temp in _billOrderList) {
                isExist = false;
                if (deletedBillOrderList.Count > 0) {
                    foreach (Bill_order _deletedItem in deletedBillOrderList) {
                        if (_deletedItem.Logisticsno == _temp.Logisticsno) {
                            isExist = false;
                            break;
                        }
                        else {
                            isExist = true;
                        }
                    }
                }
                else {
                    isExist = true;
                }
                if (isExist == true) {
                    deletedBillOrderList.Add(_temp);
                }

            }

            string msg = string.Empty;
            List<Bill_order> cancelledOrders = new List<Bill_order>();
            // Unlike CancelMailNo, cancellation goes through the platform waybill service via
            // CancelPrintedOrder, with no carrier account needed.
            foreach (Bill_order _order in deletedBillOrderList) {
                //获取订单编码字符串
                string orderCodes = string.Empty;
                // Order codes of all stored orders sharing the number, comma-joined with no
                // trailing comma.
                IList<Bill_order> ordersByLogisticNo =
                        _orderListService.GetOrderByLogisticNo(_order.Logisticsno);
                if (ordersByLogisticNo.Count > 0) {
                    for (int j = 0; j < ordersByLogisticNo.Count; j++) {
                        if (j == ordersByLogisticNo.Count - 1) {
                            orderCodes += ordersByLogisticNo[j].Ordercode;
                        }
                        else {
                            orderCodes += ordersByLogisticNo[j].Ordercode + ",";
                        }
                    }
                }
                // The cancel is made for the shop recorded in PrintedShopId when the waybill was
                // printed.
                string retMsg = CancelPrintedOrder(_order, orderCodes, _order.Logisticsno, _order.PrintedShopId);
                // An empty retMsg means success. Only then are the orders sharing this number
                // cleared and saved, and updatedOrderList holds every such group.
                if (string.IsNullOrEmpty(retMsg)) {
                    IList<Bill_order> updatedOrder = new List<Bill_order>();
                    foreach (Bill_order order in ordersByLogisticNo) {
                        order.Logisticsno = "";
                        order.Logisticscompany = "";
                        order.IsPackage = 0;
                        updatedOrder.Add(order);
                    }
                    ShipTmpAndLogisticNoPresenter.UpdateOrderLogisticNoByCancel(updatedOrder);
                    cancelledOrders.AddRange(updatedOrder);
                    updatedOrderList = cancelledOrders;
                }
                else {
                    // Each failure message is followed by a semicolon.
                    msg = msg + retMsg + ";";
                }
            }
            return msg;
        }


        /// <summary>
        /// Returns an empty string on success. Otherwise, and when the service gives no response,
        /// it returns a message naming the waybill.
        /// </summary>
        public string CancelPrintedOrder(Bill_order order, string orderCodes,
            string wayBillCodes, int shopId) {
            string retMsg = string.Empty;
            string jsonTradeOrders = string.Empty;
            // IsPackage 1 marks a combined-print order; its trade order ids get a suffix built
            // from a package id.
            if (order.IsPackage == 1) {
                //合单打印
                int _id = 0;
                //先获取订单打包标识
                string packId = ConfigData.GetUserConfig("AppConfig", "Package",
                                                         order.Ordercode, "");
                if (!string.IsNullOrEmpty(packId)) {
                    _id = DataConvert.ToInt(packId);
                }
                else {
                    //再获取公用打包标识
                    packId = ConfigData.GetUserConfig("AppConfig", "Package", "PackageId", "");
                    if (!string.IsNullOrEmpty(packId)) {
                        _id = DataConvert.ToInt(packId);
                    }
                }
                // The split runs before the emptiness check, but its result is only used when
                // orderCodes has text.
                string[] orderCodeArray = orderCodes.Split(',');
                // With empty orderCodes, jsonTradeOrders stays empty and the trade_order_list
                // value in the request is an empty list.
                if (!string.IsNullOrEmpty(orderCodes)) {
                    jsonTradeOrders = "[";
                    for (int i = 0; i < orderCodeArray.Length; i++) {
                        if (i == orderCodeArray.Length - 1) {
                            // Each code gets "E000" and the id appended, e.g. code 123 with id 5
                            // becomes "123E0005". Only the last item has no trailing comma.
                            jsonTradeOrders += "\"" + orderCodeArray[i] + "E000" + _id + "\"";
                        }
                        else {
                            jsonTradeOrders += "\"" + orderCodeArray[i] + "E000" + _id + "\",";
                        }
                    }
                    jsonTradeOrders += "]";
                }

            }
            else {
                // Non-package orders send the codes unchanged, e.g. "11,12" becomes ["11","12"].
                if (!string.IsNullOrEmpty(orderCodes)) {
                    string[] _codes = orderCodes.Split(',');
                    jsonTradeOrders = "[";
                    for (int i = 0; i < _codes.Length; i++) {
                        if (i == _codes.Length - 1) {
                            jsonTradeOrders += "\"" + _codes[i] + "\"";
                        }
                        else {
                            jsonTradeOrders += "\"" + _codes[i] + "\",";
                        }
                    }
                    jsonTradeOrders += "]";
                }
            }
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            string uid = string.Empty;
            // The shop's Sysid decides which seller id lookup runs: 1 uses GetUserId and any other
            // value GetFenxiaoUserId. Both read and write the same cached config key.
            Sys_shop shopback = ShopData.GetShopById(shopId);
            if (shopback.Sysid == 1) {//淘宝
                uid = GetUserId(shopId);
            }
            else {//分销
                uid = GetFenxiaoUserId(shopId);
            }

            WlbWaybillICancelRequest _request = new WlbWaybillICancelRequest();
            // Example body:
            // {"cp_code":"X","real_user_id":"9","trade_order_list":["11"],"waybill_code":"W1"}.
            _request.WaybillApplyCancelRequest = "{\"cp_code\":\"" + cpCode + "\",\"real_user_id\":\"" + uid +
                                                "\",\"trade_order_list\":" + (string.IsNullOrEmpty(jsonTradeOrders) ? "[]" : jsonTradeOrders) + ",\"waybill_code\":\"" +
                                                wayBillCodes + "\"}";
            // The remote cancel call is made for the given shop id.
            WlbWaybillICancelResponse _rsp = Taobao.WuliuNew.WlbWaybillICancel(_request, shopId);
                if (_rsp != null) {
                    if (string.IsNullOrEmpty(_rsp.ErrMsg)) {
                        // A response with no error but CancelResult false yields a failure
                        // message; true leaves retMsg empty.
                        if (!_rsp.CancelResult) {
                            retMsg = "取消电子面单：" + wayBillCodes + "失败";
                        }
                    }
                    else {
                        Log.WriteLog("取消电子面单号接口错误：" + _rsp.SubErrMsg);
                        Log.WriteLog("取消电子面单号接口返回为空物流公司：" + cpCode + "电子面单号:" + wayBillCodes);
                        // On a service error, the sub-error text is logged and also embedded in
                        // the returned message.
                        retMsg = "取消电子面单：" + wayBillCodes + "错误，原因：" + _rsp.SubErrMsg;
                    }

                }
                else {
                    // A null response is treated as a failed cancel and gets the same message as a
                    // rejected one.
                    retMsg = "取消电子面单：" + wayBillCodes + "失败";
                }
            return retMsg;
        }


        /// <summary>
        /// 声明此次打印将要保存的电子面单打印记录对象
        /// </summary>
        /// <param name="bill"></param>
        /// <param name="order"></param>
        public void GetBill(Bill_order bill, Bill_order order, int shopID) {
            // Copies print-related fields from order onto bill, the record to be saved for this
            // print; bill is changed in place.
            bill.Logisticsno = order.Logisticsno;
            bill.ShortAddress = order.ShortAddress;
            bill.ReCityCode = order.ReCityCode;
            bill.SellShopName = order.SellShopName;
            bill.HTKYDestAddress = order.HTKYDestAddress;
            bill.STODesteAddress = order.STODesteAddress;
            bill.BuyerShopName = order.Buyernick;
            // Price and quantity come from bill's own Payment and Nums, not from order.
            bill.ItemPrice = bill.Payment;
            bill.ItemNums = bill.Nums;
            // Month account and card number come from the ShipTemplate section of the user config
            // and default to empty.
            bill.MonthAccount = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "MonthAccount", "");
            bill.CardNumber = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", "CardNumber", "");
            bill.PackageCenterCode = order.PackageCenterCode;
            bill.PackageCenterName = order.PackageCenterName;
            // Records which shop printed the waybill; Cancel later passes this PrintedShopId to
            // CancelPrintedOrder.
            bill.PrintedShopId = shopID;
            bill.IsPackage = order.IsPackage;
            bill.PrintConfig = order.PrintConfig;
            bill.ShippingBranchName = order.ShippingBranchName;
            bill.ShippingBranchCode = order.ShippingBranchCode;
            bill.CN_ShopID = order.CN_ShopID;
            bill.CN_IsJoin = order.CN_IsJoin;
            bill.CN_IsFenxiao = order.CN_IsFenxiao;
            bill.IsCaiNiaoPrint = order.IsCaiNiaoPrint;
        }



        /// <summary>
        /// 获取产品类型编码
        /// </summary>
        /// <param name="cpCode"></param>
        /// <returns></returns>
        public string GetProductType(Bill_order order,int shopID,string cpCode)
        {
            // The product type code is cached under the carrier code in the ShipTemplate config
            // section. The remote lookup runs only when that cache is empty.
            string producttype = ConfigData.GetUserConfig("AppConfig", "ShipTemplate", 
                cpCode, "");
            if (string.IsNullOrEmpty(producttype))
            {
                WlbWaybillIProductRequest _request = new WlbWaybillIProductRequest();
                _request.WaybillProductTypeRequest += "{\"cp_code\":\"" + cpCode + "\"}";
                // A null response leaves the result empty and nothing is cached.
                WlbWaybillIProductResponse _rsp = Taobao.WuliuNew.WlbWaybillIProduct(_request,shopID);
                if (_rsp!=null)
                {
                    if (!string.IsNullOrEmpty(_rsp.ErrMsg))
                    {
                        Log.WriteLog("获取产品类型编码接口错误：" + _rsp.ErrMsg);
                    }
                    else
                    {
                        IList<WaybillProductType> _productTypes = _rsp.ProductTypes;
                        // The first returned product type is taken and saved. An empty list or a
                        // service error leaves the result empty and caches nothing, so the next
                        // call asks again.
                        if (_productTypes.Count>0)
                        {
                            producttype = _productTypes[0].Code;
                            //保存产品类型编码到配置文件
                            ConfigData.SetUserConfig("AppConfig", "ShipTemplate",cpCode,
                            producttype);
                        }
                    }
                }
            }
            return producttype;
        }

        /// <summary>
        /// 获取卖家userid
        /// </summary>
        /// <returns></returns>
        public string GetUserId(int shopID)
        {
            // Cached under "user_id_" plus the shop id, e.g. user_id_7. GetFenxiaoUserId uses the
            // same key, so whichever fills it first answers both.
            string userId = ConfigData.GetUserConfig("AppConfig", "ShipTemplate",
                "user_id_" + shopID, "");
            if (string.IsNullOrEmpty(userId))
            {
                UserSellerGetRequest _request = new UserSellerGetRequest();
                _request.Fields = "user_id";
                UserSellerGetResponse _rsp = Taobao.UserSellerGet(_request,shopID);
                if (_rsp!=null)
                {
                    if (!string.IsNullOrEmpty(_rsp.ErrMsg))
                    {
                        // An error is only logged; the empty id is returned and nothing is cached.
                        Log.WriteLog("获取卖家用户信息错误：" + _rsp.ErrMsg);
                    }
                    else
                    {
                        User _user = _rsp.User;
                        userId = _user.UserId.ToString();
                        //保存卖家userid到配置文件
                        ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopID, userId);
                    }
                }
            }
            return userId;
        }

        /// <summary>
        /// 获取分销卖家userid
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public string GetFenxiaoUserId(int shopId)
        {
            string userId = ConfigData.GetUserConfig("AppConfig", "ShipTemplate",
                "user_id_" + shopId, "");
            if (string.IsNullOrEmpty(userId))
            {
                FenxiaoLoginUserGetRequest _request = new FenxiaoLoginUserGetRequest();
                // Same cache pattern as GetUserId, but the id comes from the shop's distribution
                // login user.
                FenxiaoLoginUserGetResponse _rsp = Taobao.Fenxiao.FenxiaoLoginUserGet(_request,shopId);
                if (_rsp != null)
                {
                    if (!string.IsNullOrEmpty(_rsp.ErrMsg))
                    {
                        Log.WriteLog("获取卖家用户信息错误：" + _rsp.ErrMsg);
                    }
                    else
                    {
                        LoginUser _loginUser = _rsp.LoginUser;
                        userId = _loginUser.UserId.ToString();
                        //保存卖家userid到配置文件
                        ConfigData.SetUserConfig("AppConfig", "ShipTemplate", "user_id_" + shopId, userId);
                    }
                }
            }
            return userId;
        }

        /// <summary>
        /// 判断是否购买服务
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public List<WaybillApplySubscriptionInfo> IsBuyService(int companyId,int shopId)
        {
            // Asks the waybill service for the subscription info of the carrier given by cp_code.
            WlbWaybillISearchRequest _request = new WlbWaybillISearchRequest();
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(companyId);
            _request.WaybillApplyRequest = "{\"cp_code\":\"" + cpCode + "\"}";

            WlbWaybillISearchResponse _rsp = Taobao.WuliuNew.WlbWaybillISearch(_request, shopId);
            // No response gives null rather than an empty list.
            if (_rsp == null) {
                return null;
            }
            return _rsp.Subscribtions;
        }


        /// <summary>
        /// Gathers what CheckPrint's request needs into one view entity. With a null order, the
        /// shop, district, delivery address, phone and item name parts stay unset.
        /// </summary>
        public OrderParasViewEntity GetOrderParas(Bill_order order, int shopID,string ordercodes,bool isFenxiao) {
            string city = string.Empty;
            string province = string.Empty;
            string area = string.Empty;
            string sourceFrom = string.Empty;
            string consigneePhone = string.Empty;
            string sendPhone = string.Empty;
            string codes = string.Empty;
            string itemName = string.Empty;
            string producttype = string.Empty;
            string user_id = string.Empty;
            string cpCode = string.Empty;
            string sellShopName = string.Empty;
            //获取店铺信息
            Sys_shop shop = null;
            Sys_sysDistrict district = null;
            Bill_deliveryAddress deliveryAddress = null;
            Sys_sysDistrict parentDitrict = null;
            if (order != null) {
                shop = ShopData.GetShopById(order.Shopid);
                district = BaseData.GetDistrictById(order.Receiverdistrictid);
                //发货地址
                deliveryAddress = _manageDeleveryService.GetBillDeliveryAddress(order.Deliveryaddressid);
                // Consignee phone is the trimmed mobile if present, else the landline trimmed and
                // cut to 19 characters, else empty.
                if (string.IsNullOrEmpty(order.Receivermobile)) {
                    if (!string.IsNullOrEmpty(order.Receiverphone)) {
                        if (order.Receiverphone.Trim().Length > 19) {
                            consigneePhone = order.Receiverphone.Trim().Substring(0, 19);
                        }
                        else {
                            consigneePhone = order.Receiverphone.Trim();
                        }
                    }
                }
                else {
                    consigneePhone = order.Receivermobile.Trim();
                }
                // Item name is the part before the first comma, capped at 30 characters, with / \
                // ( ) removed, e.g. "Shirt,Hat" gives "Shirt".
                if (order.Productname.Trim().Contains(",")) {
                    itemName = order.Productname.Trim().Substring(0, order.Productname.Trim().IndexOf(','));
                    if (itemName.Length > 30) {
                        itemName = itemName.Substring(0, 30);
                    }
                }
                else {
                    itemName = order.Productname.Trim();
                    if (itemName.Length > 30) {
                        itemName = itemName.Substring(0, 30);
                    }
                }
                itemName = itemName.Replace("/", "").Replace("\\", "").Replace("(", "").Replace(")", "");

            }
            if (shop != null) {
                sellShopName = shop.Name;
            }
            // If the parent has Parentid 0, the district is a city and its Parent is the province.
            // Otherwise the district is an area, its Parent the city and the grandparent's name
            // the province. A missing parent leaves all three empty.
            if (district != null) {
                parentDitrict = BaseData.GetDistrictById(district.Parentid);
                if (parentDitrict != null)
                    if (parentDitrict.Parentid == 0) {
                        city = district.District;
                        province = district.Parent;
                    }
                    else {
                        city = district.Parent;
                        area = district.District;
                        province = parentDitrict.Parent;
                    }
            }
            else if (order != null) {
                string[] receiverdistricts = order.Receiverdistrict.Split(' ');
                if (receiverdistricts.Length == 3) {
                    province = receiverdistricts[0];
                    city = receiverdistricts[1];
                    area = receiverdistricts[2];
                }
                else if (receiverdistricts.Length == 2) {
                    province = receiverdistricts[0];
                    city = receiverdistricts[1];
                }
            }
            // SourceFrom is set to the same fixed constant for every order.
            sourceFrom = "1688";

            // Sender phone follows the same rule as the consignee phone, using the delivery
            // address mobile and then its telephone.
            if (deliveryAddress != null) {
                if (string.IsNullOrEmpty(deliveryAddress.Mobile)) {
                    if (!string.IsNullOrEmpty(deliveryAddress.Telephone)) {
                        if (deliveryAddress.Telephone.Trim().Length > 19) {
                            sendPhone = deliveryAddress.Telephone.Trim().Substring(0, 19);
                        }
                        else {
                            sendPhone = deliveryAddress.Telephone.Trim();
                        }
                    }
                }
                else {
                    sendPhone = deliveryAddress.Mobile.Trim();
                }
            }
            // Order codes become a JSON string array, e.g. "a,b" gives ["a","b"]; empty input
            // leaves Codes empty.
            string jsonTradeOrders = string.Empty;
            if (!string.IsNullOrEmpty(ordercodes))
            {
                string[] _codes = ordercodes.Split(',');
                jsonTradeOrders = "[";
                for (int i = 0; i < _codes.Length; i++)
                {
                    if (i == _codes.Length - 1)
                    {
                        jsonTradeOrders += "\"" + _codes[i] + "\"";
                    }
                    else
                    {
                        jsonTradeOrders += "\"" + _codes[i] + "\",";
                    }
                }
                jsonTradeOrders += "]";
            }
            //订单打单信息的参数
            cpCode = LogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            // The product type and user id calls may reach the remote service and write to config
            // when their caches are empty.
            producttype = GetProductType(order, shopID, cpCode);
            user_id = string.Empty;
            // isFenxiao picks the distribution seller id lookup instead of the normal one.
            if (isFenxiao) {
                user_id = GetFenxiaoUserId(shopID);
            }
            else {
                user_id = GetUserId(shopID);
            }
            // Codes holds the JSON array text built above, not the raw comma list.
            OrderParasViewEntity viewEntity = new OrderParasViewEntity();
            viewEntity.City = city;
            viewEntity.Province = province;
            viewEntity.Area = area;
            viewEntity.SourceFrom = sourceFrom;
            viewEntity.ConsigneePhone = consigneePhone;
            viewEntity.SendPhone = sendPhone;
            viewEntity.Codes = jsonTradeOrders;
            viewEntity.ItemName = itemName;
            viewEntity.CpCode = cpCode;
            viewEntity.Producttype = producttype;
            viewEntity.User_id = user_id;
            viewEntity.SellShopName = sellShopName;
            viewEntity.DeliveryAddress = deliveryAddress;
            return viewEntity;
        }
    }
}
