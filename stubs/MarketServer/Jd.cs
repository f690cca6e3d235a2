// Stand-in for the JD (京东) open platform: the shop set-up's code-for-token exchange (OAuth), seller info and subscription, the order search by state/time with paging, an order's detail, the SOP ship (出库).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The BeltaRel client posts method, access_token and 360buy_param_json (the request's parameters as JSON);
    /// the answer is {"&lt;method, dots as _&gt;_responce":{"code":"0",...}} or {"error_response":{"code","zh_desc","en_desc"}}.
    /// The vendor's page sop.example/Shop/GetShopAuthCode turns the copied code into the auth code; the OAuth token address (GET oauth/token?code=...) answers {"code":0,"access_token","refresh_token","expires_in","uid","user_nick",...}, or {"code","error_description"}.
    /// Data (jd/): shops.json [{"vender_id","pin","shop_name","col_type","access_token","code"}] (添加网店 → 京东 takes "code=&lt;code&gt;", exchanged for the access token, or the access token itself),
    /// subscribes.json [{"pin","item_code","end_date":"yyyy-MM-dd HH:mm:ss"}],
    /// orders.json [{"orderId","vender_id","orderState":"WAIT_SELLER_STOCK_OUT"|"WAIT_GOODS_RECEIVE_CONFIRM"|"FINISHED_L"|"TRADE_CANCELED"|...,
    /// "orderStartTime","modified", the other fields of an order by JD's names ("consigneeInfo":{"fullname","mobile","telephone","province",...},
    /// "itemInfoList":[{"skuId","wareId","skuName","outerSkuId","jdPrice","itemTotal"}], "orderPayment", ...)}];
    /// an order's "childOrders": the order ids that the split call (orderSplit.commitXml) answers for it;
    /// the ship call sets orderState WAIT_GOODS_RECEIVE_CONFIRM, logisticsId and waybill; an order whose consigneeInfo carries masked
    /// numbers ("desenMobile", "desenTelephone") has its plain ones in "mobileList":{"customerPhone","consMobilePhone"} (getMobileList).
    /// The FBP search and detail (which the order tool asks for shops that are not POP/SOP_SC/SOP_DZ) answer from the same orders.
