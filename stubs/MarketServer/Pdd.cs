// Stand-in for the Pinduoduo open platform: the shop's token for an authorization code (and its refresh), orders by status with paging
// (by confirm/update time too), one order's detail and status, the online ship, the waybill-type report of printed orders, the shop's
// (refund) address list, the after-sale check of orders, the address library; and the order tool's relay of the waiting orders.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The OBLALIA client (PDDClient) posts type (the API name), client_id, access_token, timestamp, sign and the request's fields by
    /// their platform names; the answer is {"&lt;name&gt;_response": {...}}, {"error_response": {"error_code","error_msg"}} when refused.
    /// Data (pdd/): shops.json [{"owner_id","owner_name","code","access_token","refresh_token"}],
    /// orders.json [{"owner_id","order_sn","order_status" (1 待发货, 2 已发货待签收, 3 已签收),"refund_status" (1 无售后),"confirm_time",
    /// "updated_at" ("yyyy-MM-dd HH:mm:ss"), the receiver, amount and "item_list" fields in the platform's names; a ship writes
    /// "tracking_number", "logistics_id", "shipping_time" and order_status 2; a waybill-type report writes "waybill_type"}],
    /// refund_addresses.json [{"owner_id", the platform's refund address fields ("refund_address_id","refund_name","refund_phone",
    /// "province_name","city_name","district_name","refund_address","is_default", ...)}], regions.json (the address library) [{"id","parent_id",
    /// "region_name","region_type" (1 国家, 2 省, 3 市, 4 区)}].
    /// </summary>
    public class Pdd : Platform
    {
        private const string P = "pdd";

        public Pdd(DataStore data) : base(data)
        {
            Handlers["pdd.pop.auth.token.create"] = TokenCreate;
            Handlers["pdd.pop.auth.token.refresh"] = TokenRefresh;
            Handlers["pdd.order.number.list.get"] = OrderNumberList;
            Handlers["pdd.order.list.get"] = OrderList;
            Handlers["pdd.order.number.list.increment.get"] = OrderNumberListIncrement;
            Handlers["pdd.order.information.get"] = OrderInformation;
            Handlers["pdd.logistics.online.send"] = OnlineSend;
            Handlers["pdd.order.status.get"] = OrderStatus;
            Handlers["pdd.open.waybill.type.report"] = WaybillTypeReport;
            Handlers["pdd.refund.address.list.get"] = RefundAddressList;
            Handlers["pdd.refund.status.check"] = RefundStatusCheck;
            Handlers["pdd.logistics.address.get"] = LogisticsAddressGet;
            // the order tool's own relay (api.ordertool.example/Handlers/pddApi.ashx, see MarketHttpServer.Hosts)
            Handlers["orderGet"] = RelayOrderGet;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["type"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["error_response"] = new JObject { ["error_code"] = code, ["error_msg"] = message, ["request_id"] = Guid.NewGuid().ToString("N") } }.ToString();
        }

        private static JObject Answer(string name, JObject body)
        {
            return new JObject { [name] = body };
        }

        private static JObject Token(JObject shop)
        {
            return new JObject
            {
                ["access_token"] = shop["access_token"],
                ["refresh_token"] = shop["refresh_token"],
                ["expires_in"] = "86400",
                ["refresh_token_expires_in"] = "2592000",
                ["owner_id"] = shop["owner_id"],
                ["owner_name"] = shop["owner_name"],
                ["scope"] = new JArray()
            };
        }

        /// <summary>
        /// The shop that the seller authorised with this code.
        /// </summary>
        private string TokenCreate(MarketCall call)
        {
            string code = call.Form["code"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(code) && (string)s["code"] == code);
            if (shop == null)
            {
                throw new MarketError("10019", "授权码无效：" + code);
            }
            return Answer("pop_auth_token_create_response", Token(shop)).ToString();
        }

        private string TokenRefresh(MarketCall call)
        {
            string refresh = call.Form["refresh_token"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(refresh) && (string)s["refresh_token"] == refresh);
            if (shop == null)
            {
                throw new MarketError("10019", "refresh_token 无效");
            }
            return Answer("pop_auth_token_refresh_response", Token(shop)).ToString();
        }

        /// <summary>
        /// The shop owning the call's access token; refused when none does.
        /// </summary>
        private string OwnerId(MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("10019", "access_token 已过期或无效");
            }
            return (string)shop["owner_id"];
        }

        /// <summary>
        /// The shop's orders of the asked order_status (5: every status) and refund_status (5 or none: every one), within the asked
        /// confirm/update time range (unix seconds), sorted by confirm time.
        /// </summary>
        private List<JObject> Orders(MarketCall call)
        {
            string owner = OwnerId(call);
            string status = call.Form["order_status"] ?? "5";
            string refund = call.Form["refund_status"] ?? "5";
            DateTime? startConfirm = Time(call.Form["start_confirm_at"]), endConfirm = Time(call.Form["end_confirm_at"]);
            DateTime? startUpdated = Time(call.Form["start_updated_at"]), endUpdated = Time(call.Form["end_updated_at"]);
            return Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["owner_id"] == owner
                    && (status == "5" || (string)o["order_status"] == status)
                    && (refund == "5" || (string)o["refund_status"] == refund)
                    && In(o["confirm_time"], startConfirm, endConfirm)
                    && In(o["updated_at"], startUpdated, endUpdated))
                .OrderBy(o => (string)o["confirm_time"]).ToList();
        }

        private static DateTime? Time(string unixSeconds)
        {
            long s;
            if (string.IsNullOrEmpty(unixSeconds) || !long.TryParse(unixSeconds, out s))
            {
                return null;
            }
            return new DateTime(1970, 1, 1, 8, 0, 0).AddSeconds(s);
        }

        private static bool In(JToken value, DateTime? start, DateTime? end)
        {
            if (start == null && end == null)
            {
                return true;
            }
            DateTime t;
            if (value == null || !DateTime.TryParse((string)value, out t))
            {
                return false;
            }
            return (start == null || t >= start) && (end == null || t <= end);
        }

        private static void Page(MarketCall call, out int page, out int pageSize)
        {
            page = (int)Taobao.ParseLong(call.Form["page"], 1);
            pageSize = (int)Taobao.ParseLong(call.Form["page_size"], 100);
            if (page < 1 || pageSize < 1 || pageSize > 100)
            {
                throw new MarketError("10000", "page 从 1 起，page_size 在 1 到 100 之间");
            }
        }

        private string OrderNumberList(MarketCall call)
        {
            int page, pageSize;
            Page(call, out page, out pageSize);
            List<JObject> orders = Orders(call);
            return Answer("order_sn_list_get_response", new JObject
            {
                ["total_count"] = orders.Count,
                ["order_sn_list"] = new JArray(orders.Skip((page - 1) * pageSize).Take(pageSize).Select(o => o.DeepClone()))
            }).ToString();
        }

        private string OrderList(MarketCall call)
        {
            int page, pageSize;
            Page(call, out page, out pageSize);
            List<JObject> orders = Orders(call);
            return Answer("order_list_get_response", new JObject
            {
                ["total_count"] = orders.Count,
                ["has_next"] = page * pageSize < orders.Count,
                ["order_list"] = new JArray(orders.Skip((page - 1) * pageSize).Take(pageSize).Select(o => o.DeepClone()))
            }).ToString();
        }

        /// <summary>
        /// The shop's orders changed within the asked update time range (the download's increment), a page of them with has_next.
        /// </summary>
        private string OrderNumberListIncrement(MarketCall call)
        {
            int page, pageSize;
            Page(call, out page, out pageSize);
            List<JObject> orders = Orders(call);
            return Answer("order_sn_increment_get_response", new JObject
            {
                ["total_count"] = orders.Count,
                ["has_next"] = page * pageSize < orders.Count,
                ["order_sn_list"] = new JArray(orders.Skip((page - 1) * pageSize).Take(pageSize).Select(o => o.DeepClone()))
            }).ToString();
        }

        /// <summary>
        /// The status of each asked order (order_sns, comma separated) of the token's shop; an order that is not the shop's is left out.
        /// </summary>
        private string OrderStatus(MarketCall call)
        {
            string owner = OwnerId(call);
            HashSet<string> asked = new HashSet<string>((call.Form["order_sns"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            return Answer("order_status_get_response", new JObject
            {
                ["order_status_list"] = new JArray(Data.Load<JArray>(P, "orders").OfType<JObject>()
                    .Where(o => (string)o["owner_id"] == owner && asked.Contains((string)o["order_sn"]))
                    .Select(o => new JObject { ["orderSn"] = o["order_sn"], ["order_status"] = o["order_status"], ["refund_status"] = o["refund_status"] }))
            }).ToString();
        }

        /// <summary>
        /// The waybill type (waybill_type) of the asked orders (order_sn_list, a JSON array) of the token's shop is kept on each order; the
        /// answer tells of each order, one that is not the shop's is not a success.
        /// </summary>
        private string WaybillTypeReport(MarketCall call)
        {
            string owner = OwnerId(call);
            JArray asked;
            try
            {
                asked = JArray.Parse(call.Form["order_sn_list"] ?? "");
            }
            catch (Newtonsoft.Json.JsonReaderException)
            {
                throw new MarketError("10000", "order_sn_list 格式错误");
            }
            if (asked.Count == 0 || string.IsNullOrEmpty(call.Form["waybill_type"]))
            {
                throw new MarketError("10000", "order_sn_list 和 waybill_type 不能为空");
            }
            JArray results = new JArray();
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                foreach (string orderSn in asked.Select(o => (string)o))
                {
                    JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["owner_id"] == owner && (string)o["order_sn"] == orderSn);
                    if (order != null)
                    {
                        order["waybill_type"] = Taobao.ParseLong(call.Form["waybill_type"], 0);
                    }
                    results.Add(new JObject { ["order_sn"] = orderSn, ["success"] = order != null });
                }
                Data.Save(P, "orders", orders);
            }
            return Answer("open_waybill_type_report_response", new JObject { ["result_list"] = results }).ToString();
        }

        /// <summary>
        /// The order tool's relay (type=orderGet): the waiting orders (order_status 1) of the shop mall_id (owner_id), sorted by confirm time,
        /// a page (page, pageSize) at a time, in the increment's answer shape; a mall that authorised no shop is refused.
        /// </summary>
        private string RelayOrderGet(MarketCall call)
        {
            string mall = call.Form["mall_id"];
            if (!Data.Load<JArray>(P, "shops").OfType<JObject>().Any(s => !string.IsNullOrEmpty(mall) && (string)s["owner_id"] == mall))
            {
                throw new MarketError("10019", "店铺未授权：" + mall);
            }
            int page = (int)Taobao.ParseLong(call.Form["page"], 1), pageSize = (int)Taobao.ParseLong(call.Form["pageSize"], 100);
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["owner_id"] == mall && (string)o["order_status"] == "1")
                .OrderBy(o => (string)o["confirm_time"]).ToList();
            return Answer("order_sn_increment_get_response", new JObject
            {
                ["total_count"] = orders.Count,
                ["has_next"] = page * pageSize < orders.Count,
                ["order_sn_list"] = new JArray(orders.Skip((Math.Max(page, 1) - 1) * pageSize).Take(pageSize).Select(o => o.DeepClone()))
            }).ToString();
        }

        /// <summary>
        /// The addresses of the token's shop.
        /// </summary>
        private string RefundAddressList(MarketCall call)
        {
            string owner = OwnerId(call);
            return Answer("refund_address_list_get_response", new JObject
            {
                ["refund_address_list"] = new JArray(Data.Load<JArray>(P, "refund_addresses").OfType<JObject>().Where(a => (string)a["owner_id"] == owner).Select(a => a.DeepClone()))
            }).ToString();
        }

        /// <summary>
        /// Of the asked orders (order_sns, comma separated) of the token's shop, those in after-sale (a refund_status other than 1 无售后).
        /// </summary>
        private string RefundStatusCheck(MarketCall call)
        {
            string owner = OwnerId(call);
            HashSet<string> asked = new HashSet<string>((call.Form["order_sns"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            return Answer("refund_status_check_response", new JObject
            {
                ["order_sns_exists_refund"] = new JArray(Data.Load<JArray>(P, "orders").OfType<JObject>()
                    .Where(o => (string)o["owner_id"] == owner && asked.Contains((string)o["order_sn"]) && o["refund_status"] != null && (string)o["refund_status"] != "1")
                    .Select(o => new JObject { ["order_sn"] = o["order_sn"] }))
            }).ToString();
        }

        /// <summary>
        /// The platform's address library (no shop's: the shell asks it without a token).
        /// </summary>
        private string LogisticsAddressGet(MarketCall call)
        {
            return Answer("logistics_address_get_response", new JObject { ["logistics_address_list"] = Data.Load<JArray>(P, "regions") }).ToString();
        }

        private JObject Order(JArray orders, string owner, string orderSn)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["owner_id"] == owner && (string)o["order_sn"] == orderSn);
            if (order == null)
            {
                throw new MarketError("10000", "订单不存在：" + orderSn);
            }
            return order;
        }

        private string OrderInformation(MarketCall call)
        {
            JObject order = Order(Data.Load<JArray>(P, "orders"), OwnerId(call), call.Form["order_sn"]);
            return Answer("order_info_get_response", new JObject { ["order_info"] = order.DeepClone() }).ToString();
        }

        /// <summary>
        /// Ships a waiting order (order_status 1, no after-sale) with the logistics company and waybill number; it becomes 2.
        /// </summary>
        private string OnlineSend(MarketCall call)
        {
            string owner = OwnerId(call);
            string orderSn = call.Form["order_sn"];
            if (string.IsNullOrEmpty(call.Form["tracking_number"]) || string.IsNullOrEmpty(call.Form["logistics_id"]))
            {
                throw new MarketError("10000", "物流单号格式错误：tracking_number 和 logistics_id 不能为空");
            }
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, owner, orderSn);
                if ((string)order["order_status"] != "1")
                {
                    throw new MarketError("52101", "订单已发货或已签收，不能重复发货：" + orderSn);
                }
                if (order["refund_status"] != null && (string)order["refund_status"] != "1")
                {
                    throw new MarketError("52102", "订单售后中，不能发货：" + orderSn);
                }
                order["order_status"] = 2;
                order["tracking_number"] = call.Form["tracking_number"];
                order["logistics_id"] = call.Form["logistics_id"];
                order["shipping_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                order["updated_at"] = order["shipping_time"];
                Data.Save(P, "orders", orders);
            }
            return Answer("logistics_online_send_response", new JObject { ["is_success"] = true, ["order_sn"] = orderSn }).ToString();
        }
    }
}
