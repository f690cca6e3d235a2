// Stand-in for the GALLATOR (美团团好货) open platform as ELVIVEL's GALLATORClient calls it: a store's orders by creation time and status, page by page, and one order.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts a form to gallator/api/v1/gw/&lt;method&gt; (order/list, order/detail) with app_id, timestamp, sig and the request's fields
    /// (poi_id, start_time, end_time (seconds since 1970), status, after_sale_status, cursor; order_view_id); the answer is
    /// {"code":0,"message":"ok","data":{"poi_info","has_next","cursor","order_list":[...]}}, {"code":&lt;n&gt;,"message":...} when refused.
    /// Data (gallator/): shops.json [{"poi_id","poi_name"}] (the stores it serves); orders.json [{"poi_id", then the order as the list and the
    /// detail give it: "order_view_id","status" (2 已支付, 3 已发货, 4 已完成, 7 已关闭),"ctime" (seconds),"recipient_name","recipient_phone",
    /// "province","city","town","detail_address","total_price","after_sale_status","product_list":[{"spu_id","spu_name","sku_id","sku_code",
    /// "product_count","unit_price"}]}].
    /// </summary>
    public class Gallator : Platform
    {
        private const string P = "gallator";
        private const int PageSize = 20;

        public Gallator(DataStore data) : base(data)
        {
            Handlers["order/list"] = OrderList;
            Handlers["order/detail"] = OrderDetail;
        }

        public override string MethodOf(MarketCall call)
        {
            const string gateway = "api/v1/gw/";
            return call.Path.StartsWith(gateway) ? call.Path.Substring(gateway.Length) : call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["code"] = int.TryParse(code, out int n) ? n : 1, ["message"] = message }.ToString();
        }

        /// <summary>The store that the call names (poi_id), refused when the platform does not serve it.</summary>
        private JObject Poi(MarketCall call)
        {
            string poi = call.Form["poi_id"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(poi) && (string)s["poi_id"] == poi);
            if (shop == null)
            {
                throw new MarketError("803", "门店不存在或未授权: " + poi);
            }
            return shop;
        }

        private static string Ok(JObject shop, JArray orders, bool hasNext, string cursor)
        {
            JObject data = new JObject
            {
                ["poi_info"] = new JObject { ["poi_id"] = shop["poi_id"], ["poi_name"] = shop["poi_name"] },
                ["has_next"] = hasNext,
                ["cursor"] = cursor,
                ["order_list"] = orders
            };
            return new JObject { ["code"] = 0, ["message"] = "ok", ["data"] = data }.ToString();
        }

        private static JObject Bare(JObject order)
        {
            JObject copy = (JObject)order.DeepClone();
            copy.Remove("poi_id");
            return copy;
        }

        /// <summary>
        /// The store's orders created between start_time and end_time in the status asked for, 20 a page; the cursor (the client sends back
        /// the one it was given, possibly in quotes) is the index of the page's first order.
        /// </summary>
        private string OrderList(MarketCall call)
        {
            JObject shop = Poi(call);
            long start = long.TryParse(call.Form["start_time"], out long s) ? s : 0;
            long end = long.TryParse(call.Form["end_time"], out long e) ? e : long.MaxValue;
            string status = call.Form["status"];
            JObject[] orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["poi_id"] == (string)shop["poi_id"])
                .Where(o => { long t = long.TryParse((string)o["ctime"], out long c) ? c : 0; return t >= start && t <= end; })
                .Where(o => string.IsNullOrEmpty(status) || (string)o["status"] == status)
                .ToArray();
            int from = int.TryParse((call.Form["cursor"] ?? "").Trim('"'), out int c0) ? c0 : 0;
            JArray page = new JArray(orders.Skip(from).Take(PageSize).Select(Bare));
            bool hasNext = from + PageSize < orders.Length;
            return Ok(shop, page, hasNext, hasNext ? (from + PageSize).ToString() : "");
        }

        private string OrderDetail(MarketCall call)
        {
            JObject shop = Poi(call);
            string id = call.Form["order_view_id"];
            JObject order = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .FirstOrDefault(o => (string)o["poi_id"] == (string)shop["poi_id"] && (string)o["order_view_id"] == id);
            if (order == null)
            {
                throw new MarketError("1008", "订单不存在: " + id);
            }
            return Ok(shop, new JArray(Bare(order)), false, "");
        }
    }
}