/// wares.json [{"ware_id","vender_id","title","ware_status" (the status value the ware search asks, "8" when absent)}]: the ware search of the short titles (简称管理).
    /// </summary>
    public partial class Jd : Platform
    {
        private const string P = "jd";
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        public Jd(DataStore data) : base(data)
        {
            Handlers["jingdong.seller.vender.info.get"] = SellerVenderInfoGet;
            Handlers["jingdong.vas.subscribe.get"] = VasSubscribeGet;
            Handlers["360buy.order.search"] = OrderSearch;
            Handlers["360buy.order.get"] = OrderGet;
            Handlers["360buy.order.fbp.search"] = OrderSearch;
            Handlers["360buy.order.fbp.get"] = OrderGet;
            Handlers["360buy.order.print.data.get"] = OrderPrintDataGet;
            Handlers["360buy.order.sop.outstorage"] = SopOutstorage;
            Handlers["360buy.order.shipment"] = OrderShipment;
            Handlers["360buy.order.vender.remark.update"] = VenderRemarkUpdate;
            Handlers["jingdong.order.venderRemark.queryByOrderId"] = VenderRemarkQuery;
            Handlers["jingdong.order.getMobileList"] = OrderGetMobileList;
            Handlers["jingdong.order.orderSplit.commitXml"] = OrderSplitCommitXml;
            Handlers["oauth/token"] = OauthToken;
            Handlers["sop.example/Shop/GetShopAuthCode"] = ShopAuthCode;
            Handlers["jingdong.ware.read.searchWare4Valid"] = WareSearch4Valid;
            AddEtmsHandlers();
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"] ?? call.Path;
        }

        /// <summary>
        /// The vendor's page (host sop.example, through the program's proxy setting) that hands the shell the authorization the
        /// seller copied (GetCode: the shop's "code"): {"IsError":false,"AuthCode":"code=&lt;code&gt;"}, or IsError with SubErrorMessage.
        /// </summary>
        private string ShopAuthCode(MarketCall call)
        {
            string code = call.Form["GetCode"];
            bool known = Data.Load<JArray>(P, "shops").OfType<JObject>().Any(s => !string.IsNullOrEmpty(code) && (string)s["code"] == code);
            return known ? new JObject { ["IsError"] = false, ["AuthCode"] = "code=" + code }.ToString()
                : new JObject { ["IsError"] = true, ["ErrorCode"] = "1", ["SubErrorMessage"] = "授权验证码无效" }.ToString();
        }

        /// <summary>
        /// OAuth: the shop whose code the call carries gets its access token (user_nick: its pin); an unknown code answers code 402.
        /// </summary>
        private string OauthToken(MarketCall call)
        {
            string code = call.Form["code"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>()
                .FirstOrDefault(s => !string.IsNullOrEmpty(code) && (string)s["code"] == code);
            if (shop == null)
            {
                return new JObject { ["code"] = 402, ["error_description"] = "授权码无效：" + code }.ToString();
            }
            return new JObject
            {
                ["code"] = 0,
                ["access_token"] = shop["access_token"],
                ["refresh_token"] = shop["refresh_token"] ?? shop["access_token"],
                ["expires_in"] = 365 * 24 * 3600,
                ["token_type"] = "bearer",
                ["time"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds,
                ["uid"] = shop["vender_id"],
                ["user_nick"] = shop["pin"]
            }.ToString();
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["error_response"] = new JObject { ["code"] = code, ["zh_desc"] = message, ["en_desc"] = string.Empty } }.ToString();
        }

        private static string Answer(MarketCall call, JObject body)
        {
            body["code"] = "0";
            return new JObject { [call.Form["method"].Replace('.', '_') + "_responce"] = body }.ToString();
        }

        /// <summary>
        /// The request's parameters (360buy_param_json).
        /// </summary>
        private static JObject Param(MarketCall call)
        {
            string json = call.Form["360buy_param_json"];
            return string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
        }

        /// <summary>
        /// The shop whose access token the call carries; refused when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>()
                .FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("19", "token无效：" + token);
            }
            return shop;
        }

        private string SellerVenderInfoGet(MarketCall call)
        {
            JObject shop = Shop(call);
            return Answer(call, new JObject
            {
                ["vender_info_result"] = new JObject { ["vender_id"] = shop["vender_id"], ["shop_name"] = shop["shop_name"], ["col_type"] = shop["col_type"] ?? 0 }
            });
        }

        /// <summary>
        /// The end of the seller's subscription of the item code, in milliseconds since 1970-01-01; 0 when there is none.
        /// </summary>
        private string VasSubscribeGet(MarketCall call)
        {
            Shop(call);
            JObject param = Param(call);
            JObject sub = Data.Load<JArray>(P, "subscribes").OfType<JObject>()
                .FirstOrDefault(s => (string)s["pin"] == (string)param["user_name"] && (string)s["item_code"] == (string)param["item_code"]);
            long end = 0;
            if (sub != null)
            {
                end = (long)(ParseTime((string)sub["end_date"], new DateTime(1970, 1, 1)) - new DateTime(1970, 1, 1)).TotalMilliseconds;
            }
            return Answer(call, new JObject { ["end_date"] = end.ToString(CultureInfo.InvariantCulture) });
        }

        /// <summary>
        /// The seller's orders of the asked states (comma-separated; none: all) whose time (dateType 1: orderStartTime, else modified)
        /// lies in [start_date, end_date], newest first, a page of them (page from 1, page_size), with the count of all.
        /// </summary>
        private string OrderSearch(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject param = Param(call);
            string timeField = (string)param["dateType"] == "1" ? "orderStartTime" : "modified";
            DateTime start = ParseTime((string)param["start_date"], DateTime.MinValue);
            DateTime end = ParseTime((string)param["end_date"], DateTime.MaxValue);
            HashSet<string> states = new HashSet<string>(((string)param["order_state"] ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["vender_id"] == (string)shop["vender_id"] && (states.Count == 0 || states.Contains((string)o["orderState"])))
                .Where(o => { DateTime time = ParseTime((string)o[timeField], DateTime.MinValue); return time >= start && time <= end; })
                .OrderByDescending(o => ParseTime((string)o[timeField], DateTime.MinValue)).ToList();
            int page = (int)ParseLong((string)param["page"], 1);
            int pageSize = (int)ParseLong((string)param["page_size"], 20);
            if (page < 1 || pageSize < 1 || pageSize > 100)
            {
                throw new MarketError("60", "page 须从 1 起，page_size 须在 1 到 100 之间");
            }
            JArray list = new JArray(orders.Skip((page - 1) * pageSize).Take(pageSize));
            return Answer(call, new JObject { ["order_search"] = new JObject { ["order_total"] = orders.Count, ["order_info_list"] = list } });
        }

        private string OrderGet(MarketCall call)
        {
            JObject order = Order(call, Shop(call), Param(call));
            return Answer(call, new JObject { ["order"] = new JObject { ["orderInfo"] = order } });
        }

        /// <summary>
        /// An order's print data: the receiver (name, mobile, phone), the amount to pay and its items (by SKU id, with the merchant's code).
        /// </summary>
        private string OrderPrintDataGet(MarketCall call)
        {
            JObject order = Order(call, Shop(call), Param(call));
            JObject consignee = order["consigneeInfo"] as JObject ?? new JObject();
            JArray wares = new JArray((order["itemInfoList"] as JArray ?? new JArray()).OfType<JObject>()
                .Select(i => new JObject { ["wareId"] = i["skuId"], ["produceNo"] = i["outerSkuId"] }));
            JObject data = new JObject
            {
                ["csnee"] = new JObject { ["consName"] = consignee["fullname"], ["consHandset"] = consignee["mobile"], ["consPhone"] = consignee["telephone"] },
                ["shouldPay"] = order["orderPayment"],
                ["wList"] = wares
            };
            return Answer(call, new JObject { ["order_print_data_get_result"] = new JObject { ["apiOrderPrintData"] = data } });
        }

        /// <summary>
        /// SOP ship: an order waiting to be shipped gets the courier and waybill and waits for the buyer's receipt.
        /// </summary>
        private string SopOutstorage(MarketCall call)
        {
            JObject param = Param(call);
            JObject shop = Shop(call);
            if (string.IsNullOrEmpty((string)param["logistics_id"]) || string.IsNullOrEmpty((string)param["waybill"]))
            {
                throw new MarketError("10400001", "logistics_id 和 waybill 不能为空");
            }
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, param);
                if ((string)order["orderState"] != "WAIT_SELLER_STOCK_OUT")
                {
                    throw new MarketError("10400002", "订单状态不是等待出库：" + order["orderState"]);
                }
                order["orderState"] = "WAIT_GOODS_RECEIVE_CONFIRM";
                order["logisticsId"] = (string)param["logistics_id"];
                order["waybill"] = (string)param["waybill"];
                order["modified"] = DateTime.Now.ToString(TimeFormat);
                Data.Save(P, "orders", orders);
            }
            return Answer(call, new JObject { ["modified"] = DateTime.Now.ToString(TimeFormat) });
        }

        /// <summary>
        /// 360buy.order.shipment: the seller's waiting order ships with the courier and waybill (orderState WAIT_GOODS_RECEIVE_CONFIRM);
        /// an order already shipped, or a call without courier or waybill, answers success false with the platform's Chinese reason.
        /// </summary>
        private string OrderShipment(MarketCall call)
        {
            JObject param = Param(call);
            JObject shop = Shop(call);
            string reason = string.Empty;
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, param);
                if (string.IsNullOrEmpty((string)param["logistics_id"]) || string.IsNullOrEmpty((string)param["waybill"]))
                {
                    reason = "物流公司和运单号不能为空";
                }
                else if ((string)order["orderState"] != "WAIT_SELLER_STOCK_OUT")
                {
                    reason = (string)order["orderId"] + "订单已出库";
                }
                else
                {
                    order["orderState"] = "WAIT_GOODS_RECEIVE_CONFIRM";
                    order["logisticsId"] = (string)param["logistics_id"];
                    order["waybill"] = (string)param["waybill"];
                    order["modified"] = DateTime.Now.ToString(TimeFormat);
                    Data.Save(P, "orders", orders);
                }
            }
            return Answer(call, new JObject { ["orderShipmentResult"] = new JObject { ["success"] = reason.Length == 0, ["chineseErrCode"] = reason } });
        }

        /// <summary>
        /// 360buy.order.vender.remark.update: the seller's note of the order (venderRemark) is replaced.
        /// </summary>
        private string VenderRemarkUpdate(MarketCall call)
        {
            JObject param = Param(call);
            JObject shop = Shop(call);
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, param);
                order["venderRemark"] = (string)param["remark"] ?? string.Empty;
                order["modified"] = DateTime.Now.ToString(TimeFormat);
                Data.Save(P, "orders", orders);
            }
            return Answer(call, new JObject { ["modified"] = DateTime.Now.ToString(TimeFormat) });
        }

        /// <summary>
        /// jingdong.order.orderSplit.commitXml: the order of the request's XML (param, its orderId) is split into the orders its
        /// "childOrders" (order ids) name.
        /// </summary>
        private string OrderSplitCommitXml(MarketCall call)
        {
            string orderId = System.Xml.Linq.XElement.Parse((string)Param(call)["param"]).Element("orderId").Value;
            JObject order = Order(call, Shop(call), new JObject { ["order_id"] = orderId });
            JArray children = new JArray((order["childOrders"] as JArray ?? new JArray()).Select(c => new JObject { ["orderId"] = c }));
            return Answer(call, new JObject { ["apiSafResult"] = new JObject { ["success"] = true, ["resultCode"] = "200", ["orderSplitInfo"] = new JObject { ["orderId"] = orderId, ["childOrders"] = children } } });
        }

        /// <summary>
        /// jingdong.order.venderRemark.queryByOrderId: the order's seller note with its flag (venderRemarkFlag, 0 when none).
        /// </summary>
        private string VenderRemarkQuery(MarketCall call)
        {
            JObject order = Order(call, Shop(call), Param(call));
            return Answer(call, new JObject { ["venderRemarkQueryResult"] = new JObject { ["venderRemark"] = new JObject { ["remark"] = (string)order["venderRemark"] ?? string.Empty, ["flag"] = (string)order["venderRemarkFlag"] ?? "0" } } });
        }

        /// <summary>
        /// jingdong.order.getMobileList: the phone numbers of the seller's asked orders (orderId: a list), by order id
        /// (the order's mobileList, else its receiver's mobile and telephone); an order of no such seller is left out.
        /// </summary>
        private string OrderGetMobileList(MarketCall call)
        {
            JObject shop = Shop(call);
            HashSet<string> ids = new HashSet<string>((Param(call)["orderId"] as JArray ?? new JArray()).Select(i => (string)i));
            JObject data = new JObject();
            foreach (JObject order in Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => ids.Contains((string)o["orderId"]) && (string)o["vender_id"] == (string)shop["vender_id"]))
            {
                JObject consignee = order["consigneeInfo"] as JObject ?? new JObject();
                data[(string)order["orderId"]] = order["mobileList"] as JObject
                    ?? new JObject { ["customerPhone"] = consignee["mobile"], ["consMobilePhone"] = consignee["telephone"] };
            }
            return Answer(call, new JObject { ["result"] = new JObject { ["code"] = 200, ["message"] = "成功", ["data"] = data } });
        }

        /// <summary>
        /// jingdong.ware.read.searchWare4Valid: the seller's wares of the asked status (wareStatusValue), a page of them (pageNo from 1, pageSize), with the count of all.
        /// </summary>
        private string WareSearch4Valid(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject param = Param(call);
            string status = (string)param["wareStatusValue"];
            List<JObject> wares = Data.Load<JArray>(P, "wares").OfType<JObject>()
                .Where(w => (string)w["vender_id"] == (string)shop["vender_id"] && (string.IsNullOrEmpty(status) || ((string)w["ware_status"] ?? "8") == status)).ToList();
            int page = (int)ParseLong((string)param["pageNo"], 1);
            int pageSize = (int)ParseLong((string)param["pageSize"], 20);
            if (page < 1 || pageSize < 1 || pageSize > 100)
            {
                throw new MarketError("60", "pageNo 须从 1 起，pageSize 须在 1 到 100 之间");
            }
            return Answer(call, new JObject { ["total"] = wares.Count, ["ware_infos"] = new JArray(wares.Skip((page - 1) * pageSize).Take(pageSize)) });
        }

        private JObject Order(MarketCall call, JObject shop, JObject param)
        {
            return Order(Data.Load<JArray>(P, "orders"), shop, param);
        }

        private static JObject Order(JArray orders, JObject shop, JObject param)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["orderId"] == (string)param["order_id"] && (string)o["vender_id"] == (string)shop["vender_id"]);
            if (order == null)
            {
                throw new MarketError("10400003", "订单不存在：" + param["order_id"]);
            }
            return order;
        }

        private static DateTime ParseTime(string text, DateTime fallback)
        {
            DateTime time;
            return DateTime.TryParseExact(text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : fallback;
        }

        private static long ParseLong(string text, long fallback)
        {
            long value;
            return long.TryParse(text, out value) ? value : fallback;
        }
    }
}
