// Stand-in for the Suning (苏宁) open platform: the shop check of 添加网店, orders by status and time with paging, one order, the receivers'
// decryption, the seller's note, delivery (express, self delivery, overseas), the logistics trace, the goods' pictures and the shop's addresses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The suning_api_sdk client posts method (the request's class name less "Request"), app_key, format, access_token and the request's
    /// fields (objects and lists as JSON); the answer is the response object itself, {"respError":{"error_code","error_msg"}} when refused.
    /// The shop set-up's token exchange (form post to api/oauth/token: code, ...) answers {"access_token","expires_in","refresh_token","re_expires_in",
    /// "suning_user_name" (sellerId)}, {"error","error_description"} for an unknown code.
    /// Data (suning/): shops.json [{"sellerId","name","access_token","code","refresh_token"}], orders.json [{"sellerId", the order as the order queries answer it:
    /// "orderCode","orderTotalStatus" (Suning's codes: 5 待付款, 10 待发货, 20 已发货, 21 部分发货, 30 交易成功, 40 交易关闭),"orderSaleTime"
    /// ("yyyy-MM-dd HH:mm:ss"),"userName","provinceName","cityName","districtName","customerName","mobNum","customerAddress" (masked),"sid",
    /// "buyerOrdRemark","sellerOrdRemark","orderDetail":[{"orderLineNumber","orderLineStatus","productCode","itemCode","productName","saleNum",
    /// "unitPrice","payAmount","transportFee","returnOrderFlag","expresscompanycode","expressno","paymentList":[{"paycode"}]}],
    /// "receiver":{"customerName","mobNum","customerAddress"} (the plain receiver that only DecryptGet gives)}],
    /// items.json [{"sellerId","productCode","productName","img1Url"}], addresses.json [{"sellerId", the address as InvaddressQuery answers it}].
    /// </summary>
    public class Suning : Platform
    {
        private const string P = "suning";

        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public Suning(DataStore data) : base(data)
        {
            Handlers["ShopcategoryQuery"] = ShopcategoryQuery;
            Handlers["OrderQuery"] = OrderQuery;
            Handlers["orderQueryQuery"] = OrderLineQuery;
            Handlers["orderGetGet"] = OrderGetGet;
            Handlers["OrderGet"] = OrderGet;
            Handlers["DecryptGet"] = DecryptGet;
            Handlers["OrdernoteGet"] = OrdernoteGet;
            Handlers["OrdernoteModify"] = OrdernoteModify;
            Handlers["OrderdeliveryAdd"] = Deliver;
            Handlers["OrderselfdistAdd"] = Deliver;
            Handlers["SeaOrderDeliveryAdd"] = Deliver;
            Handlers["OrderdeliveryModify"] = DeliveryModify;
            Handlers["LogisticsnewsQuery"] = LogisticsnewsQuery;
            Handlers["ItemGet"] = ItemGet;
            Handlers["ItemDetailQuery"] = ItemGet;
            Handlers["ProductdetailQuery"] = ItemGet;
            Handlers["InvaddressQuery"] = InvaddressQuery;
            Handlers["api/oauth/token"] = Token;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"] ?? call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["respError"] = new JObject { ["error_code"] = code, ["error_msg"] = message } }.ToString();
        }

        private string Token(MarketCall call)
        {
            string code = call.Form["code"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(code) && (string)s["code"] == code);
            if (shop == null)
            {
                return new JObject { ["error"] = "invalid_grant", ["error_description"] = "code无效" }.ToString();
            }
            return new JObject
            {
                ["access_token"] = shop["access_token"],
                ["expires_in"] = 30 * 24 * 3600,
                ["refresh_token"] = shop["refresh_token"],
                ["re_expires_in"] = 90 * 24 * 3600,
                ["suning_user_name"] = shop["sellerId"]
            }.ToString();
        }

        /// <summary>
        /// The shop whose access token the call carries; refused when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("sys.check.access-token:invalid", "access_token无效或已过期");
            }
            return shop;
        }

        private static IEnumerable<JObject> OfShop(JArray list, JObject shop)
        {
            return list.OfType<JObject>().Where(o => (string)o["sellerId"] == (string)shop["sellerId"]);
        }

        private static JObject Answer(JObject order)
        {
            JObject answer = (JObject)order.DeepClone();
            answer.Remove("sellerId");
            answer.Remove("receiver");
            return answer;
        }

        private static DateTime? TimeOf(string text)
        {
            DateTime time;
            return DateTime.TryParseExact(text ?? string.Empty, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }

        private string ShopcategoryQuery(MarketCall call)
        {
            Shop(call);
            return new JObject { ["shopCategory"] = new JArray(), ["respHead"] = new JObject { ["pageTotal"] = 0, ["totalSize"] = 0 } }.ToString();
        }

        /// <summary>
        /// The shop's orders whose sale time lies in [startTime, endTime] and whose status (orderTotalStatus, or one of the lines'
        /// orderLineStatus for the line query) is the asked one, oldest first, one page of pageSize from pageNo (1 on).
        /// </summary>
        private string Query(MarketCall call, Func<JObject, string, bool> statusMatches)
        {
            JObject shop = Shop(call);
            DateTime? start = TimeOf(call.Form["startTime"]);
            DateTime? end = TimeOf(call.Form["endTime"]);
            if (start == null || end == null || start > end)
            {
                throw new MarketError("biz.handler.data-get:param-invalid", "startTime/endTime不正确");
            }
            string status = call.Form["orderStatus"] ?? call.Form["orderLineStatus"];
            int pageNo;
            int pageSize;
            pageNo = int.TryParse(call.Form["pageNo"], out pageNo) ? Math.Max(1, pageNo) : 1;
            pageSize = int.TryParse(call.Form["pageSize"], out pageSize) ? Math.Max(1, Math.Min(100, pageSize)) : 50;
            List<JObject> orders = OfShop(Data.Load<JArray>(P, "orders"), shop)
                .Where(o => string.IsNullOrEmpty(status) || statusMatches(o, status))
                .Where(o => { DateTime? t = TimeOf((string)o["orderSaleTime"]); return t != null && t >= start && t <= end; })
                .OrderBy(o => TimeOf((string)o["orderSaleTime"]))
                .ToList();
            if (orders.Count == 0)
            {
                throw new MarketError("biz.handler.data-get:no-result", "查询数据为空");
            }
            List<JObject> page = orders.Skip((pageNo - 1) * pageSize).Take(pageSize).ToList();
            return new JObject
            {
                ["orderQuery"] = new JArray(page.Select(Answer)),
                ["respHead"] = new JObject { ["pageTotal"] = (orders.Count + pageSize - 1) / pageSize, ["totalSize"] = orders.Count, ["pageNo"] = pageNo }
            }.ToString();
        }

        private string OrderQuery(MarketCall call)
        {
            return Query(call, (o, status) => (string)o["orderTotalStatus"] == status);
        }

        private string OrderLineQuery(MarketCall call)
        {
            return Query(call, (o, status) => (o["orderDetail"] as JArray ?? new JArray()).Any(l => (string)l["orderLineStatus"] == status));
        }

        /// <summary>
        /// One of the shop's orders by its code; refused when the shop has no such order.
        /// </summary>
        private static JObject Order(JArray orders, JObject shop, string orderCode)
        {
            JObject order = OfShop(orders, shop).FirstOrDefault(o => (string)o["orderCode"] == orderCode);
            if (order == null)
            {
                throw new MarketError("biz.handler.data-get:no-result", "订单不存在: " + orderCode);
            }
            return order;
        }

        private string OrderGetGet(MarketCall call)
        {
            return Answer(Order(Data.Load<JArray>(P, "orders"), Shop(call), call.Form["orderCode"])).ToString();
        }

        private string OrderGet(MarketCall call)
        {
            JObject order = Order(Data.Load<JArray>(P, "orders"), Shop(call), call.Form["orderCode"]);
            JArray lines = new JArray((order["orderDetail"] as JArray ?? new JArray()).Select(l => new JObject
            {
                ["orderLineNumber"] = l["orderLineNumber"],
                ["productCode"] = l["productCode"],
                ["returnOrderFlag"] = l["returnOrderFlag"] ?? "0"
            }));
            return new JObject { ["orderCode"] = order["orderCode"], ["orderDetail"] = lines }.ToString();
        }

        /// <summary>
        /// The plain receiver of each asked order (authId the order code, cipherText its sid) as JSON; a pair that matches no order of the
        /// shop gives no entry.
        /// </summary>
        private string DecryptGet(MarketCall call)
        {
            JObject shop = Shop(call);
            JArray asked = JArray.Parse(call.Form["paramJson"] ?? "[]");
            JArray orders = Data.Load<JArray>(P, "orders");
            JArray infos = new JArray();
            foreach (JObject pair in asked.OfType<JObject>())
            {
                JObject order = OfShop(orders, shop).FirstOrDefault(o => (string)o["orderCode"] == (string)pair["authId"] && (string)o["sid"] == (string)pair["cipherText"]);
                if (order != null && order["receiver"] is JObject)
                {
                    infos.Add(new JObject { ["authId"] = pair["authId"], ["cipherText"] = pair["cipherText"], ["plainText"] = order["receiver"].ToString(Newtonsoft.Json.Formatting.None) });
                }
            }
            return new JObject { ["data"] = new JObject { ["decryptInfos"] = infos } }.ToString();
        }

        private string OrdernoteGet(MarketCall call)
        {
            JObject order = Order(Data.Load<JArray>(P, "orders"), Shop(call), call.Form["orderCode"]);
            return new JObject { ["noteContent"] = order["sellerOrdRemark"], ["colorMarkFlag"] = order["colorMarkFlag"] }.ToString();
        }

        private string OrdernoteModify(MarketCall call)
        {
            JObject shop = Shop(call);
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, call.Form["orderCode"]);
                order["sellerOrdRemark"] = call.Form["noteContent"] ?? string.Empty;
                order["colorMarkFlag"] = call.Form["colorMarkFlag"];
                Data.Save(P, "orders", orders);
            }
            return new JObject { ["orderCode"] = call.Form["orderCode"] }.ToString();
        }

        /// <summary>
        /// Ships an order that waits for delivery (10) or is partly delivered (21): its lines get the waybill and the order waits for the
        /// buyer from now on (20). Express delivery needs a waybill number; self delivery (OrderselfdistAdd) sends the delivery person instead.
        /// </summary>
        private string Deliver(MarketCall call)
        {
            JObject shop = Shop(call);
            string method = MethodOf(call);
            string expressNo = call.Form["expressNo"];
            string company = call.Form["expressCompanyCode"];
            if (method == "SeaOrderDeliveryAdd")
            {
                JObject detail = JArray.Parse(call.Form["deliveryDetails"] ?? "[]").OfType<JObject>().FirstOrDefault();
                expressNo = detail == null ? null : (string)detail["expressNo"];
                company = detail == null ? null : (string)detail["expressCompanyCode"];
            }
            if (method != "OrderselfdistAdd" && string.IsNullOrEmpty(expressNo))
            {
                throw new MarketError("biz.order.delivery:expressno-null", "运单号不能为空");
            }
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, call.Form["orderCode"]);
                string status = (string)order["orderTotalStatus"];
                if (status != "10" && status != "21")
                {
                    throw new MarketError("biz.order.delivery:status-error", "订单状态不是待发货: " + status);
                }
                string now = DateTime.Now.ToString(TimeFormat);
                foreach (JObject line in (order["orderDetail"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    line["orderLineStatus"] = "20";
                    line["expressno"] = expressNo ?? string.Empty;
                    line["expresscompanycode"] = company ?? string.Empty;
                }
                order["orderTotalStatus"] = "20";
                order["deliveryTime"] = now;
                order["deliveryWay"] = method;
                if (method == "OrderselfdistAdd")
                {
                    order["deliveryPerName"] = call.Form["deliveryPerName"];
                    order["deliveryPerPhone"] = call.Form["deliveryPerPhone"];
                }
                Data.Save(P, "orders", orders);
            }
            return new JObject { ["orderCode"] = call.Form["orderCode"], ["sendDetail"] = new JObject { ["productCode"] = new JArray() } }.ToString();
        }

        /// <summary>
        /// Changes the waybill of a shipped order (20).
        /// </summary>
        private string DeliveryModify(MarketCall call)
        {
            JObject shop = Shop(call);
            if (string.IsNullOrEmpty(call.Form["expressNo"]))
            {
                throw new MarketError("biz.order.delivery:expressno-null", "运单号不能为空");
            }
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, call.Form["orderCode"]);
                if ((string)order["orderTotalStatus"] != "20")
                {
                    throw new MarketError("biz.order.delivery:status-error", "订单未发货，不能修改物流: " + (string)order["orderTotalStatus"]);
                }
                foreach (JObject line in (order["orderDetail"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    line["expressno"] = call.Form["expressNo"];
                    line["expresscompanycode"] = call.Form["expressCompanyCode"];
                }
                Data.Save(P, "orders", orders);
            }
            return new JObject { ["orderCode"] = call.Form["orderCode"] }.ToString();
        }

        /// <summary>
        /// The trace of a waybill: the delivery of the shop's order that carries it.
        /// </summary>
        private string LogisticsnewsQuery(MarketCall call)
        {
            JObject shop = Shop(call);
            string waybill = call.Form["waybillNo"];
            JObject order = OfShop(Data.Load<JArray>(P, "orders"), shop).FirstOrDefault(o => (o["orderDetail"] as JArray ?? new JArray()).Any(l => !string.IsNullOrEmpty(waybill) && (string)l["expressno"] == waybill));
            if (order == null)
            {
                throw new MarketError("biz.handler.data-get:no-result", "没有该运单的物流信息: " + waybill);
            }
            JArray steps = new JArray(new JObject { ["statusTime"] = order["deliveryTime"], ["statusContent"] = "卖家已发货，运单号 " + waybill });
            return new JObject { ["steps"] = new JObject { ["step"] = steps } }.ToString();
        }

        private string ItemGet(MarketCall call)
        {
            JObject shop = Shop(call);
            string code = call.Form["productCode"];
            JObject item = OfShop(Data.Load<JArray>(P, "items"), shop).FirstOrDefault(i => (string)i["productCode"] == code);
            if (item == null)
            {
                throw new MarketError("biz.handler.data-get:no-result", "商品不存在: " + code);
            }
            JObject answer = (JObject)item.DeepClone();
            answer.Remove("sellerId");
            answer["supplierImg1Url"] = item["img1Url"];
            return answer.ToString();
        }

        private string InvaddressQuery(MarketCall call)
        {
            JObject shop = Shop(call);
            JArray addresses = new JArray(OfShop(Data.Load<JArray>(P, "addresses"), shop).Select(a => { JObject c = (JObject)a.DeepClone(); c.Remove("sellerId"); return c; }));
            return new JObject { ["invaddress"] = addresses }.ToString();
        }
    }
}
