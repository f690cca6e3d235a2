// Stand-in for the Dangdang open platform: orders by state and order/modify time with paging, one order's details, the ship with a courier
// and waybill and the Dangdang-delivered ship.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The DangDangSDK client posts method (OrdersListGet, OrderDetailsGet, OrderGoodsSend, OrderGoodsDdsend), app_key, format, session (the
    /// shop's access token) and the request's properties by their names (an object as JSON); an answer is the response's JSON by its property
    /// names, a refused call {"ErrCode","ErrMsg","status":{...},"Error":{...}}.
    /// Data (dangdang/): shops.json [{"shop_id","name","access_token"}], orders.json [{"shop_id","OrderId","OrderState" (100 等待到款, 101 等待发货,
    /// 300 已发货, 400 已送达, 1000 交易成功, -100 取消),"OrderTime","PaymentTime","LastModifyTime" ("yyyy-MM-dd HH:mm:ss"),"BuyerNick","Message",
    /// "Remark","RealPaidAmount","PostFee","SendGoodsInfo":{"ConsigneeName","ConsigneeMobileTel","ConsigneeAddr_Province","ConsigneeAddr_City",
    /// "ConsigneeAddr_Area","ConsigneeAddr",...},"ItemsList":[{"ItemId","ProductItemId","ItemName","SpecialAttribute","OuterItemId","UnitPrice",
    /// "OrderCount"}]}]; a ship writes "Logistics" {"LogisticsName","LogisticsTel","LogisticsOrderID"} (or "DdSend" true) and OrderState 300.
    /// </summary>
    public class Dangdang : Platform
    {
        private const string P = "dangdang";

        /// <summary>等待发货</summary>
        private const string WaitSend = "101";

        /// <summary>已发货</summary>
        private const string Sent = "300";

        public Dangdang(DataStore data) : base(data)
        {
            Handlers["OrdersListGet"] = OrdersListGet;
            Handlers["OrderDetailsGet"] = OrderDetailsGet;
            Handlers["OrderGoodsSend"] = OrderGoodsSend;
            Handlers["OrderGoodsDdsend"] = OrderGoodsDdsend;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            JObject error = new JObject { ["ErrCode"] = code, ["ErrMsg"] = message };
            return new JObject { ["ErrCode"] = code, ["ErrMsg"] = message, ["status"] = error, ["Error"] = error.DeepClone() }.ToString();
        }

        /// <summary>
        /// The shop owning the call's access token (session).
        /// </summary>
        private string ShopId(MarketCall call)
        {
            string token = call.Form["session"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("1001", "session 无效或已过期");
            }
            return (string)shop["shop_id"];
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
        /// The shop's orders of the asked state (9999 or none: every state), ordered or modified in the asked span, a page of them with the
        /// totals.
        /// </summary>
        private string OrdersListGet(MarketCall call)
        {
            string shop = ShopId(call);
            string state = call.Form["Os"];
            int page = (int)Taobao.ParseLong(call.Form["P"], 1);
            int pageSize = (int)Taobao.ParseLong(call.Form["PageSize"], 20);
            if (page < 1 || pageSize < 1)
            {
                throw new MarketError("1002", "P 与 PageSize 须大于 0");
            }
            DateTime? osd = Time(call.Form["Osd"]), oed = Time(call.Form["Oed"]);
            DateTime? lmStart = Time(call.Form["LastModifyTime_start"]), lmEnd = Time(call.Form["LastModifyTime_end"]);
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["shop_id"] == shop
                    && (string.IsNullOrEmpty(state) || state == "9999" || (string)o["OrderState"] == state)
                    && In(o["OrderTime"], osd, oed)
                    && In(o["LastModifyTime"], lmStart, lmEnd))
                .OrderBy(o => (string)o["OrderTime"]).ToList();
            return new JObject
            {
                ["TotalInfo"] = new JObject { ["OrderCount"] = orders.Count.ToString(), ["PageTotal"] = ((orders.Count + pageSize - 1) / pageSize).ToString() },
                ["OrdersList"] = new JArray(orders.Skip((page - 1) * pageSize).Take(pageSize)
                    .Select(o => new JObject { ["OrderId"] = o["OrderId"], ["OrderState"] = o["OrderState"], ["LastModifyTime"] = o["LastModifyTime"] }))
            }.ToString();
        }

        private static JObject Order(JArray orders, string shop, string orderId)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["shop_id"] == shop && !string.IsNullOrEmpty(orderId) && (string)o["OrderId"] == orderId);
            if (order == null)
            {
                throw new MarketError("2001", "订单不存在：" + orderId);
            }
            return order;
        }

        private string OrderDetailsGet(MarketCall call)
        {
            JObject order = (JObject)Order(Data.Load<JArray>(P, "orders"), ShopId(call), call.Form["O"]).DeepClone();
            order.Remove("shop_id");
            return order.ToString();
        }

        private static void Ship(JObject order, JToken logistics)
        {
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            order["OrderState"] = Sent;
            order["LastModifyTime"] = now;
            order["SendTime"] = now;
            order["Logistics"] = logistics;
        }

        /// <summary>
        /// Ships each order of the call that waits for delivery with its courier and waybill; each order gets its own result (code 0: shipped).
        /// </summary>
        private string OrderGoodsSend(MarketCall call)
        {
            string shop = ShopId(call);
            JObject info;
            try
            {
                info = JObject.Parse(call.Form["SendGoodsInfo"] ?? "");
            }
            catch (Exception)
            {
                throw new MarketError("1003", "SendGoodsInfo 不是有效的发货信息");
            }
            JArray results = new JArray();
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                foreach (JObject sent in (info["OrdersList"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    string orderId = (string)sent["OrderId"];
                    JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["shop_id"] == shop && (string)o["OrderId"] == orderId);
                    string code = "0", text = "发货成功";
                    if (order == null)
                    {
                        code = "2001";
                        text = "订单不存在";
                    }
                    else if ((string)order["OrderState"] != WaitSend)
                    {
                        code = "2002";
                        text = "订单当前状态不能发货";
                    }
                    else if (string.IsNullOrEmpty((string)sent["LogisticsName"]) || string.IsNullOrEmpty((string)sent["LogisticsOrderID"]))
                    {
                        code = "2003";
                        text = "须给出物流公司和运单号";
                    }
                    else
                    {
                        Ship(order, new JObject { ["LogisticsName"] = sent["LogisticsName"], ["LogisticsTel"] = sent["LogisticsTel"], ["LogisticsOrderID"] = sent["LogisticsOrderID"] });
                    }
                    results.Add(new JObject { ["OrderId"] = orderId, ["OrderOperCode"] = code, ["OrderOperation"] = text });
                }
                Data.Save(P, "orders", orders);
            }
            return new JObject { ["Result"] = new JObject { ["OrdersList"] = results } }.ToString();
        }

        /// <summary>
        /// Dangdang delivers the order itself: shipped when it waits for delivery; the shipped order comes back in the list.
        /// </summary>
        private string OrderGoodsDdsend(MarketCall call)
        {
            string shop = ShopId(call);
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, call.Form["O"]);
                if ((string)order["OrderState"] != WaitSend)
                {
                    throw new MarketError("2002", "订单当前状态不能发货");
                }
                Ship(order, new JObject { ["DdSend"] = true });
                Data.Save(P, "orders", orders);
                return new JObject { ["OrdersList"] = new JArray(new JObject { ["OrderId"] = order["OrderId"], ["OrderState"] = Sent }) }.ToString();
            }
        }
    }
}
