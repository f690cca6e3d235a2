// Stand-in for the Zhe800 (折800) open platform: the shop's orders by state and creation or update time with paging, and an order's detail.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The Zhe800Sdk client posts method (OrderListGet, OrderDetailGet), app_key, session and the request's fields as a form, to
    /// zhe800/api/erp/v2/orders[/&lt;id&gt;].json or to the relay's zhe800/Handlers/DefaultZhe800ClientHandler.ashx; the answer is the
    /// order or the page ({"total_num","list_info":[...]}), {"error_code","error_msg"} when refused.
    /// Data (zhe800/): shops.json [{"session","seller_id","name"}], orders.json [{"seller_id", then the order as the detail answers it:
    /// "order_id","status" (1 待付款, 2 待发货, 3 已发货, 4 交易成功, 5/6 交易关闭, 7 退款中),"created_at","updated_at","pay_time"
    /// ("yyyy-MM-dd HH:mm:ss"),"order_price","postage","nickname","buyer_comment","seller_comment","express_no","express_company",
    /// "address":{"name","phone","tel","postcode","province","city","county","address"},"info":[{"id","name","sku_id","num","count","price","image","refund_status","sku_info":[{"name","value"}]}]}].
    /// </summary>
    public class Zhe800 : Platform
    {
        private const string P = "zhe800";

        public Zhe800(DataStore data) : base(data)
        {
            Handlers["OrderListGet"] = OrderListGet;
            Handlers["OrderDetailGet"] = OrderDetailGet;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["error_code"] = code, ["error_msg"] = message }.ToString();
        }

        /// <summary>
        /// The shop whose session the call carries; refused with the text the program looks for to renew it when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string session = call.Form["session"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(session) && (string)s["session"] == session);
            if (shop == null)
            {
                throw new MarketError("401", "Request need user authenticated");
            }
            return shop;
        }

        private static DateTime? Time(string text)
        {
            DateTime time;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }

        private static JObject Order(JObject stored)
        {
            JObject order = (JObject)stored.DeepClone();
            order.Remove("seller_id");
            return order;
        }

        /// <summary>
        /// The shop's orders of order_state (0: every state) whose created_at lies in [start_time, end_time] and updated_at in
        /// [upstart_time, upend_time] (where given), newest first by sort_rule (10: updated_at, else created_at), page by page.
        /// </summary>
        private string OrderListGet(MarketCall call)
        {
            JObject shop = Shop(call);
            int state;
            int.TryParse(call.Form["order_state"], out state);
            DateTime? start = Time(call.Form["start_time"]), end = Time(call.Form["end_time"]);
            DateTime? upStart = Time(call.Form["upstart_time"]), upEnd = Time(call.Form["upend_time"]);
            int page, perPage;
            if (!int.TryParse(call.Form["page"], out page) || page < 1)
            {
                page = 1;
            }
            if (!int.TryParse(call.Form["per_page"], out perPage) || perPage < 1)
            {
                perPage = 20;
            }
            string sortField = call.Form["sort_rule"] == "10" ? "updated_at" : "created_at";
            var orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["seller_id"] == (string)shop["seller_id"])
                .Where(o => state == 0 || (int?)o["status"] == state)
                .Where(o =>
                {
                    DateTime? created = Time((string)o["created_at"]), updated = Time((string)o["updated_at"]) ?? created;
                    return (start == null || created >= start) && (end == null || created <= end) && (upStart == null || updated >= upStart) && (upEnd == null || updated <= upEnd);
                })
                .OrderByDescending(o => Time((string)o[sortField]) ?? Time((string)o["created_at"]))
                .ToList();
            return new JObject
            {
                ["total_num"] = orders.Count,
                ["list_info"] = new JArray(orders.Skip((page - 1) * perPage).Take(perPage).Select(Order))
            }.ToString();
        }

        private string OrderDetailGet(MarketCall call)
        {
            JObject shop = Shop(call);
            string id = call.Form["order_id"];
            JObject order = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .FirstOrDefault(o => (string)o["seller_id"] == (string)shop["seller_id"] && (string)o["order_id"] == id);
            if (order == null)
            {
                throw new MarketError("404", "订单不存在: " + id);
            }
            return Order(order).ToString();
        }
    }
}
