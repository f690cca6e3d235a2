// Stand-in for the Youzan open platform and the vendor's Youzan token relay: the shop set-up (the seller by the authorization's user token,
// the relay's token, the shop's access token by kdt_id), orders by status and creation/update time with paging, one order's detail, the
// seller memo and flag, the online ship, a shipped order's logistics trace (the courier stand-in's).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The ObdeBex client posts method (the API name with its version), app_key, timestamp, session (the shop's access token), sign and the
    /// request's fields by their platform names; an answer is the platform's JSON ({"response": {...}} for the trade calls), a refused call
    /// {"gw_err_resp": {"err_code","err_msg"}}. The shell's shop set-up also asks the vendor's relay (relay.vendor.example, query method
    /// RandomToken / CallbackCode) and the vendor's exchange (method shop.access.info.get).
    /// Data (youzan/): shops.json [{"kdt_id","shop_name","phone","user_token","access_token","refresh_token"}],
    /// orders.json [{"kdt_id","order_info":{"tid","status" (WAIT_BUYER_PAY, WAIT_SELLER_SEND_GOODS, WAIT_BUYER_CONFIRM_GOODS, TRADE_SUCCESS,
    /// TRADE_CLOSED),"refund_state","created","update_time","pay_time","consign_time" ("yyyy-MM-dd HH:mm:ss"),"express_type","pay_type"},
    /// "buyer_info":{...},"address_info":{...},"remark_info":{"buyer_message","trade_memo","star"},"pay_info":{...},"orders":[...]}];
    /// a ship writes "logistics" {"is_no_express","out_stype","out_sid"}, consign_time and status WAIT_BUYER_CONFIRM_GOODS.
    /// </summary>
    public class Youzan : Platform
    {
        private const string P = "youzan";

        public Youzan(DataStore data) : base(data)
        {
            Handlers["garrerix.appstore.open.user.get/1.0.0"] = OpenUserGet;
            Handlers["shop.access.info.get"] = ShopAccessInfoGet;
            Handlers["RandomToken"] = RandomToken;
            Handlers["CallbackCode"] = CallbackCode;
            Handlers["garrerix.trades.sold.get/4.0.0"] = TradesSoldGet;
            Handlers["garrerix.trade.get/4.0.0"] = TradeGet;
            Handlers["garrerix.trade.memo.update/3.0.0"] = MemoUpdate;
            Handlers["garrerix.logistics.online.confirm/3.0.0"] = OnlineConfirm;
            Handlers["garrerix.logistics.trace.search/1.0.0"] = TraceSearch;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["gw_err_resp"] = new JObject { ["err_code"] = code, ["err_msg"] = message } }.ToString();
        }

        private JArray Shops()
        {
            return Data.Load<JArray>(P, "shops");
        }

        private JObject ShopBy(string field, string value, string error)
        {
            JObject shop = Shops().OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(value) && (string)s[field] == value);
            if (shop == null)
            {
                throw new MarketError("4201", error);
            }
            return shop;
        }

        /// <summary>
        /// The shop owning the call's access token (session).
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            return ShopBy("access_token", call.Form["session"], "access_token 无效或已过期");
        }

        /// <summary>
        /// The seller who authorised the app: the shop of the authorization's user token.
        /// </summary>
        private string OpenUserGet(MarketCall call)
        {
            JObject shop = ShopBy("user_token", call.Form["user_token"], "user_token 无效");
            return new JObject
            {
                ["code"] = 200,
                ["success"] = true,
                ["data"] = new JObject
                {
                    ["kdt_id"] = shop["kdt_id"],
                    ["shop_name"] = shop["shop_name"],
                    ["phone"] = shop["phone"],
                    ["shop_role"] = "1",
                    ["shop_type"] = "0"
                }
            }.ToString();
        }

        /// <summary>
        /// The vendor's exchange: the shop's tokens for its kdt_id; WhiteName "true" (the service is ordered).
        /// </summary>
        private string ShopAccessInfoGet(MarketCall call)
        {
            JObject shop = ShopBy("kdt_id", call.Form["kdtId"], "未找到店铺：" + call.Form["kdtId"]);
            DateTime expires = DateTime.Now.AddDays(7);
            return new JObject
            {
                ["AccessToken"] = shop["access_token"],
                ["RefreshToken"] = shop["refresh_token"],
                ["ExpiresIn"] = expires.ToString("yyyy-MM-dd HH:mm:ss"),
                ["ExpireTime"] = expires.ToString("yyyy-MM-dd HH:mm:ss"),
                ["WhiteName"] = "true",
                ["ErrMsg"] = ""
            }.ToString();
        }

        /// <summary>
        /// The relay's app token for the user-info call: the first shop's access token (any valid token).
        /// </summary>
        private string RandomToken(MarketCall call)
        {
            JObject shop = Shops().OfType<JObject>().FirstOrDefault();
            return new JObject { ["data"] = shop == null ? "" : (string)shop["access_token"], ["errMsg"] = shop == null ? "没有网店" : "" }.ToString();
        }

        /// <summary>
        /// The relay keeps the authorization's answer: accepted when it names a known shop.
        /// </summary>
        private string CallbackCode(MarketCall call)
        {
            string kdtId = null;
            try
            {
                kdtId = (string)JObject.Parse(call.Form["data"] ?? "{}").SelectToken("data.kdt_id");
            }
            catch (Exception)
            {
            }
            bool known = Shops().OfType<JObject>().Any(s => kdtId != null && (string)s["kdt_id"] == kdtId);
            return new JObject { ["data"] = known ? "success" : "", ["errMsg"] = known ? "" : "授权信息无效" }.ToString();
        }

        private static DateTime? Time(string text)
        {
            DateTime t;
            return !string.IsNullOrEmpty(text) && DateTime.TryParse(text, out t) ? t : (DateTime?)null;
        }

        private static bool In(JToken value, DateTime? start, DateTime? end)
        {
            if (start == null && end == null)
            {
                return true;
            }
            DateTime? t = Time((string)value);
            return t != null && (start == null || t >= start) && (end == null || t <= end);
        }

        /// <summary>
        /// The answer's form of an order: its data without the owner.
        /// </summary>
        private static JObject FullOrderInfo(JObject order)
        {
            JObject info = (JObject)order.DeepClone();
            info.Remove("kdt_id");
            return info;
        }

        /// <summary>
        /// The shop's orders of the asked status (none: every status) created / updated in the asked span, newest first, a page of them.
        /// </summary>
        private string TradesSoldGet(MarketCall call)
        {
            string kdt = (string)Shop(call)["kdt_id"];
            string status = call.Form["status"];
            string tid = call.Form["tid"];
            long pageNo = Taobao.ParseLong(call.Form["page_no"], 1);
            long pageSize = Taobao.ParseLong(call.Form["page_size"], 40);
            if (pageNo < 1 || pageSize < 1 || pageSize > 100)
            {
                throw new MarketError("4001", "page_no 从 1 起，page_size 在 1 到 100 之间");
            }
            DateTime? startCreated = Time(call.Form["start_created"]), endCreated = Time(call.Form["end_created"]);
            DateTime? startUpdate = Time(call.Form["start_update"]), endUpdate = Time(call.Form["end_update"]);
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["kdt_id"] == kdt
                    && (string.IsNullOrEmpty(status) || (string)o.SelectToken("order_info.status") == status)
                    && (string.IsNullOrEmpty(tid) || (string)o.SelectToken("order_info.tid") == tid)
                    && In(o.SelectToken("order_info.created"), startCreated, endCreated)
                    && In(o.SelectToken("order_info.update_time"), startUpdate, endUpdate))
                .OrderByDescending(o => (string)o.SelectToken("order_info.created")).ToList();
            JArray page = new JArray(orders.Skip((int)((pageNo - 1) * pageSize)).Take((int)pageSize)
                .Select(o => new JObject { ["full_order_info"] = FullOrderInfo(o) }));
            return new JObject
            {
                ["response"] = new JObject
                {
                    ["total_results"] = orders.Count,
                    ["has_next"] = pageNo * pageSize < orders.Count,
                    ["full_order_info_list"] = page
                }
            }.ToString();
        }

        private JObject Order(JArray orders, JObject shop, string tid)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["kdt_id"] == (string)shop["kdt_id"] && !string.IsNullOrEmpty(tid) && (string)o.SelectToken("order_info.tid") == tid);
            if (order == null)
            {
                throw new MarketError("50001", "订单不存在：" + tid);
            }
            return order;
        }

        private string TradeGet(MarketCall call)
        {
            JObject order = Order(Data.Load<JArray>(P, "orders"), Shop(call), call.Form["tid"]);
            return new JObject { ["response"] = new JObject { ["full_order_info"] = FullOrderInfo(order) } }.ToString();
        }

        /// <summary>
        /// The seller's memo and flag (star) of an order.
        /// </summary>
        private string MemoUpdate(MarketCall call)
        {
            JObject shop = Shop(call);
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, call.Form["tid"]);
                JObject remark = order["remark_info"] as JObject;
                if (remark == null)
                {
                    order["remark_info"] = remark = new JObject();
                }
                remark["trade_memo"] = call.Form["memo"] ?? "";
                if (call.Form["flag"] != null)
                {
                    remark["star"] = (int)Taobao.ParseLong(call.Form["flag"], 0);
                }
                order["order_info"]["update_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Data.Save(P, "orders", orders);
            }
            return new JObject { ["response"] = new JObject { ["is_success"] = true } }.ToString();
        }

        /// <summary>
        /// Ships an order that waits for delivery, with a courier and waybill (is_no_express 0) or without (1); refused ships answer
        /// success false and the reason.
        /// </summary>
        private string OnlineConfirm(MarketCall call)
        {
            JObject shop = Shop(call);
            string noExpress = call.Form["is_no_express"] ?? "0";
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, call.Form["tid"]);
                if ((string)order.SelectToken("order_info.status") != "WAIT_SELLER_SEND_GOODS")
                {
                    return Refused("订单当前状态不能发货");
                }
                if (noExpress == "0" && (string.IsNullOrEmpty(call.Form["out_stype"]) || string.IsNullOrEmpty(call.Form["out_sid"])))
                {
                    return Refused("快递发货须给出物流公司和运单号");
                }
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                order["order_info"]["status"] = "WAIT_BUYER_CONFIRM_GOODS";
                order["order_info"]["consign_time"] = now;
                order["order_info"]["update_time"] = now;
                order["logistics"] = new JObject { ["is_no_express"] = noExpress, ["out_stype"] = call.Form["out_stype"], ["out_sid"] = call.Form["out_sid"] };
                Data.Save(P, "orders", orders);
            }
            return new JObject { ["success"] = true, ["code"] = 200, ["message"] = "successful", ["data"] = new JObject { ["is_success"] = true } }.ToString();
        }

        /// <summary>
        /// The trace of a shipped order's waybill (its logistics out_sid), as the courier stand-in keeps it (kdniao/traces.json): the newest
        /// step as data {"nu","com","status","created_time" (Unix s),"state" (the step's text)}; an order with no traced waybill is refused.
        /// </summary>
        private string TraceSearch(MarketCall call)
        {
            JObject order = Order(Data.Load<JArray>(P, "orders"), Shop(call), call.Form["tid"]);
            string outSid = (string)order.SelectToken("logistics.out_sid");
            JObject trace = Data.Load<JArray>("kdniao", "traces").OfType<JObject>().FirstOrDefault(t => !string.IsNullOrEmpty(outSid) && (string)t["LogisticCode"] == outSid);
            JToken step = trace == null ? null : (trace["Traces"] ?? new JArray()).LastOrDefault();
            if (step == null)
            {
                throw new MarketError("50002", "暂无物流轨迹：" + call.Form["tid"]);
            }
            return new JObject
            {
                ["success"] = true,
                ["code"] = 200,
                ["message"] = "successful",
                ["data"] = new JObject
                {
                    ["nu"] = outSid,
                    ["com"] = order.SelectToken("logistics.out_stype"),
                    ["status"] = trace["State"],
                    ["created_time"] = (long)(DateTime.Parse((string)step["Time"]).ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds,
                    ["state"] = step["Context"]
                }
            }.ToString();
        }

        private static string Refused(string message)
        {
            return new JObject { ["success"] = false, ["code"] = 101, ["message"] = message }.ToString();
        }
    }
}
