// Stand-in for the Renrendian (人人店) open platform as Rrd.Api's client calls it: orders by status and create or update time with paging, and one order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Rrd.Api's client posts a form with method (the request's name: WeibaWxrrdTradeLists, WeibaWxrrdTradeDetail), session (the shop's
    /// authorization code) and the request's fields; the answer is {"data":...} (with "count", the number of orders found, for a list),
    /// {"errcode":&lt;code&gt;,"errmsg":...} when refused.
    /// Data (rrd/): shops.json [{"session","name"}], orders.json [{"session", then the order as trade.detail answers it: "order_sn",
    /// "status" (10-13 取消, 20 待审核, 30/32 待发货, 40 已发货, 50 交易成功),"created_at","updated_at","pay_at","shipments_at" ("yyyy-MM-dd HH:mm:ss"),
    /// "amount","shipment_fee","parent_order_ump" (yuan),"nickname","remarks","memo","order_consigner_addr":{"consignee","mobile","zipcode",
    /// "province_name","city_name","district_name","address"},"order_goods":[{"goods_id","goods_name","goods_img","product_sn","props","price",
    /// "quantity","refund_status"}],"order_package":[{"logis_name","logis_no","collect_fields":[goods as order_goods]}]}].
    /// </summary>
    public class Rrd : Platform
    {
        private const string P = "rrd";

        public Rrd(DataStore data) : base(data)
        {
            Handlers["WeibaWxrrdTradeLists"] = TradeLists;
            Handlers["WeibaWxrrdTradeDetail"] = TradeDetail;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["errcode"] = code, ["errmsg"] = message }.ToString();
        }

        /// <summary>
        /// The shop of the call's authorization code; refused when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string session = call.Form["session"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(session) && (string)s["session"] == session);
            if (shop == null)
            {
                throw new MarketError("40001", "access_token无效");
            }
            return shop;
        }

        private IEnumerable<JObject> OrdersOf(JObject shop)
        {
            return Data.Load<JArray>(P, "orders").OfType<JObject>().Where(o => (string)o["session"] == (string)shop["session"]);
        }

        private static JObject Answer(JObject order)
        {
            JObject answer = (JObject)order.DeepClone();
            answer.Remove("session");
            return answer;
        }

        private static DateTime? Time(string text)
        {
            DateTime time;
            return DateTime.TryParseExact(text ?? string.Empty, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }

        /// <summary>
        /// The shop's orders of the status asked (type: a status code, or all) created, or updated, in the span given; oldest first,
        /// limit (default 20) from offset.
        /// </summary>
        private string TradeLists(MarketCall call)
        {
            JObject shop = Shop(call);
            string type = call.Form["Type"];
            string field = call.Form["Updated_At_Start"] != null || call.Form["Updated_At_End"] != null ? "updated_at" : "created_at";
            string prefix = field == "updated_at" ? "Updated_At_" : "Created_At_";
            DateTime? start = Time(call.Form[prefix + "Start"]);
            DateTime? end = Time(call.Form[prefix + "End"]);
            int offset, limit;
            int.TryParse(call.Form["Offset"], out offset);
            if (!int.TryParse(call.Form["Limit"], out limit) || limit <= 0)
            {
                limit = 20;
            }
            List<JObject> found = OrdersOf(shop)
                .Where(o => string.IsNullOrEmpty(type) || type == "all" || (string)o["status"] == type)
                .Where(o =>
                {
                    DateTime? at = Time((string)o[field]);
                    return (start == null || at >= start) && (end == null || at <= end);
                })
                .OrderBy(o => Time((string)o[field]))
                .ToList();
            return new JObject
            {
                ["data"] = new JArray(found.Skip(Math.Max(0, offset)).Take(limit).Select(Answer)),
                ["count"] = found.Count.ToString(CultureInfo.InvariantCulture)
            }.ToString();
        }

        private string TradeDetail(MarketCall call)
        {
            JObject shop = Shop(call);
            string sn = call.Form["Order_Sn"];
            JObject order = OrdersOf(shop).FirstOrDefault(o => (string)o["order_sn"] == sn);
            if (order == null)
            {
                throw new MarketError("40400", "订单不存在: " + sn);
            }
            return new JObject { ["data"] = Answer(order) }.ToString();
        }
    }
}
