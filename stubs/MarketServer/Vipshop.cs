// Stand-in for the Vipshop (唯品会) open platform gateway: the vendor's direct-delivery orders by add time and status with paging, an order's
// goods, and their shipping.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The vipapis client posts service, method, version, timestamp, format, appKey, accessToken and sign in the query and the method's
    /// arguments as a JSON body; the answer is {"returnCode":"0","result":...}, {"returnCode":&lt;code&gt;,"returnMessage":&lt;text&gt;} when refused.
    /// Data (vip/): shops.json [{"vendor_id","access_token"}] (vendor_id is the shop's 备注 in the program); orders.json [{"vendor_id",
    /// "order_id","order_status" (0 待付款, 10 待发货, 22 已发货, 25/60 交易完成, 97 交易关闭, 49 已退款),"add_time" ("yyyy-MM-dd HH:mm:ss"),
    /// "buyer","mobile","tel","state","city","county","address","postcode","amount","carriage" (yuan),"remark","goods":[{"good_name","size",
    /// "amount" (count),"price","barcode"}]}]; a ship keeps
    /// "carrier_code","carrier_name","transport_no","ship_time" and sets order_status 22.
    /// </summary>
    public class Vipshop : Platform
    {
        private const string P = "vip";

        public Vipshop(DataStore data) : base(data)
        {
            Handlers["getOrderList"] = OrderList;
            Handlers["getOrderDetail"] = OrderDetail;
            Handlers["ship"] = Ship;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["returnCode"] = code, ["returnMessage"] = message }.ToString();
        }

        private JObject Shop(MarketCall call)
        {
            string token = call.Form["accessToken"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("vipapis.oauth-invalidate-failure", "Invalid access token");
            }
            return shop;
        }

        private static DateTime? Time(JToken value)
        {
            DateTime t;
            return value != null && DateTime.TryParse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t : (DateTime?)null;
        }

        /// <summary>
        /// The vendor's orders whose add time lies in [st_add_time, et_add_time] (either may be missing), of order_status when given, or the one
        /// order_id; newest first, page (from 1) of limit (at most 200), as {"total","dvd_order_list"}.
        /// </summary>
        private string OrderList(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject args = string.IsNullOrEmpty(call.Body) ? new JObject() : JObject.Parse(call.Body);
            string vendor = (string)args["vendor_id"];
            if (!string.IsNullOrEmpty(vendor) && vendor != (string)shop["vendor_id"])
            {
                throw new MarketError("vipapis.vendor-not-authorized", "vendor_id与授权不符: " + vendor);
            }
            DateTime? start = Time(args["st_add_time"]);
            DateTime? end = Time(args["et_add_time"]);
            string status = args["order_status"] == null ? null : (string)args["order_status"];
            string orderId = (string)args["order_id"];
            var orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["vendor_id"] == (string)shop["vendor_id"])
                .Where(o => string.IsNullOrEmpty(orderId) || (string)o["order_id"] == orderId)
                .Where(o => status == null || (string)o["order_status"] == status)
                .Where(o => { DateTime? t = Time(o["add_time"]); return (start == null || t >= start) && (end == null || t <= end); })
                .OrderByDescending(o => Time(o["add_time"]))
                .ToList();
            int page = Math.Max(1, (int?)args["page"] ?? 1);
            int limit = Math.Max(1, Math.Min(200, (int?)args["limit"] ?? 50));
            JArray list = new JArray(orders.Skip((page - 1) * limit).Take(limit).Select(o => { JObject c = (JObject)o.DeepClone(); c.Remove("vendor_id"); return c; }));
            return new JObject { ["returnCode"] = "0", ["result"] = new JObject { ["total"] = orders.Count, ["dvd_order_list"] = list } }.ToString();
        }

        /// <summary>
        /// The goods of the vendor's order order_id, page (from 1) of limit (at most 200), as {"total","orders_detail"}.
        /// </summary>
        private string OrderDetail(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject args = string.IsNullOrEmpty(call.Body) ? new JObject() : JObject.Parse(call.Body);
            JObject order = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .FirstOrDefault(o => (string)o["vendor_id"] == (string)shop["vendor_id"] && (string)o["order_id"] == (string)args["order_id"]);
            if (order == null)
            {
                throw new MarketError("vipapis.order-not-found", "订单不存在: " + (string)args["order_id"]);
            }
            JArray goods = order["goods"] as JArray ?? new JArray();
            int page = Math.Max(1, (int?)args["page"] ?? 1);
            int limit = Math.Max(1, Math.Min(200, (int?)args["limit"] ?? 50));
            JArray list = new JArray(goods.Skip((page - 1) * limit).Take(limit));
            return new JObject { ["returnCode"] = "0", ["result"] = new JObject { ["total"] = goods.Count, ["orders_detail"] = list } }.ToString();
        }

        /// <summary>
        /// Ships the vendor's orders of ship_list [{"order_id","carrier_code","carrier_name","transport_no"}]: an order of status 10 (待发货) gets
        /// the carrier and waybill and status 22 (已发货); an unknown order, one not waiting to ship or one without a waybill is refused. Answers
        /// {"success_num","fail_data":[{"order_id","error_msg"}]}.
        /// </summary>
        private string Ship(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject args = string.IsNullOrEmpty(call.Body) ? new JObject() : JObject.Parse(call.Body);
            if (args["vendor_id"] != null && (string)args["vendor_id"] != (string)shop["vendor_id"])
            {
                throw new MarketError("vipapis.vendor-not-authorized", "vendor_id与授权不符: " + (string)args["vendor_id"]);
            }
            JArray orders = Data.Load<JArray>(P, "orders");
            int success = 0;
            JArray fails = new JArray();
            foreach (JObject ship in (args["ship_list"] as JArray ?? new JArray()).OfType<JObject>())
            {
                string orderId = (string)ship["order_id"];
                JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["vendor_id"] == (string)shop["vendor_id"] && (string)o["order_id"] == orderId);
                string error = order == null ? "订单不存在" : (string)order["order_status"] != "10" ? "订单状态不是待发货" : string.IsNullOrEmpty((string)ship["transport_no"]) ? "运单号不能为空" : null;
                if (error != null)
                {
                    fails.Add(new JObject { ["order_id"] = orderId, ["error_msg"] = error });
                    continue;
                }
                order["order_status"] = 22;
                order["carrier_code"] = ship["carrier_code"];
                order["carrier_name"] = ship["carrier_name"];
                order["transport_no"] = ship["transport_no"];
                order["ship_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                success++;
            }
            Data.Save(P, "orders", orders);
            return new JObject { ["returnCode"] = "0", ["result"] = new JObject { ["success_num"] = success, ["fail_data"] = fails } }.ToString();
        }
    }
}
