// Stand-in for the Vipshop (唯品会) open platform gateway: the vendor's direct-delivery orders by add time and status with paging.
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
    /// "buyer","mobile","tel","state","city","county","address","postcode","amount","carriage" (yuan),"remark"}].
    /// </summary>
    public class Vipshop : Platform
    {
        private const string P = "vip";

        public Vipshop(DataStore data) : base(data)
        {
            Handlers["getOrderList"] = OrderList;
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
    }
}
