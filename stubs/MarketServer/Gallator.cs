// Stand-in for the GALLATOR (美团团好货) open platform as ELVIVEL's GALLATORClient calls it: a store's orders by creation time and status, page by page,
// one order, the ship (order/perform) and the receiver decryption (order/batchDecrypt).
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
    /// A masked receiver comes with its cipher texts "encrypt_recipient_name", "encrypt_recipient_phone", "encrypt_detail_address": this platform's
    /// cipher text is the Base64 of the UTF-8 plain text, which order/batchDecrypt ({"poi_id","cipher_info_list":"[{order_view_id,cipher_text}]"})
    /// turns back for the store's order that holds it ({"data":{"plain_info_list":[{order_view_id,cipher_text,plain_text,error_code,error_msg}]}}).
    /// order/perform ({"order_view_id","express_info_list":"[{expressCode,expressNo}]"}) ships a paid order (status 2): it keeps
    /// "express_info_list" and "send_time" and sets status 3; another status is refused.
    /// </summary>
    public class Gallator : Platform
    {
        private const string P = "gallator";
        private const int PageSize = 20;

        public Gallator(DataStore data) : base(data)
        {
            Handlers["order/list"] = OrderList;
            Handlers["order/detail"] = OrderDetail;
            Handlers["order/perform"] = OrderPerform;
            Handlers["order/batchDecrypt"] = OrderBatchDecrypt;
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
    
        /// <summary>
        /// Ships the order (order ids are the platform's own, so the order is found by its id alone): a paid order (status 2) keeps its
        /// couriers and waybills and becomes shipped (3).
        /// </summary>
        private string OrderPerform(MarketCall call)
        {
            string id = call.Form["order_view_id"];
            JArray orders = Data.Load<JArray>(P, "orders");
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["order_view_id"] == id);
            if (order == null)
            {
                throw new MarketError("1008", "订单不存在: " + id);
            }
            if ((string)order["status"] != "2")
            {
                throw new MarketError("1012", "订单状态不允许发货: " + id);
            }
            JArray express = JArray.Parse(call.Form["express_info_list"] ?? "[]");
            if (express.Count == 0 || express.Any(e => string.IsNullOrEmpty((string)e["expressNo"]) || string.IsNullOrEmpty((string)e["expressCode"])))
            {
                throw new MarketError("1013", "物流信息不完整");
            }
            order["express_info_list"] = express;
            order["send_time"] = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            order["status"] = 3;
            Data.Save(P, "orders", orders);
            return new JObject { ["code"] = 0, ["message"] = "ok" }.ToString();
        }

        /// <summary>
        /// Decrypts the cipher texts of the store's orders; a text that the named order does not hold answers that entry's error.
        /// </summary>
        private string OrderBatchDecrypt(MarketCall call)
        {
            JObject shop = Poi(call);
            JObject[] orders = Data.Load<JArray>(P, "orders").OfType<JObject>().Where(o => (string)o["poi_id"] == (string)shop["poi_id"]).ToArray();
            JArray plain = new JArray();
            foreach (JObject cipher in JArray.Parse(call.Form["cipher_info_list"] ?? "[]").OfType<JObject>())
            {
                string id = (string)cipher["order_view_id"];
                string text = (string)cipher["cipher_text"];
                JObject order = orders.FirstOrDefault(o => (string)o["order_view_id"] == id);
                bool held = order != null && !string.IsNullOrEmpty(text) &&
                    new[] { "encrypt_recipient_name", "encrypt_recipient_phone", "encrypt_detail_address" }.Any(f => (string)order[f] == text);
                JObject entry = new JObject { ["order_view_id"] = id, ["cipher_text"] = text };
                if (held)
                {
                    entry["plain_text"] = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(text));
                    entry["error_code"] = 0;
                }
                else
                {
                    entry["error_code"] = 2001;
                    entry["error_msg"] = "密文与订单不符";
                }
                plain.Add(entry);
            }
            return new JObject { ["code"] = 0, ["msg"] = "ok", ["data"] = new JObject { ["plain_info_list"] = plain } }.ToString();
        }
    }
}
