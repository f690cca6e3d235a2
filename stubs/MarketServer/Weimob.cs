// Stand-in for the Weimob (微盟) open platform: the shop's orders with full info by creation or update time and state with paging, one order's full info, and an order's goods.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The TaltaRen client posts method (wangpu/Order/FullInfoGetPaging, FullInfoGetHighly, DetailGet, ...), app_key, session, sign and the
    /// request's fields as a form; the answer is {"status":{"code":"0","msg":"success"},"data":...}, {"status":{"code","msg"}} when refused.
    /// Data (weimob/): shops.json [{"session","seller_id","name"}], orders.json [{"seller_id","order_no","order_id","order_status" (0 进行中,
    /// 2 已完成, 3 已关闭),"pay_status" (0 未付款, 1 已付款),"delivery_status" (0 未发货, 1 已发货),"order_source" (the shop's own orders
    /// contain "旺铺"),"create_time","update_time","pay_time" ("yyyy-MM-dd HH:mm:ss"),"real_amount","delivery_amount","remark","order_flag_memo",
    /// "receiver_name","receiver_tel","receiver_address","express_no","carrier_name","detail_goods":[{"id","itemid","itemname","productid",
    /// "goodscode","productscode","imageurl","itemdescription","qty","price","amount","realamount","returntype","returnstatus"}]}].
    /// The same client and answer shape serve the Mengdian platform (Mengdian.cs), from its own folder.
    /// </summary>
    public class Weimob : Platform
    {
        private readonly string _folder;

        public Weimob(DataStore data) : this(data, "weimob")
        {
        }

        protected Weimob(DataStore data, string folder) : base(data)
        {
            _folder = folder;
            Handlers["wangpu/Order/FullInfoGetPaging"] = FullInfoGetPaging;
            Handlers["wangpu/Order/FullInfoGetHighly"] = FullInfoGetHighly;
            Handlers["wangpu/Order/DetailGet"] = DetailGet;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["status"] = new JObject { ["code"] = code, ["msg"] = message } }.ToString();
        }

        protected static string Ok(JToken data)
        {
            JObject answer = new JObject { ["status"] = new JObject { ["code"] = "0", ["msg"] = "success" } };
            if (data != null)
            {
                answer["data"] = data;
            }
            return answer.ToString();
        }

        /// <summary>
        /// The shop whose session the call carries; refused as an invalid token when there is none.
        /// </summary>
        protected JObject Shop(MarketCall call)
        {
            string session = call.Form["session"];
            JObject shop = Data.Load<JArray>(_folder, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(session) && (string)s["session"] == session);
            if (shop == null)
            {
                throw new MarketError("80001001000119", "access_token不存在或已过期");
            }
            return shop;
        }

        protected JArray Orders()
        {
            return Data.Load<JArray>(_folder, "orders");
        }

        /// <summary>
        /// The shop's order of that number; refused when there is none.
        /// </summary>
        protected JObject Order(JArray orders, JObject shop, string orderNo)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["seller_id"] == (string)shop["seller_id"] && (string)o["order_no"] == orderNo);
            if (order == null)
            {
                throw new MarketError("80001001000404", "订单不存在: " + orderNo);
            }
            return order;
        }

        private static DateTime? Time(string text)
        {
            DateTime time;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }

        /// <summary>
        /// An order as the full-info calls answer it: its goods under the full-info names.
        /// </summary>
        private static JObject FullInfo(JObject stored)
        {
            JObject order = (JObject)stored.DeepClone();
            order.Remove("seller_id");
            order["detail_goods"] = new JArray(((stored["detail_goods"] as JArray) ?? new JArray()).OfType<JObject>().Select(g => new JObject
            {
                ["order_detail_id"] = g["id"],
                ["sku_code"] = g["productscode"],
                ["sku_name"] = g["itemname"],
                ["qty"] = g["qty"],
                ["price"] = g["price"],
                ["return_type"] = g["returntype"],
                ["return_status"] = g["returnstatus"]
            }));
            return order;
        }

        /// <summary>
        /// The shop's orders whose create_time lies in [create_begin_time, create_end_time] and update_time in [update_begin_time, update_end_time]
        /// (where given), of the asked order_status, pay_status and delivery_status (where given), newest first, page_no by page_size.
        /// </summary>
        private string FullInfoGetPaging(MarketCall call)
        {
            JObject shop = Shop(call);
            DateTime? createBegin = Time(call.Form["create_begin_time"]), createEnd = Time(call.Form["create_end_time"]);
            DateTime? updateBegin = Time(call.Form["update_begin_time"]), updateEnd = Time(call.Form["update_end_time"]);
            string[] fields = { "order_status", "pay_status", "delivery_status" };
            int page, size;
            if (!int.TryParse(call.Form["page_no"], out page) || page < 1)
            {
                page = 1;
            }
            if (!int.TryParse(call.Form["page_size"], out size) || size < 1)
            {
                size = 20;
            }
            var orders = Orders().OfType<JObject>()
                .Where(o => (string)o["seller_id"] == (string)shop["seller_id"])
                .Where(o => fields.All(f => string.IsNullOrEmpty(call.Form[f]) || (string)o[f] == call.Form[f]))
                .Where(o =>
                {
                    DateTime? created = Time((string)o["create_time"]), updated = Time((string)o["update_time"]) ?? created;
                    return (createBegin == null || created >= createBegin) && (createEnd == null || created <= createEnd)
                        && (updateBegin == null || updated >= updateBegin) && (updateEnd == null || updated <= updateEnd);
                })
                .OrderByDescending(o => Time((string)o["create_time"]))
                .ToList();
            return Ok(new JObject
            {
                ["total_num"] = orders.Count,
                ["page_count"] = (orders.Count + size - 1) / size,
                ["info_list"] = new JArray(orders.Skip((page - 1) * size).Take(size).Select(FullInfo))
            });
        }

        private string FullInfoGetHighly(MarketCall call)
        {
            JObject shop = Shop(call);
            return Ok(FullInfo(Order(Orders(), shop, call.Form["order_no"])));
        }

        /// <summary>
        /// The order's goods, with the fields that order_detail_fields names.
        /// </summary>
        private string DetailGet(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject order = Order(Orders(), shop, call.Form["order_no"]);
            string[] fields = (call.Form["order_detail_fields"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return Ok(new JObject
            {
                ["detail_goods"] = new JArray(((order["detail_goods"] as JArray) ?? new JArray()).OfType<JObject>()
                    .Select(g => fields.Length == 0 ? g : new JObject(g.Properties().Where(p => fields.Contains(p.Name)))))
            });
        }
    }
}
