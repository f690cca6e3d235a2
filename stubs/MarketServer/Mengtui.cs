// Stand-in for the Mengtui (萌推) open platform: orders by success time or by update time with their states and paging, the unshipped orders,
// an order's detail and states, the logistics companies and the delivery of an order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The RALVENIX client posts type (the method), client_id, timestamp, access_token, sign and the request's fields as a form; the answer is
    /// {"ret":"0","message":"SUCCESS","payload":...}, {"ret":&lt;code&gt;,"message":&lt;text&gt;} when refused ("access_token过期或者有误" for an
    /// unknown token, the text the program looks for).
    /// The shop set-up's token exchange (GET api/open/oauth/token?code=...) answers the shop's access_token, expires_in and refresh_token as payload.
    /// Data (mt/): shops.json [{"shop_id","shop_name","access_token","code","refresh_token"}]; orders.json [{"shop_id", then the order as the platform gives it:
    /// "order_id","process_status" (1 待发货, 2 已发货待签收, 3 已签收),"refund_status" (0 无售后; 1 and 2 an after-sale in progress, which the tool lists as 售后订单),
    /// "success_time","create_at","update_at" ("yyyy-MM-dd HH:mm:ss"),"receiver_name","receiver_tel","province","city","district",
    /// "address_detail","payment_total" (fen),"payment_express","remark","buyer_remark","goods_list":[{"goods_id","goods_sku_id","goods_name",
    /// "goods_spec_desc","goods_quantity","goods_unit_price" (fen),"out_goods_sn","out_sku_sn"}]}]; companies.json [{"id","name"}].
    /// A delivery moves process_status 1 to 2 and keeps "express_id" and "tracking_num".
    /// </summary>
    public class Mengtui : Platform
    {
        private const string P = "mt";

        /// <summary>
        /// The request times are seconds since 1970-01-01 08:00 (the client's own count, on Beijing time).
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 8, 0, 0);

        public Mengtui(DataStore data) : base(data)
        {
            Handlers["mt.order.list.get"] = OrderList;
            Handlers["mt.order.list.increment.get"] = IncrementOrderList;
            Handlers["mt.order.undeliver.list.get"] = UndeliverList;
            Handlers["mt.order.information.get"] = Information;
            Handlers["mt.order.status.get"] = StatusGet;
            Handlers["mt.order.logistics.deliver"] = Deliver;
            Handlers["mt.logistics.companies.get"] = Companies;
            Handlers["api/open/oauth/token"] = Token;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["type"] ?? call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["ret"] = code, ["message"] = message }.ToString();
        }

        private static string Ok(JToken payload)
        {
            return new JObject { ["ret"] = "0", ["message"] = "SUCCESS", ["payload"] = payload }.ToString();
        }

        private string Token(MarketCall call)
        {
            string code = call.Form["code"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(code) && (string)s["code"] == code);
            if (shop == null)
            {
                throw new MarketError("10002", "code无效");
            }
            return Ok(new JObject { ["access_token"] = shop["access_token"], ["expires_in"] = 30 * 24 * 3600, ["refresh_token"] = shop["refresh_token"] });
        }

        private JObject Shop(MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("10001", "access_token过期或者有误");
            }
            return shop;
        }

        private IEnumerable<JObject> OrdersOf(JArray orders, JObject shop)
        {
            return orders.OfType<JObject>().Where(o => (string)o["shop_id"] == (string)shop["shop_id"]);
        }

        private static int Int(MarketCall call, string name, int fallback)
        {
            int value;
            return int.TryParse(call.Form[name], out value) ? value : fallback;
        }

        private static long Seconds(JToken time)
        {
            DateTime t;
            if (time == null || !DateTime.TryParse((string)time, CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
            {
                return 0;
            }
            return (long)(t - Epoch).TotalSeconds;
        }

        /// <summary>
        /// A state filter of the request: 0 or 5 (and a missing one) ask for every state, another value for the orders in that state.
        /// </summary>
        private static bool StateMatches(MarketCall call, string name, JToken value)
        {
            int wanted = Int(call, name, 0);
            return wanted == 0 || wanted == 5 || (string)value == wanted.ToString();
        }

        private static JObject Plain(JObject order)
        {
            JObject copy = (JObject)order.DeepClone();
            copy.Remove("shop_id");
            return copy;
        }

        /// <summary>
        /// A page (page from 1, page_size at most 100) of the orders, newest first by the given time, as {"list","total_count"}.
        /// </summary>
        private static string Page(MarketCall call, List<JObject> orders, string timeField)
        {
            int page = Math.Max(1, Int(call, "page", 1));
            int size = Math.Max(1, Math.Min(100, Int(call, "page_size", 100)));
            JArray list = new JArray(orders.OrderByDescending(o => Seconds(o[timeField])).Skip((page - 1) * size).Take(size).Select(Plain));
            return Ok(new JObject { ["list"] = list, ["total_count"] = orders.Count });
        }

        private string Listed(MarketCall call, string timeField, string startName, string endName)
        {
            JObject shop = Shop(call);
            long start = Int(call, startName, 0);
            long end = call.Form[endName] == null ? long.MaxValue : Int(call, endName, 0);
            List<JObject> orders = OrdersOf(Data.Load<JArray>(P, "orders"), shop)
                .Where(o => StateMatches(call, "process_status", o["process_status"]) && StateMatches(call, "refund_status", o["refund_status"]))
                .Where(o => { long t = Seconds(o[timeField]); return t >= start && t <= end; })
                .ToList();
            return Page(call, orders, timeField);
        }

        private string OrderList(MarketCall call)
        {
            return Listed(call, "success_time", "start_success_time", "end_success_time");
        }

        private string IncrementOrderList(MarketCall call)
        {
            return Listed(call, "update_at", "start_update_at", "end_update_at");
        }

        private string UndeliverList(MarketCall call)
        {
            JObject shop = Shop(call);
            List<JObject> orders = OrdersOf(Data.Load<JArray>(P, "orders"), shop).Where(o => (string)o["process_status"] == "1").ToList();
            return Page(call, orders, "success_time");
        }

        private JObject Order(JArray orders, JObject shop, string orderId)
        {
            JObject order = OrdersOf(orders, shop).FirstOrDefault(o => (string)o["order_id"] == orderId);
            if (order == null)
            {
                throw new MarketError("20001", "订单不存在: " + orderId);
            }
            return order;
        }

        private string Information(MarketCall call)
        {
            JObject shop = Shop(call);
            return Ok(Plain(Order(Data.Load<JArray>(P, "orders"), shop, call.Form["order_id"])));
        }

        /// <summary>
        /// The states of the shop's orders among order_ids (comma separated); an id the shop does not have is left out.
        /// </summary>
        private string StatusGet(MarketCall call)
        {
            JObject shop = Shop(call);
            HashSet<string> ids = new HashSet<string>((call.Form["order_ids"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
            JArray states = new JArray(OrdersOf(Data.Load<JArray>(P, "orders"), shop).Where(o => ids.Contains((string)o["order_id"]))
                .Select(o => new JObject { ["order_id"] = o["order_id"], ["process_status"] = o["process_status"], ["refund_status"] = o["refund_status"] }));
            return Ok(states);
        }

        /// <summary>
        /// Ships an order that waits for delivery with a known logistics company (express_id is its name or id) and a tracking number.
        /// </summary>
        private string Deliver(MarketCall call)
        {
            JObject shop = Shop(call);
            string express = call.Form["express_id"];
            string tracking = call.Form["tracking_num"];
            if (string.IsNullOrEmpty(tracking))
            {
                throw new MarketError("20002", "快递单号不能为空");
            }
            JArray companies = Data.Load<JArray>(P, "companies");
            if (!companies.OfType<JObject>().Any(c => (string)c["id"] == express || (string)c["name"] == express))
            {
                throw new MarketError("20003", "物流公司不存在: " + express);
            }
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, call.Form["order_id"]);
                if ((string)order["process_status"] != "1")
                {
                    throw new MarketError("20004", "订单不是待发货状态: " + (string)order["process_status"]);
                }
                order["process_status"] = "2";
                order["express_id"] = express;
                order["tracking_num"] = tracking;
                order["update_at"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Data.Save(P, "orders", orders);
            }
            return Ok(new JObject { ["success"] = true, ["err_msg"] = "" });
        }

        private string Companies(MarketCall call)
        {
            Shop(call);
            return Ok(new JArray(Data.Load<JArray>(P, "companies").OfType<JObject>().Select(c => new JObject { ["id"] = c["id"], ["name"] = c["name"] })));
        }
    }
}
