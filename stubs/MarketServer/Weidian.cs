// Stand-in for the Weidian (口袋微店) open platform as PelleVio's client calls it: the order list by time and state with paging, one order,
// and one goods item, and the ship of an order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// PelleVio's client posts a form with "public" (JSON: method, access_token, version, format) and "param" (JSON: the request's
    /// fields); the answer is {"status":{"status_code":0,"status_reason":"success"},"result":...}, a refusal has its own status_code.
    /// Data (weidian/): shops.json [{"access_token","name"}], orders.json [{"access_token", then the order as selvefen.order.get answers it:
    /// "order_id","status" (unpay, pay, ship, finish, ...),"add_time","update_time","pay_time" ("yyyy-MM-dd HH:mm:ss"),"price","total_fee",
    /// "express_fee","quantity","note","buyer_info":{"name","phone","post","province","city","region","self_address"},
    /// "items":[{"item_id","item_name","price","quantity","total_price","sku_id","sku_title","merchant_code","img"}]}],
    /// items.json [{"access_token","item_id","item_name"}].
    /// </summary>
    public class Weidian : Platform
    {
        private const string P = "weidian";

        public Weidian(DataStore data) : base(data)
        {
            Handlers["selvefen.order.list.get"] = OrderList;
            Handlers["selvefen.order.get"] = OrderGet;
            Handlers["selvefen.item.get"] = ItemGet;
            Handlers["selvefen.order.deliver"] = OrderDeliver;
        }

        private static JObject Public(MarketCall call)
        {
            return JObject.Parse(call.Form["public"] ?? "{}");
        }

        private static JObject Param(MarketCall call)
        {
            return JObject.Parse(call.Form["param"] ?? "{}");
        }

        public override string MethodOf(MarketCall call)
        {
            return (string)Public(call)["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["status"] = new JObject { ["status_code"] = code, ["status_reason"] = message } }.ToString();
        }

        private static string Ok(JToken result)
        {
            return new JObject { ["status"] = new JObject { ["status_code"] = 0, ["status_reason"] = "success" }, ["result"] = result }.ToString();
        }

        /// <summary>
        /// The call's access_token; refused when no shop holds it.
        /// </summary>
        private string Token(MarketCall call)
        {
            string token = (string)Public(call)["access_token"];
            if (string.IsNullOrEmpty(token) || !Data.Load<JArray>(P, "shops").OfType<JObject>().Any(s => (string)s["access_token"] == token))
            {
                throw new MarketError("10013", "授权无效，请重新授权");
            }
            return token;
        }

        private static DateTime? Time(JToken text)
        {
            DateTime t;
            return DateTime.TryParseExact((string)text ?? "", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t : (DateTime?)null;
        }

        private static bool Within(JToken value, JToken start, JToken end)
        {
            DateTime? t = Time(value), from = Time(start), to = Time(end);
            return (!from.HasValue || (t.HasValue && t >= from)) && (!to.HasValue || (t.HasValue && t <= to));
        }

        /// <summary>
        /// The shop's orders added in [add_start, add_end] and updated in [update_start, update_end] (update_time, else add_time), of the
        /// status order_type when given, oldest first; page_num counts from 1, total_num is the number of all matching orders.
        /// </summary>
        private string OrderList(MarketCall call)
        {
            string token = Token(call);
            JObject p = Param(call);
            int page = Math.Max(1, (int?)p["page_num"] ?? 1);
            int size = (int?)p["page_size"] ?? 50;
            string state = (string)p["order_type"];
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["access_token"] == token)
                .Where(o => string.IsNullOrEmpty(state) || (string)o["status"] == state)
                .Where(o => Within(o["add_time"], p["add_start"], p["add_end"]) && Within(o["update_time"] ?? o["add_time"], p["update_start"], p["update_end"]))
                .OrderBy(o => Time(o["add_time"]))
                .ToList();
            JArray listed = new JArray(orders.Skip((page - 1) * size).Take(size).Select(o => new JObject { ["order_id"] = o["order_id"] }));
            return Ok(new JObject { ["total_num"] = orders.Count, ["orders"] = listed });
        }

        private string OrderGet(MarketCall call)
        {
            string token = Token(call);
            string id = (string)Param(call)["order_id"];
            JObject order = Data.Load<JArray>(P, "orders").OfType<JObject>().FirstOrDefault(o => (string)o["access_token"] == token && (string)o["order_id"] == id);
            if (order == null)
            {
                throw new MarketError("10003", "订单不存在: " + id);
            }
            JObject detail = (JObject)order.DeepClone();
            detail.Remove("access_token");
            return Ok(detail);
        }

        /// <summary>
        /// Ships a paid order (status "pay"): it becomes "ship" with the express_type, express_no and express_custom sent, updated now;
        /// an order of another status is refused.
        /// </summary>
        private string OrderDeliver(MarketCall call)
        {
            string token = Token(call);
            JObject p = Param(call);
            string id = (string)p["order_id"];
            JArray orders = Data.Load<JArray>(P, "orders");
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["access_token"] == token && (string)o["order_id"] == id);
            if (order == null)
            {
                throw new MarketError("10003", "订单不存在: " + id);
            }
            if ((string)order["status"] != "pay")
            {
                throw new MarketError("10020", "订单状态不是待发货: " + id);
            }
            order["status"] = "ship";
            order["express_type"] = p["express_type"];
            order["express_no"] = p["express_no"];
            order["express_custom"] = p["express_custom"];
            order["update_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Data.Save(P, "orders", orders);
            return Ok(new JObject { ["order_id"] = id });
        }

        private string ItemGet(MarketCall call)
        {
            string token = Token(call);
            string id = (string)Param(call)["itemid"];
            JObject item = Data.Load<JArray>(P, "items").OfType<JObject>().FirstOrDefault(i => (string)i["access_token"] == token && (string)i["item_id"] == id);
            if (item == null)
            {
                throw new MarketError("10003", "商品不存在: " + id);
            }
            return Ok(new JObject { ["item_name"] = item["item_name"] });
        }
    }
}
