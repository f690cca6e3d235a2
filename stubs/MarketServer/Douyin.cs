// Stand-in for the Douyin shop open platform (the JALDATRO client's MELLEDOR calls) and the vendor's Douyin auth pages: shop token,
// orders by time/status with paging, order detail, seller remark, logistics companies, ship (one parcel or split parcels).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts method (order.searchList, ...), access_token and param_json (the request's fields); the answer is
    /// {"err_no":0,"message":"success","data":...}, with err_no (and code) and message of the refusal otherwise.
    /// The vendor's pages (host pdd.xingfan.example, through the program's proxy setting) answer the shop's service version
    /// (DouYinAuthGetHandler.ashx: {"errMsg":"","data":{...}}) and its token (ShopAuthCodeHandler.ashx: "ADDACCABB" + token).
    /// Data (douyin/): shops.json [{"shop_id","shop_name","code","access_token","refresh_token","service":{"Id","SpecValue","ActionType","ServiceEndTime"}}],
    /// orders.json [the platform's shop_order_detail objects: "shop_id","order_id","order_status" (1 待支付, 2 备货中, 3 已发货, 4 已取消,
    /// 5 已完成, 101 部分发货),"b_type" (0 when missing),"create_time","update_time" (unix seconds),"seller_words","sku_order_list" (each with
    /// "after_sale_info":{"after_sale_status"}),...],
    /// companies.json [{"id","name","code"}].
    /// </summary>
    public class Douyin : Platform
    {
        private const string P = "douyin";

        public Douyin(DataStore data) : base(data)
        {
            Handlers["token.create"] = TokenCreate;
            Handlers["token.refresh"] = TokenRefresh;
            Handlers["order.searchList"] = SearchList;
            Handlers["order.orderDetail"] = OrderDetail;
            Handlers["order.addOrderRemark"] = AddOrderRemark;
            Handlers["order.logisticsCompanyList"] = LogisticsCompanyList;
            Handlers["order.logisticsAdd"] = LogisticsAdd;
            Handlers["order.logisticsAddSinglePack"] = LogisticsAddSinglePack;
            Handlers["order.logisticsAddMultiPack"] = LogisticsAddMultiPack;
            Handlers["DouYinAuthGetHandler.ashx"] = ServiceVersion;
            Handlers["ShopAuthCodeHandler.ashx"] = ServerToken;
        }

        public override string MethodOf(MarketCall call)
        {
            string method = call.Form["method"];
            return string.IsNullOrEmpty(method) ? call.Path.Substring(call.Path.LastIndexOf('/') + 1) : method;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["err_no"] = code, ["code"] = code, ["message"] = message, ["data"] = null }.ToString();
        }

        private static string Success(JToken data)
        {
            return new JObject { ["err_no"] = 0, ["message"] = "success", ["data"] = data }.ToString();
        }

        private static JObject Params(MarketCall call)
        {
            string json = call.Form["param_json"];
            return string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
        }

        private JArray Shops()
        {
            return Data.Load<JArray>(P, "shops");
        }

        /// <summary>
        /// The shop whose access token the call carries; refused when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = Shops().OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("30001", "access_token不存在或已过期");
            }
            return shop;
        }

        private static JObject TokenOf(JObject shop)
        {
            return new JObject
            {
                ["access_token"] = shop["access_token"],
                ["expires_in"] = 7 * 24 * 3600,
                ["refresh_token"] = shop["refresh_token"],
                ["shop_id"] = shop["shop_id"],
                ["shop_name"] = shop["shop_name"]
            };
        }

        private string TokenCreate(MarketCall call)
        {
            string code = (string)Params(call)["code"];
            JObject shop = Shops().OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(code) && (string)s["code"] == code);
            if (shop == null)
            {
                throw new MarketError("30002", "code无效");
            }
            return Success(TokenOf(shop));
        }

        private string TokenRefresh(MarketCall call)
        {
            string refresh = (string)Params(call)["refresh_token"];
            JObject shop = Shops().OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(refresh) && (string)s["refresh_token"] == refresh);
            if (shop == null)
            {
                throw new MarketError("30003", "refresh_token无效");
            }
            return Success(TokenOf(shop));
        }

        /// <summary>
        /// The shop's orders created (or updated) in the asked time span, of the asked statuses (combine_status) and business
        /// type (b_type; an order without one is 0), a page of
        /// them (page from 0, size), newest first, with the count of all.
        /// </summary>
        private string SearchList(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject p = Params(call);
            long createStart = Taobao.ParseLong((string)p["create_time_start"], 0), createEnd = Taobao.ParseLong((string)p["create_time_end"], 0);
            long updateStart = Taobao.ParseLong((string)p["update_time_start"], 0), updateEnd = Taobao.ParseLong((string)p["update_time_end"], 0);
            string bType = (string)p["b_type"];
            HashSet<string> states = new HashSet<string>((p["combine_status"] as JArray ?? new JArray()).OfType<JObject>()
                .Select(c => (string)c["order_status"]).Where(s => !string.IsNullOrEmpty(s)).SelectMany(s => s.Split(',')));
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["shop_id"] == (string)shop["shop_id"]
                    && (createStart <= 0 || (long)o["create_time"] >= createStart) && (createEnd <= 0 || (long)o["create_time"] <= createEnd)
                    && (updateStart <= 0 || (long)o["update_time"] >= updateStart) && (updateEnd <= 0 || (long)o["update_time"] <= updateEnd)
                    && (states.Count == 0 || states.Contains((string)o["order_status"]))
                    && (string.IsNullOrEmpty(bType) || bType == ((string)o["b_type"] ?? "0")))
                .OrderByDescending(o => (long)o["create_time"]).ToList();
            int page = (int)Taobao.ParseLong((string)p["page"], 0);
            int size = (int)Taobao.ParseLong((string)p["size"], 20);
            if (page < 0 || size < 1 || size > 100)
            {
                throw new MarketError("40001", "page 须不小于 0，size 须在 1 到 100 之间");
            }
            return Success(new JObject
            {
                ["page"] = page,
                ["size"] = size,
                ["total"] = orders.Count,
                ["shop_order_list"] = new JArray(orders.Skip(page * size).Take(size))
            });
        }

        /// <summary>
        /// The shop's order of the given id; an order of another shop is refused as unknown.
        /// </summary>
        private JObject Order(JArray orders, JObject shop, string orderId)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["order_id"] == orderId && (string)o["shop_id"] == (string)shop["shop_id"]);
            if (order == null)
            {
                throw new MarketError("40004", "订单不存在：" + orderId);
            }
            return order;
        }

        private string OrderDetail(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject order = Order(Data.Load<JArray>(P, "orders"), shop, (string)Params(call)["shop_order_id"]);
            return Success(new JObject { ["shop_order_detail"] = order });
        }

        private string AddOrderRemark(MarketCall call)
        {
            JObject p = Params(call);
            lock (Data.Sync)
            {
                JObject shop = Shop(call);
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, (string)p["order_id"]);
                order["seller_words"] = (string)p["remark"];
                if ((string)p["is_add_star"] == "true")
                {
                    order["seller_remark_stars"] = (int)Taobao.ParseLong((string)p["star"], 0);
                }
                order["update_time"] = DateTimeOffset.Now.ToUnixTimeSeconds();
                Data.Save(P, "orders", orders);
            }
            return Success(null);
        }

        private string LogisticsCompanyList(MarketCall call)
        {
            Shop(call);
            return Success(Data.Load<JArray>(P, "companies"));
        }

        /// <summary>
        /// Ships the order: only an order in stock-up (2) or partly shipped (101) is shipped; the parcel is added to its
        /// logistics_info and its state becomes shipped (3).
        /// </summary>
        private void Ship(JObject shop, JArray orders, string orderId, string company, string trackingNo)
        {
            JObject order = Order(orders, shop, orderId);
            string state = (string)order["order_status"];
            if (state != "2" && state != "101")
            {
                throw new MarketError("40010", "订单状态不允许发货：" + orderId);
            }
            if (string.IsNullOrEmpty(trackingNo))
            {
                throw new MarketError("40011", "运单号不能为空");
            }
            JArray logistics = order["logistics_info"] as JArray ?? new JArray();
            logistics.Add(new JObject { ["tracking_no"] = trackingNo, ["company"] = company, ["ship_time"] = DateTimeOffset.Now.ToUnixTimeSeconds() });
            order["logistics_info"] = logistics;
            order["order_status"] = 3;
            order["update_time"] = DateTimeOffset.Now.ToUnixTimeSeconds();
        }

        private string LogisticsAdd(MarketCall call)
        {
            JObject p = Params(call);
            lock (Data.Sync)
            {
                JObject shop = Shop(call);
                JArray orders = Data.Load<JArray>(P, "orders");
                Ship(shop, orders, (string)p["order_id"], (string)p["company_code"] ?? (string)p["company"], (string)p["logistics_code"]);
                Data.Save(P, "orders", orders);
            }
            return Success(null);
        }

        /// <summary>
        /// The parcels of a single/multi-pack ship: the orders of its shipped_order_info, each shipped with the parcel's number.
        /// </summary>
        private JObject ShipPack(JObject shop, JArray orders, JObject pack, string orderId)
        {
            string packId = Guid.NewGuid().ToString("N");
            JArray shipped = pack["shipped_order_info"] as JArray ?? new JArray();
            IEnumerable<string> ids = shipped.OfType<JObject>().Select(s => (string)s["shipped_order_id"]).Where(s => !string.IsNullOrEmpty(s));
            // a child order id names its parent order (the shop order) through the order's sku_order_list
            HashSet<string> parents = new HashSet<string>(ids.Select(id => orders.OfType<JObject>()
                .FirstOrDefault(o => (string)o["order_id"] == id || (o["sku_order_list"] as JArray ?? new JArray()).OfType<JObject>().Any(k => (string)k["order_id"] == id))?["order_id"]?.ToString() ?? id));
            if (parents.Count == 0 && !string.IsNullOrEmpty(orderId))
            {
                parents.Add(orderId);
            }
            foreach (string parent in parents)
            {
                Ship(shop, orders, parent, (string)pack["company_code"], (string)pack["logistics_code"]);
            }
            return new JObject { ["pack_id"] = packId, ["shipped_order_info"] = shipped };
        }

        private static JObject Unquote(JToken token)
        {
            return token is JValue ? JObject.Parse((string)token) : token as JObject ?? new JObject();
        }

        private static JArray UnquoteArray(JToken token)
        {
            return token is JValue ? JArray.Parse((string)token) : token as JArray ?? new JArray();
        }

        private string LogisticsAddSinglePack(MarketCall call)
        {
            JObject p = Params(call);
            JObject pack = new JObject
            {
                ["company_code"] = p["company_code"] ?? p["company"],
                ["logistics_code"] = p["logistics_code"],
                ["shipped_order_info"] = UnquoteArray(p["shipped_order_info"])
            };
            JArray orderIds = UnquoteArray(p["order_id_list"]);
            lock (Data.Sync)
            {
                JObject shop = Shop(call);
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject packed = ShipPack(shop, orders, pack, orderIds.Count > 0 ? (string)orderIds[0] : null);
                Data.Save(P, "orders", orders);
                return Success(new JObject { ["pack_id"] = packed["pack_id"] });
            }
        }

        private string LogisticsAddMultiPack(MarketCall call)
        {
            JObject p = Params(call);
            JArray packs = UnquoteArray(p["pack_list"]);
            lock (Data.Sync)
            {
                JObject shop = Shop(call);
                JArray orders = Data.Load<JArray>(P, "orders");
                JArray packed = new JArray(packs.Select(pk => ShipPack(shop, orders, Unquote(pk), (string)p["order_id"])));
                Data.Save(P, "orders", orders);
                return Success(new JObject { ["pack_list"] = packed });
            }
        }

        /// <summary>
        /// The vendor's record of the shop's service (ShopId = the platform's shop id): errMsg empty and the service, or errMsg.
        /// </summary>
        private string ServiceVersion(MarketCall call)
        {
            JObject shop = Shops().OfType<JObject>().FirstOrDefault(s => (string)s["shop_id"] == call.Form["ShopId"]);
            if (shop == null || shop["service"] == null)
            {
                return new JObject { ["errMsg"] = "未订购：" + call.Form["ShopId"], ["data"] = null }.ToString();
            }
            return new JObject { ["errMsg"] = "", ["data"] = shop["service"] }.ToString();
        }

        /// <summary>
        /// The vendor's copy of the shop's token (mallID = the platform's shop id), as "ADDACCABB" + token; an error text otherwise.
        /// </summary>
        private string ServerToken(MarketCall call)
        {
            JObject shop = Shops().OfType<JObject>().FirstOrDefault(s => (string)s["shop_id"] == call.Form["mallID"]);
            return shop == null ? "{\"errMsg\":\"no such shop\"}" : "ADDACCABB" + (string)shop["access_token"];
        }
    }
}
