/*
 * Sends an order's shipment to the Suning platform by one of five request routes and turns the
 * platform's error code into a message for the user. DealItem picks the route from the order's
 * Logisticstype and, when that is not 1, 2 or 3, from its disType argument. Each sender loads the
 * order's product lines through the injected order-list service, builds a request, and calls
 * ToolServer.Suning.Order; on a respError it logs the raw code and returns GetDeliveryErrMsg's
 * text. An empty string is the success value, and a null response also yields it. Only the
 * self-delivery route writes back, setting Shippingtype to 0 and saving the order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using top.api.request;
using top.api.response;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.SnOrderPrint.Common;
using Renrafen.CommonUtil;
namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 苏宁api服务Service
    /// </summary>
    public class IxvonexApiService
    {
        /// <summary>
        /// The order-list service supplies product lines, delivery addresses and persistence to
        /// every sender and helper here. It is set once in the constructor and only read
        /// afterwards, so it is the only state the class holds between calls.
        /// </summary>
        private IOrderListService _orderListService;

        /// <summary>
        /// Stores the service as given, with no null check, so a null service only shows up as a
        /// NullReferenceException at the first sender or helper call, not here. No per-order data
        /// is kept on the instance; each call gets everything it needs from its arguments and the
        /// service.
        /// </summary>
        public IxvonexApiService(IOrderListService orderListService)
        { _orderListService = orderListService; }

        /// <summary>
        /// 根据填写的发货方式进行发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public string DealItem(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order,int disType)
        {
            // Logisticstype selects one of three sea-order senders; all three call
            // SeaOrderDeliveryAdd and differ in the deliveryType string they stamp on each line
            // and in whether a company code and tracking number go with it. Any other value, such
            // as 0 or a negative number, falls to the default branch.
            switch (order.Logisticstype)
            {
                // Value 1 goes to SendHWZY, which sends deliveryType "01" with the mapped company
                // code and the order's Logisticsno on every line. disType is not read on this
                // path.
                case 1:return SendHWZY(shop, order);

                case 2:
                        // Value 2 goes to SendSJBSQ, which builds the same request shape as value
                        // 1 but with deliveryType "02". disType is again ignored.
                        return SendSJBSQ(shop, order);

                case 3:
                        // Value 3 goes to SendSNBSQ, which sends only line numbers and
                        // deliveryType "03"; it performs no company lookup, so Logisticscompanyid
                        // and Logisticsno have no effect on this path.
                        return SendSNBSQ(shop, order);

                default:

                        // This is the only place disType is read: 1 selects carrier delivery, and
                        // any other value, such as 0, 2 or -1, selects self-delivery. Example:
                        // Logisticstype 0 with disType 1 goes to SendLogistics; Logisticstype 0
                        // with disType 2 goes to SendSelf; Logisticstype 2 with disType 2 still
                        // goes to SendSJBSQ.
                        if (disType == 1)
                        {
                            // SendLogistics uses the OrderdeliveryAdd endpoint instead of the
                            // sea-order one, and puts the tracking number and company code on the
                            // order as a whole rather than on each line.
                            return SendLogistics(shop, order);

                        }
                        else
                        { return SendSelf( shop, order); }
            }
        }
        

        /// <summary>
        /// 海外直邮发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string SendHWZY(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            // The sea-order request carries the order code plus one detail per product line.
            // SendSJBSQ and SendSNBSQ build the same request type, so a change to how details are
            // filled here usually needs matching changes in those two methods.
            suning_api_sdk.BizRequest.CustomTransactionRequest.SeaOrderDeliveryAddRequest param
                = new suning_api_sdk.BizRequest.CustomTransactionRequest.SeaOrderDeliveryAddRequest();
            // Converts the system's logistics company id into the platform's company record via
            // ConvertShipCompanyBySysId with the fixed argument 12; a null result means that id
            // has no mapping, and the branch below handles it.
            Sys_sysShipCompany sc = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 12);
            // Product lines are read fresh from the service by order code. The loop below makes
            // exactly one detail per line, so an order with no lines produces a request whose
            // deliveryDetails list is empty rather than a local error.
            IList<Bill_orderProduct> oplist = _orderListService.GetOrderProductListByOrderCode(order.Ordercode);
            // Starts empty but is always replaced by one of the two branches below, so the empty
            // value never reaches the request.
            string SnShipcode = string.Empty;

            // With no mapping, the literal code "Q00" is sent instead of stopping locally, leaving
            // any rejection to the platform's respError. Example: a Logisticscompanyid with no
            // mapping gives every detail "Q00"; a mapped id gives every detail the record's Value.
            if (sc == null)
            { SnShipcode = "Q00"; }
            else
            { SnShipcode = sc.Value; }
            // The order code identifies the whole order; per-line targeting comes from
            // orderLineNumber in each detail below.
            param.orderCode = order.Ordercode;
            // Collects the per-line details; it is handed to the request only after the loop
            // finishes, so the request is never sent with a partial list.
            List<suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq> dlist
                = new List<suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq>();
            // Iterates in the order the service returns lines; the platform receives details in
            // that same order.
            foreach (Bill_orderProduct item in oplist)
            {
                suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq t =
                    new suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq();
                // Every detail gets the same company code and the same order-level Logisticsno, so
                // this route cannot give different lines different tracking numbers.
                t.expressCompanyCode = SnShipcode;
                t.expressNo = order.Logisticsno;
                // OrderLineNumber is what ties a detail to a line of the platform order; a number
                // the platform does not know comes back as an error code that GetDeliveryErrMsg
                // translates.
                t.orderLineNumber = item.OrderLineNumber;
                // "01" is the only field value that differs from the otherwise identical details
                // built by SendSJBSQ, which uses "02".
                t.deliveryType = "01";
                dlist.Add(t);
            }
            // Assigned after the loop, so the request carries all details at once.
            param.deliveryDetails = dlist;
            // The call is keyed by order.Shopid, not by the shop argument. Whatever the call
            // returns is judged only by its respError below.
            var resp = ToolServer.Suning.Order.SeaOrderDeliveryAdd(param, order.Shopid);
            // A null response skips the error branch and falls through to the empty-string return,
            // so a caller cannot tell a null response from a success.
            if (resp != null)
            {
                // A response that is present but has no respError also counts as success and
                // reaches the empty return.
                if (resp.respError != null)
                {
                    // Logs the raw platform code before translation, so the log keeps the exact
                    // code even when the caller only sees the translated text.
                    Log.WriteLog(resp.respError.error_code);
                    // Returns the translated message; a code GetDeliveryErrMsg does not know is
                    // returned unchanged, so the caller still receives something non-empty.
                    return GetDeliveryErrMsg(resp.respError.error_code);

                }
            }
            // Empty string is the success signal; DealItem passes it back unchanged, so callers
            // test the result for emptiness.
            return string.Empty;
        }

        /// <summary>
        /// 商家保税仓发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string SendSJBSQ(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            // Same request type and sequence as SendHWZY; only the deliveryType string and the
            // point at which orderCode is set differ.
            suning_api_sdk.BizRequest.CustomTransactionRequest.SeaOrderDeliveryAddRequest param
                = new suning_api_sdk.BizRequest.CustomTransactionRequest.SeaOrderDeliveryAddRequest();
            // Same company lookup with the fixed argument 12 as the other carrier routes, so one
            // mapping table serves all of them.
            Sys_sysShipCompany sc = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 12);
            // One detail per returned line, as in SendHWZY; no lines means an empty details list.
            IList<Bill_orderProduct> oplist = _orderListService.GetOrderProductListByOrderCode(order.Ordercode);
            string SnShipcode = string.Empty;
            // Unmapped company ids fall back to "Q00" exactly as in SendHWZY.
            if (sc == null)
            { SnShipcode = "Q00"; }
            else
            { SnShipcode = sc.Value; }
            List<suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq> dlist
                = new List<suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq>();
            // Lines are sent in the order the service returns them.
            foreach (Bill_orderProduct item in oplist)
            {
                suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq t =
                    new suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq();
                // Every line shares the order's single company code and Logisticsno.
                t.expressCompanyCode = SnShipcode;
                t.expressNo = order.Logisticsno;
                t.orderLineNumber = item.OrderLineNumber;
                // "02" is what separates this route's request from SendHWZY's "01" and SendSNBSQ's
                // "03".
                t.deliveryType = "02";
                dlist.Add(t);
            }
            param.deliveryDetails = dlist;
            // orderCode is set here, after the details, rather than first; both are in place
            // before the call, so the platform sees the same request either way.
            param.orderCode = order.Ordercode;
            // Keyed by order.Shopid; the shop argument is not used for the call.
            var resp = ToolServer.Suning.Order.SeaOrderDeliveryAdd(param, order.Shopid);
            // A null response is treated like success and returns the empty string.
            if (resp != null)
            {
                if (resp.respError != null)
                {
                    // Logs the untranslated code, as in the other senders.
                    Log.WriteLog(resp.respError.error_code);
                    // Unknown codes come back unchanged from GetDeliveryErrMsg.
                    return GetDeliveryErrMsg(resp.respError.error_code);
                }
            }
            // Empty means the platform reported no error, or returned nothing.
            return string.Empty;
        }
        /// <summary>
        /// 苏宁保税仓发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string SendSNBSQ(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            // Same request type as the other two sea routes, but no company lookup or fallback
            // code is done here.
            suning_api_sdk.BizRequest.CustomTransactionRequest.SeaOrderDeliveryAddRequest param
                = new suning_api_sdk.BizRequest.CustomTransactionRequest.SeaOrderDeliveryAddRequest();
            // Loaded before orderCode is set; the order of these setup steps does not affect the
            // request, since nothing is sent until the call below.
            IList<Bill_orderProduct> oplist = _orderListService.GetOrderProductListByOrderCode(order.Ordercode);
            List<suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq> dlist
                = new List<suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq>();
            // orderCode is the only order-level field set on this route.
            param.orderCode = order.Ordercode;
            // One detail per returned line; an order with no lines sends an empty details list.
            foreach (Bill_orderProduct item in oplist)
            {
                suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq t =
                    new suning_api_sdk.Models.CustomTransactionModel.SeaOrderDeliveryAddDeliveryDetailsReq();
                // Only the line number and delivery type are filled, so expressCompanyCode and
                // expressNo are left at whatever the detail type defaults to.
                t.orderLineNumber = item.OrderLineNumber;
                // "03" marks this route's details apart from "01" and "02" used by the other sea
                // senders.
                t.deliveryType = "03";
                dlist.Add(t);
            }
            param.deliveryDetails = dlist;
            // Keyed by order.Shopid like every other platform call in this class.
            var resp = ToolServer.Suning.Order.SeaOrderDeliveryAdd(param, order.Shopid);
            // A null response falls through to the empty success return.
            if (resp != null)
            {
                if (resp.respError != null)
                {
                    // The raw code is logged before translation.
                    Log.WriteLog(resp.respError.error_code);
                    // Returns the translated text, or the raw code when unknown.
                    return GetDeliveryErrMsg(resp.respError.error_code);
                }
            }
            // Empty string means no error was reported.
            return string.Empty;
        }

        /// <summary>
        /// 自配送发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string SendSelf(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            // Self-delivery uses a different request type: it names the person delivering and a
            // phone number, and lists product codes instead of order line numbers; no company code
            // or tracking number is sent.
            suning_api_sdk.BizRequest.CustomTransactionRequest.OrderselfdistAddRequest param
                = new suning_api_sdk.BizRequest.CustomTransactionRequest.OrderselfdistAddRequest();
            // Lines are read only to collect their Skuonlinekey values below.
            IList<Bill_orderProduct> oplist = _orderListService.GetOrderProductListByOrderCode(order.Ordercode);
            // Both contact fields default to empty strings, and those empty values are sent as
            // they are when no address is found.
            string dispeople = string.Empty;
            string disphone = string.Empty;
            // GetDeliveryAddress picks the address by the order's Deliveryaddressid, or the shop's
            // address when that id is not positive; it can throw if a positive id is absent from
            // its dictionary.
            Bill_deliveryAddress deAddress = GetDeliveryAddress(order);
            // A null address leaves both contact fields empty rather than stopping the send.
            if (deAddress != null)
            {
                // The address's Deliveryname becomes the name of the person delivering.
                dispeople = deAddress.Deliveryname;
                // Mobile wins whenever it is non-empty; Telephone is used only when Mobile is null
                // or empty. Example: Mobile empty and Telephone set gives Telephone; both set
                // gives Mobile; both empty gives an empty or null phone.
                if (string.IsNullOrEmpty(deAddress.Mobile))
                { disphone = deAddress.Telephone; }
                else
                { disphone = deAddress.Mobile; }
            }
            // Order-level fields only; product targeting is done by codes below, not line numbers.
            param.orderCode = order.Ordercode;
            param.deliveryPerName = dispeople;
            param.deliveryPerPhone = disphone;
            // The product code list is wrapped in its own object before being placed on the
            // request.
            suning_api_sdk.Models.CustomTransactionModel.OrderselfdistAddProductCodesReq pcode = new suning_api_sdk.Models.CustomTransactionModel.OrderselfdistAddProductCodesReq();
            // Holds each distinct Skuonlinekey once.
            List<string> scode = new List<string>();
            foreach (Bill_orderProduct item in oplist)
            {
                // Keeps the first occurrence of each key and preserves first-seen order. Example:
                // lines with keys A, B, A give [A, B]. Contains is a linear scan, so work grows
                // with the square of the line count; a null key is also added once.
                if (!scode.Contains(item.Skuonlinekey))
                { scode.Add(item.Skuonlinekey); }
            }
            // The de-duplicated list is what the platform receives.
            pcode.productCode = scode;
            param.productCodes = pcode;
            // Keyed by order.Shopid, as with the other senders.
            var resp = ToolServer.Suning.Order.OrderselfdistAdd(param, order.Shopid);
            // A null response is not treated as an error, so it also reaches the status update
            // below.
            if (resp != null)
            {
                if (resp.respError != null)
                {
                    // Logs the raw code before translation.
                    Log.WriteLog(resp.respError.error_code);
                    // Returning here skips the status update and save, so an order whose send
                    // failed is left unchanged.
                    return GetDeliveryErrMsg(resp.respError.error_code);
                }
            }
            // Reached after any call without a respError, including a null response. The change is
            // made on the caller's own order object, so the caller sees Shippingtype 0 even
            // without reloading it.
            order.Shippingtype = 0;
            // The save runs after the platform call, so if SaveOrder throws, the exception
            // propagates after the delivery has already been sent.
            _orderListService.SaveOrder(order);
            // This route alone writes back to the order before signalling success with an empty
            // string.
            return string.Empty;
        }

        /// <summary>
        /// Loads the full id-keyed dictionary from GetDeliveryInfoById on every call, even when the
        /// shop path is taken. A positive id is looked up with the indexer, so an id missing from
        /// the dictionary throws KeyNotFoundException instead of returning null; a zero or negative
        /// id asks the service for the shop's address, which may be null.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(Bill_order billOrder)
        {
            Bill_deliveryAddress deliveryAddress = new Bill_deliveryAddress();
            // The dictionary is built by the service with no filter argument, so its contents and
            // cost depend on that service.
            Dictionary<int, Bill_deliveryAddress> dicAddress = _orderListService.GetDeliveryInfoById();
            // Only ids greater than zero take the dictionary path; 0 is treated as "no address
            // chosen" and uses the shop's address.
            if (billOrder.Deliveryaddressid > 0)
            { deliveryAddress = dicAddress[billOrder.Deliveryaddressid]; }
            else { deliveryAddress = _orderListService.GetDeliveryInfoByShopId(billOrder.Shopid); }

            // May be null on the shop path; SendSelf handles that by sending empty contact fields.
            return deliveryAddress;
        }

        /// <summary>
        /// 获取子订单号以，分割
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        public string GetProductIds(string ordercode)
        {
            // Collects each line's ChildOrderCode, not its Skuonlinekey. Example: codes A and B
            // build "A,B," and return "A,B"; no lines returns an empty string.
            string SkuOnlineKeys = string.Empty;
            //遍历所有商品
            IList<Bill_orderProduct> oplist = _orderListService.GetOrderProductListByOrderCode(ordercode);
            // Index order follows the service's line order, so the joined string does too.
            for (int i = 0; i < oplist.Count; i++)
            {
                // A null ChildOrderCode adds just a comma, since concatenating null contributes
                // nothing. Example: A, null, B builds "A,,B,", which returns "A,,B". Trim removes
                // every leading and trailing comma, so an empty first or last code vanishes: empty
                // then B gives "B".
                SkuOnlineKeys += oplist[i].ChildOrderCode + ",";
            }
            //去掉最后一个逗号
            return SkuOnlineKeys.Trim(',');
        }

        /// <summary>
        /// 物流发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string SendLogistics(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            // The ordinary delivery request carries the tracking number and company code once for
            // the whole order, plus parallel lists of product codes and line numbers.
            suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdeliveryAddRequest param
                = new suning_api_sdk.BizRequest.CustomTransactionRequest.OrderdeliveryAddRequest();
            // Same company mapping with the fixed argument 12 as the sea routes.
            Sys_sysShipCompany sc = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 12);
            // Each returned line contributes one product code and one line number below.
            IList<Bill_orderProduct> oplist = _orderListService.GetOrderProductListByOrderCode(order.Ordercode);
            // Always replaced by one of the two branches below before use.
            string SnShipcode = string.Empty;
            // No mapping means "Q00" is sent, leaving any rejection to the platform.
            if (sc == null)
            { SnShipcode = "Q00"; }
            else
            { SnShipcode = sc.Value; }
            // Order-level fields; unlike the sea routes, the tracking number and company code are
            // not repeated per line.
            param.orderCode = order.Ordercode;
            param.expressNo = order.Logisticsno;
            param.expressCompanyCode = SnShipcode;
            // The product code list goes inside this detail object, while the line numbers go in a
            // separate wrapper; both are filled from the same loop.
            suning_api_sdk.Models.CustomTransactionModel.SendDetailRequest SendDetailRequest = new suning_api_sdk.Models.CustomTransactionModel.SendDetailRequest();
            // Not de-duplicated, unlike SendSelf's list, so a SKU key on two lines is sent twice.
            List<string> productCodes = new List<string>();
            // Filled in step with productCodes, so position i in each list describes the same
            // line.
            List<string> productLineNumbers = new List<string>();
            List<string> prodcodeNotFind = new List<string>();//保存找不到的skucode
            // Example: lines (A, 1) and (A, 2) give productCodes [A, A] and productLineNumbers [1,
            // 2].
            foreach (Bill_orderProduct item in oplist)
            {
                productCodes.Add(item.Skuonlinekey);
                productLineNumbers.Add(item.OrderLineNumber);
            }
            // The list is attached before the request is sent, so later additions would not be
            // seen.
            SendDetailRequest.productCode = productCodes;
            param.sendDetail = SendDetailRequest;
            // Line numbers travel in their own wrapper object rather than in the send detail.
            suning_api_sdk.Models.CustomTransactionModel.OrderLineNumbers orderLineNumbers = new suning_api_sdk.Models.CustomTransactionModel.OrderLineNumbers();
            orderLineNumbers.orderLineNumber = productLineNumbers;
            param.orderLineNumbers = orderLineNumbers;
            // Keyed by order.Shopid; the shop argument is not read.
            var resp = ToolServer.Suning.Order.OrderdeliveryAdd(param, order.Shopid);
            // Only a non-null response is checked for respError here.
            if (resp != null)
            {
                if (resp.respError != null)
                {
                    // Logs the raw code, as in the other senders.
                    Log.WriteLog(resp.respError.error_code);
                    // Returns the translated text, or the raw code when unknown.
                    return GetDeliveryErrMsg(resp.respError.error_code);
                }
            }
            else if (prodcodeNotFind != null && prodcodeNotFind.Count > 0)
            {
                foreach (string skucode in prodcodeNotFind)
                {//循环找不到的SkuCode调用接口
                    SendDetailRequest = new suning_api_sdk.Models.CustomTransactionModel.SendDetailRequest();
                    List<string> codes = new List<string>();
                    codes.Add(skucode);
                    SendDetailRequest.productCode = codes;
                    param.sendDetail = SendDetailRequest;
                    ToolServer.Suning.Order.OrderdeliveryAdd(param, order.Shopid);
                }
            }
            // Empty string signals that no error was reported.
            return string.Empty;
        }

        /// <summary>
        /// 海外购订单发货
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private string hwgSend(Renrafen.ToolBox.DbEntity.Sys_shop shop, Bill_order order)
        {
            return string.Empty;
        }

        /// <summary>
        /// 获取错误信息
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string GetDeliveryErrMsg(string msg)
        {
            // Every branch of the chain below assigns errmsg, so this starting empty value is
            // never what gets returned.
            string errmsg = string.Empty;
            #region 发货错误信息2

            // Matches with C# string equality, which is exact and case-sensitive, so a code
            // differing only in case or spacing falls through to the raw return. Each code appears
            // once, so branch order only changes how many comparisons run; a null msg matches
            // nothing and comes back as null.
            if (msg == "biz.custom.addseaorderdelivery.invalid-biz:100")
            {
                // The first group covers the 21 codes with the addseaorderdelivery prefix,
                // numbered 100 to 120; the three sea senders here call SeaOrderDeliveryAdd.
                errmsg = "非海外购订单";
            }
            else
                if (msg == "biz.custom.addseaorderdelivery.invalid-biz:101")
                {
                    errmsg = "发货方式不合法,请输入正确的发货方式";
                }
                else
                    if (msg == "biz.custom.addseaorderdelivery.invalid-biz:102")
                    {
                        errmsg = "订单号输入为空请输入订单号";
                    }
                    else
                        if (msg == "biz.custom.addseaorderdelivery.invalid-biz:103")
                        {
                            // The message states the platform's rule for order codes: not empty
                            // and at most 30 characters.
                            errmsg = "订单发货订单长度过长，订单号不能为空且长度小于等于30位";
                        }
                        else
                            if (msg == "biz.custom.addseaorderdelivery.invalid-biz:104")
                            {
                                errmsg = "订单发货订单号不存在";
                            }
                            else
                                if (msg == "biz.custom.addseaorderdelivery.invalid-biz:105")
                                {
                                    errmsg = "订单行项目号不存在";
                                }
                                else
                                    if (msg == "biz.custom.addseaorderdelivery.invalid-biz:106")
                                    {
                                        errmsg = "已经打包的订单行不能调用该接口发货";
                                    }
                                    else
                                        if (msg == "biz.custom.addseaorderdelivery.invalid-biz:107")
                                        {
                                            errmsg = "物流公司编码为空";
                                        }
                                        else
                                            if (msg == "biz.custom.addseaorderdelivery.invalid-biz:108")
                                            {
                                                // The message states the platform's company code
                                                // format: 1 to 64 letters or digits.
                                                errmsg = "订单发货物流公司编码格式错误，物流公司编码只能为1到64位的字母或数字";
                                            }
                                            else
                                                if (msg == "biz.custom.addseaorderdelivery.invalid-biz:109")
                                                {
                                                    errmsg = "订单发货物流公司编码不存在";
                                                }
                                                else
                                                    if (msg == "biz.custom.addseaorderdelivery.invalid-biz:110")
                                                    {
                                                        // The message states the platform's tracking number
                                                        // format: 1 to 20 letters or digits.
                                                        errmsg = "订单发货运单号格式错误，运单号只能为1到20位的字母或数字";
                                                    }
                                                    else
                                                        if (msg == "biz.custom.addseaorderdelivery.invalid-biz:111")
                                                        {
                                                            errmsg = "订单发货运单号存在";
                                                        }
                                                        else
                                                            if (msg == "biz.custom.addseaorderdelivery.invalid-biz:112")
                                                            {
                                                                errmsg = "订单发货订单的状态非买家已付款";
                                                            }
                                                            else
                                                                if (msg == "biz.custom.addseaorderdelivery.invalid-biz:113")
                                                                {
                                                                    errmsg = "交易已关闭，不能发货";
                                                                }
                                                                else
                                                                    if (msg == "biz.custom.addseaorderdelivery.invalid-biz:114")
                                                                    {
                                                                        errmsg = "默认退货地址不存在";
                                                                    }
                                                                    else
                                                                        if (msg == "biz.custom.addseaorderdelivery.invalid-biz:115")
                                                                        {
                                                                            errmsg = "退款中的订单不能发货";
                                                                        }
                                                                        else
                                                                            if (msg == "biz.custom.addseaorderdelivery.invalid-biz:116")
                                                                            {
                                                                                // Same text as addbsseaorderdeclare :111 further
                                                                                // down; changing the wording of one leaves the other
                                                                                // as it is.
                                                                                errmsg = "订单行项目数及金额不符合海关规定，行项目数量大于1且销售总价值超过海关规定金额";
                                                                            }
                                                                            else
                                                                                if (msg == "biz.custom.addseaorderdelivery.invalid-biz:117")
                                                                                {
                                                                                    errmsg = "非同一个发货地点不支持使用同一个运单号";
                                                                                }
                                                                                else
                                                                                    if (msg == "biz.custom.addseaorderdelivery.invalid-biz:118")
                                                                                    {
                                                                                        errmsg = "未获取到海关关口";
                                                                                    }
                                                                                    else
                                                                                        if (msg == "biz.custom.addseaorderdelivery.invalid-biz:119")
                                                                                        {
                                                                                            errmsg = "寄件人运输区域编码不能为空";
                                                                                        }
                                                                                        else
                                                                                            if (msg == "biz.custom.addseaorderdelivery.invalid-biz:120")
                                                                                            {
                                                                                                // The message names the same "Q00" value the carrier
                                                                                                // senders here fall back to when a company id has no
                                                                                                // mapping.
                                                                                                errmsg = "订单发货不支持物流公司编码为Q00的快递公司，请输入正确的物流公司编码";
                                                                                            }
                                                                                            else
                                                                                                if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:100")
                                                                                                {
                                                                                                    // The next group covers the 12 codes with the
                                                                                                    // addbsseaorderdeclare prefix, numbered 100 to 111.
                                                                                                    // The method is public, so callers can pass codes
                                                                                                    // from any request, not only the ones sent in this
                                                                                                    // class.
                                                                                                    errmsg = "合单号输入为空，请输入合单号";
                                                                                                }
                                                                                                else
                                                                                                    if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:101")
                                                                                                    {
                                                                                                        // The message states a 20-character limit for this
                                                                                                        // combined order number.
                                                                                                        errmsg = "合单号过长，合单号长度不能超过20位";
                                                                                                    }
                                                                                                    else
                                                                                                        if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:102")
                                                                                                        {
                                                                                                            errmsg = "商家编码输入为空，输入商家编码";
                                                                                                        }
                                                                                                        else
                                                                                                            if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:103")
                                                                                                            {
                                                                                                                errmsg = "用户没有申报权限，请申请权限";
                                                                                                            }
                                                                                                            else
                                                                                                                if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:104")
                                                                                                                {
                                                                                                                    errmsg = "订单发货合单号不存在，请检查合单号是否准确";
                                                                                                                }
                                                                                                                else
                                                                                                                    if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:105")
                                                                                                                    {
                                                                                                                        errmsg = "交易已关闭，不能申报";
                                                                                                                    }
                                                                                                                    else
                                                                                                                        if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:106")
                                                                                                                        {
                                                                                                                            errmsg = "非海外购订单，不能申报";
                                                                                                                        }
                                                                                                                        else
                                                                                                                            if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:107")
                                                                                                                            {
                                                                                                                                // The message names two allowed delivery methods for
                                                                                                                                // this request.
                                                                                                                                errmsg = "发货方式不合法，发货方式只能为商家保税仓发货或海外直邮";
                                                                                                                            }
                                                                                                                            else
                                                                                                                                if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:108")
                                                                                                                                {
                                                                                                                                    errmsg = "无需申报，在申报中或申报成功，无需申报";
                                                                                                                                }
                                                                                                                                else
                                                                                                                                    if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:109")
                                                                                                                                    {
                                                                                                                                        errmsg = "缺少海关关口";
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                        if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:110")
                                                                                                                                        {
                                                                                                                                            errmsg = "退款中的订单不能申报";
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                            if (msg == "biz.custom.addbsseaorderdeclare.invalid-biz:111")
                                                                                                                                            {
                                                                                                                                                // Same text as addseaorderdelivery :116 above.
                                                                                                                                                errmsg = "订单行项目数及金额不符合海关规定，行项目数量大于1且销售总价值超过海关规定金额";
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                                if (msg == "biz.custom.addorderdelivery.invalid-biz:100")
                                                                                                                                                {
                                                                                                                                                    // The next group covers the 23 codes with the
                                                                                                                                                    // addorderdelivery prefix, numbered 100 to 122;
                                                                                                                                                    // SendLogistics calls OrderdeliveryAdd.
                                                                                                                                                    errmsg = "订单发货订单的状态非买家已付款，请检查输入的订单状态";
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                    if (msg == "biz.custom.addorderdelivery.invalid-biz:101")
                                                                                                                                                    {
                                                                                                                                                        // Same text as addseaorderdelivery :113 and
                                                                                                                                                        // addorderselfdist :101.
                                                                                                                                                        errmsg = "交易已关闭，不能发货";
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                        if (msg == "biz.custom.addorderdelivery.invalid-biz:102")
                                                                                                                                                        {
                                                                                                                                                            errmsg = "订单发货订单号不存在";
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                            if (msg == "biz.custom.addorderdelivery.invalid-biz:103")
                                                                                                                                                            {
                                                                                                                                                                errmsg = "订单发货运单号存在";
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                                if (msg == "biz.custom.addorderdelivery.invalid-biz:104")
                                                                                                                                                                {
                                                                                                                                                                    errmsg = "订单发货订单长度过长";
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                    if (msg == "biz.custom.addorderdelivery.invalid-biz:105")
                                                                                                                                                                    {
                                                                                                                                                                        errmsg = "订单发货运单号格式错误";
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                        if (msg == "biz.custom.addorderdelivery.invalid-biz:106")
                                                                                                                                                                        {
                                                                                                                                                                            errmsg = "订单发货物流公司编码格式错误";
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                            if (msg == "biz.custom.addorderdelivery.invalid-biz:107")
                                                                                                                                                                            {
                                                                                                                                                                                errmsg = "订单发货物流公司编码不存在";
                                                                                                                                                                            }
                                                                                                                                                                            else
                                                                                                                                                                                if (msg == "biz.custom.addorderdelivery.invalid-biz:108")
                                                                                                                                                                                {
                                                                                                                                                                                    errmsg = "订单发货商品编码长度过长";
                                                                                                                                                                                }
                                                                                                                                                                                else
                                                                                                                                                                                    if (msg == "biz.custom.addorderdelivery.invalid-biz:109")
                                                                                                                                                                                    {
                                                                                                                                                                                        // Refers to the product codes that SendLogistics
                                                                                                                                                                                        // fills from each line's Skuonlinekey.
                                                                                                                                                                                        errmsg = "订单发货商品编码不存在";
                                                                                                                                                                                    }
                                                                                                                                                                                    else
                                                                                                                                                                                        if (msg == "biz.custom.addorderdelivery.invalid-biz:110")
                                                                                                                                                                                        {
                                                                                                                                                                                            errmsg = "默认发货地址不存在，请在商家后台添加默认发货地址";
                                                                                                                                                                                        }
                                                                                                                                                                                        else
                                                                                                                                                                                            if (msg == "biz.custom.addorderdelivery.invalid-biz:111")
                                                                                                                                                                                            {
                                                                                                                                                                                                errmsg = "默认退货地址不存在，请在商家后台添加默认退货地址";
                                                                                                                                                                                            }
                                                                                                                                                                                            else
                                                                                                                                                                                                if (msg == "biz.custom.addorderdelivery.invalid-biz:112")
                                                                                                                                                                                                {
                                                                                                                                                                                                    errmsg = "商品编码重复，请检查商品编码";
                                                                                                                                                                                                }
                                                                                                                                                                                                else
                                                                                                                                                                                                    if (msg == "biz.custom.addorderdelivery.invalid-biz:113")
                                                                                                                                                                                                    {
                                                                                                                                                                                                        errmsg = "发货时间格式有误";
                                                                                                                                                                                                    }
                                                                                                                                                                                                    else
                                                                                                                                                                                                        if (msg == "biz.custom.addorderdelivery.invalid-biz:114")
                                                                                                                                                                                                        {
                                                                                                                                                                                                            // Refers to the line numbers that SendLogistics
                                                                                                                                                                                                            // sends in its separate orderLineNumbers wrapper.
                                                                                                                                                                                                            errmsg = "订单行项目号不存在";
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else
                                                                                                                                                                                                            if (msg == "biz.custom.addorderdelivery.invalid-biz:115")
                                                                                                                                                                                                            {
                                                                                                                                                                                                                errmsg = "供应商发货的订单无法完成发货操作";
                                                                                                                                                                                                            }
                                                                                                                                                                                                            else
                                                                                                                                                                                                                if (msg == "biz.custom.addorderdelivery.invalid-biz:116")
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    errmsg = "仓配一体订单暂不支持此接口发货";
                                                                                                                                                                                                                }
                                                                                                                                                                                                                else
                                                                                                                                                                                                                    if (msg == "biz.custom.addorderdelivery.invalid-biz:117")
                                                                                                                                                                                                                    {
                                                                                                                                                                                                                        errmsg = "订单行项目为退款中的订单";
                                                                                                                                                                                                                    }
                                                                                                                                                                                                                    else
                                                                                                                                                                                                                        if (msg == "biz.custom.addorderdelivery.invalid-biz:118")
                                                                                                                                                                                                                        {
                                                                                                                                                                                                                            errmsg = "球票订单与普通订单不能同时发货";
                                                                                                                                                                                                                        }
                                                                                                                                                                                                                        else
                                                                                                                                                                                                                            if (msg == "biz.custom.addorderdelivery.invalid-biz:119")
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                // The trailing tab is part of the returned text; the
                                                                                                                                                                                                                                // matching selfdist :115 message has no tab, so the
                                                                                                                                                                                                                                // two do not compare equal.
                                                                                                                                                                                                                                errmsg = "服务行随主品行发货而发货，无需商家操作发货\t";
                                                                                                                                                                                                                            }
                                                                                                                                                                                                                            else
                                                                                                                                                                                                                                if (msg == "biz.custom.addorderdelivery.invalid-biz:120")
                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                    errmsg = "该类型订单暂不支持API发货";
                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                    if (msg == "biz.custom.addorderdelivery.invalid-biz:121")
                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                        // Names the same "Q00" fallback value as
                                                                                                                                                                                                                                        // addseaorderdelivery :120.
                                                                                                                                                                                                                                        errmsg = "订单发货不支持物流公司编码为Q00的快递公司";
                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                    else
                                                                                                                                                                                                                                        if (msg == "biz.custom.addorderdelivery.invalid-biz:122")
                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                            errmsg = "虚拟卡订单暂不支持此接口发货";
                                                                                                                                                                                                                                        }
                                                                                                                                                                                                                                        else
                                                                                                                                                                                                                                            if (msg == "biz.custom.addorderselfdist.invalid-biz:100")
                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                // The last group covers the 22 codes with the
                                                                                                                                                                                                                                                // addorderselfdist prefix, numbered 100 to 121;
                                                                                                                                                                                                                                                // SendSelf calls OrderselfdistAdd.
                                                                                                                                                                                                                                                errmsg = "订单发货订单的状态非买家已付款";
                                                                                                                                                                                                                                            }
                                                                                                                                                                                                                                            else
                                                                                                                                                                                                                                                if (msg == "biz.custom.addorderselfdist.invalid-biz:101")
                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                    errmsg = "交易已关闭，不能发货";
                                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                                    if (msg == "biz.custom.addorderselfdist.invalid-biz:102")
                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                        // The message states the rule for the delivering
                                                                                                                                                                                                                                                        // person's name, not empty and at most 10
                                                                                                                                                                                                                                                        // characters, which applies to the Deliveryname or
                                                                                                                                                                                                                                                        // empty string that SendSelf sends.
                                                                                                                                                                                                                                                        errmsg = "送货人姓名不能为空且长度不大于10";
                                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                                    else
                                                                                                                                                                                                                                                        if (msg == "biz.custom.addorderselfdist.invalid-biz:103")
                                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                                            // Refers to the phone that SendSelf takes from
                                                                                                                                                                                                                                                            // Mobile, or from Telephone when Mobile is empty.
                                                                                                                                                                                                                                                            errmsg = "手机号不合法";
                                                                                                                                                                                                                                                        }
                                                                                                                                                                                                                                                        else
                                                                                                                                                                                                                                                            if (msg == "biz.custom.addorderselfdist.invalid-biz:104")
                                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                                errmsg = "订单发货订单号不存在";
                                                                                                                                                                                                                                                            }
                                                                                                                                                                                                                                                            else
                                                                                                                                                                                                                                                                if (msg == "biz.custom.addorderselfdist.invalid-biz:105")
                                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                                    errmsg = "订单发货订单长度过长";
                                                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                                                    if (msg == "biz.custom.addorderselfdist.invalid-biz:106")
                                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                                        // Refers to the de-duplicated Skuonlinekey list that
                                                                                                                                                                                                                                                                        // SendSelf sends.
                                                                                                                                                                                                                                                                        errmsg = "订单发货商品编码不存在";
                                                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                                                    else
                                                                                                                                                                                                                                                                        if (msg == "biz.custom.addorderselfdist.invalid-biz:107")
                                                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                                                            errmsg = "默认发货地址不存在，请在商家后台添加默认发货地址";
                                                                                                                                                                                                                                                                        }
                                                                                                                                                                                                                                                                        else
                                                                                                                                                                                                                                                                            if (msg == "biz.custom.addorderselfdist.invalid-biz:108")
                                                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                                                errmsg = "默认退货地址不存在，请在商家后台添加默认退货地址";
                                                                                                                                                                                                                                                                            }
                                                                                                                                                                                                                                                                            else
                                                                                                                                                                                                                                                                                if (msg == "biz.custom.addorderselfdist.invalid-biz:109")
                                                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                                                    // Refers to repeated product codes in the request;
                                                                                                                                                                                                                                                                                    // SendSelf removes duplicates before sending.
                                                                                                                                                                                                                                                                                    errmsg = "商品编码重复";
                                                                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                                                                    if (msg == "biz.custom.addorderselfdist.invalid-biz:110")
                                                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                                                        errmsg = "发货时间格式有误";
                                                                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                                                                    else
                                                                                                                                                                                                                                                                                        if (msg == "biz.custom.addorderselfdist.invalid-biz:111")
                                                                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                                                                            errmsg = "订单行项目号不存在";
                                                                                                                                                                                                                                                                                        }
                                                                                                                                                                                                                                                                                        else
                                                                                                                                                                                                                                                                                            if (msg == "biz.custom.addorderselfdist.invalid-biz:112")
                                                                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                                                                errmsg = "供应商发货的订单无法完成发货操作";
                                                                                                                                                                                                                                                                                            }
                                                                                                                                                                                                                                                                                            else
                                                                                                                                                                                                                                                                                                if (msg == "biz.custom.addorderselfdist.invalid-biz:113")
                                                                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                                                                    errmsg = "退款中订单不能发货";
                                                                                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                                                                                    if (msg == "biz.custom.addorderselfdist.invalid-biz:114")
                                                                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                                                                        errmsg = "商品编码不合法";
                                                                                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                                                                                    else
                                                                                                                                                                                                                                                                                                        if (msg == "biz.custom.addorderselfdist.invalid-biz:115")
                                                                                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                                                                                            errmsg = "服务行随主品行发货而发货，无需商家操作发货";
                                                                                                                                                                                                                                                                                                        }
                                                                                                                                                                                                                                                                                                        else
                                                                                                                                                                                                                                                                                                            if (msg == "biz.custom.addorderselfdist.invalid-biz:116")
                                                                                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                                                                                errmsg = "填写的送货人不符合规范，请重新填写";
                                                                                                                                                                                                                                                                                                            }
                                                                                                                                                                                                                                                                                                            else
                                                                                                                                                                                                                                                                                                                if (msg == "biz.custom.addorderselfdist.invalid-biz:117")
                                                                                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                                                                                    errmsg = "填写的送货人包含敏感信息，请重新填写";
                                                                                                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                                                                                                    if (msg == "biz.custom.addorderselfdist.invalid-biz:118")
                                                                                                                                                                                                                                                                                                                    {
                                                                                                                                                                                                                                                                                                                        // Also concerns the Mobile or Telephone value
                                                                                                                                                                                                                                                                                                                        // SendSelf sends.
                                                                                                                                                                                                                                                                                                                        errmsg = "填写的联系手机号不符合规范，请重新填写";
                                                                                                                                                                                                                                                                                                                    }
                                                                                                                                                                                                                                                                                                                    else
                                                                                                                                                                                                                                                                                                                        if (msg == "biz.custom.addorderselfdist.invalid-biz:119")
                                                                                                                                                                                                                                                                                                                        {
                                                                                                                                                                                                                                                                                                                            errmsg = "该类型订单暂不支持API发货";
                                                                                                                                                                                                                                                                                                                        }
                                                                                                                                                                                                                                                                                                                        else
                                                                                                                                                                                                                                                                                                                            if (msg == "biz.custom.addorderselfdist.invalid-biz:120")
                                                                                                                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                                                                                                                errmsg = "仓配一体订单暂不支持此接口发货";
                                                                                                                                                                                                                                                                                                                            }
                                                                                                                                                                                                                                                                                                                            else
                                                                                                                                                                                                                                                                                                                                if (msg == "biz.custom.addorderselfdist.invalid-biz:121")
                                                                                                                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                                                                                                                    errmsg = "虚拟卡订单暂不支持此接口发货";
                                                                                                                                                                                                                                                                                                                                }
                                                                                                                                                                                                                                                                                                                                else
                                                                                                                                                                                                                                                                                                                                    errmsg = msg;
            #endregion
            // Returns the translated text, or msg unchanged when no code matched. An empty msg
            // returns empty, which a sender would pass back as its success value, and a null msg
            // returns null.
            return errmsg;
        }

    }
}
