// Stand-in for the Kuaishou (快手小店) open platform: the seller of a token, the buyer's service order, orders by view status and time with a cursor, an order's detail, the seller's note, the goods' delivery and the security logs.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The KSSDK client sends method, access_token, appkey, timestamp, sign and param (the request's fields as JSON), by GET in the
    /// query or by POST in the form; the answer is {"result":1,"data":...}, {"result":&lt;code&gt;,"error_msg":...} when refused.
    /// Data (ks/): shops.json [{"openId","sellerId","name","access_token","serviceEndTime" (ms),"packageName"}],
    /// orders.json [{"sellerOpenId", then the order's detail as open.order.detail answers it: "orderBaseInfo":{"oid","status"
    /// (Kuaishou's codes: 10 待付款, 30 待发货, 40 已发货, 50 已收货, 70 交易成功, 80 交易关闭),"createTime","updateTime" (ms),"totalFee" (fen),...},"orderItemInfo",
    /// "orderAddress","orderNote":{"sellerNote"},"orderLogisticsInfo":[{"expressNo","expressCode"}]}].
    /// </summary>
    public class Ks : Platform
    {
        private const string P = "ks";

        /// <summary>
        /// orderViewStatus of open.order.cursor.list and the order status it asks for; "1" asks for every status.
        /// </summary>
        private static readonly Dictionary<string, string> StatusOfView = new Dictionary<string, string>
        {
            ["2"] = "10",
            ["3"] = "30",
            ["4"] = "40",
            ["5"] = "50",
            ["6"] = "70",
            ["7"] = "80"
        };

        public Ks(DataStore data) : base(data)
        {
            Handlers["open.user.seller.get"] = SellerGet;
            Handlers["open.service.market.buyer.service.info"] = BuyerServiceInfo;
            Handlers["open.order.cursor.list"] = CursorList;
            Handlers["open.order.detail"] = Detail;
            Handlers["open.seller.order.note.add"] = NoteAdd;
            Handlers["open.seller.order.goods.deliver"] = Deliver;
            Handlers["open.security.log.open"] = SecurityLog;
            Handlers["open.security.log.order"] = SecurityLog;
            Handlers["open.security.log.sql"] = SecurityLog;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            int result;
            return new JObject { ["result"] = int.TryParse(code, out result) ? result : 100, ["error_msg"] = message }.ToString();
        }

        private static string Ok(JToken data)
        {
            JObject answer = new JObject { ["result"] = 1 };
            if (data != null)
            {
                answer["data"] = data;
            }
            return answer.ToString();
        }

        /// <summary>
        /// The shop whose access token the call carries; refused as an expired token (the text the program looks for) when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("24", "TOKEN过期或无效");
            }
            return shop;
        }

        private static JObject Param(MarketCall call)
        {
            string param = call.Form["param"];
            return string.IsNullOrEmpty(param) ? new JObject() : JObject.Parse(param);
        }

        private string SellerGet(MarketCall call)
        {
            JObject shop = Shop(call);
            return Ok(new JObject { ["name"] = shop["name"], ["sellerId"] = shop["sellerId"], ["openId"] = shop["openId"] });
        }

        private string BuyerServiceInfo(MarketCall call)
        {
            JObject shop = Shop(call);
            string buyer = (string)Param(call)["buyerOpenId"];
            if (!string.IsNullOrEmpty(buyer) && buyer != (string)shop["openId"])
            {
                throw new MarketError("100", "buyerOpenId与授权店铺不符: " + buyer);
            }
            if (shop["serviceEndTime"] == null)
            {
                return Ok(null);
            }
            long end = (long)shop["serviceEndTime"];
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            return Ok(new JObject { ["authorized"] = true, ["inService"] = end > now, ["endTime"] = end.ToString(), ["packageName"] = shop["packageName"] });
        }

        /// <summary>
        /// The shop's orders of the asked status, whose create time (queryType 2: update time) lies in [beginTime, endTime], newest first;
        /// cursor is the number of orders already handed out, "nomore" once the last page is given.
        /// </summary>
        private string CursorList(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject p = Param(call);
            string view = (string)p["orderViewStatus"] ?? "1";
            string status = null;
            if (view != "1" && !StatusOfView.TryGetValue(view, out status))
            {
                throw new MarketError("100", "orderViewStatus不正确: " + view);
            }
            string timeField = (string)p["queryType"] == "2" ? "updateTime" : "createTime";
            long begin = (long?)p["beginTime"] ?? 0;
            long end = (long?)p["endTime"] ?? long.MaxValue;
            int pageSize = Math.Max(1, Math.Min(100, (int?)p["pageSize"] ?? 20));
            int from = 0;
            int.TryParse((string)p["cursor"], out from);
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["sellerOpenId"] == (string)shop["openId"])
                .Where(o => status == null || (string)o["orderBaseInfo"]["status"] == status)
                .Where(o => { long t = (long?)o["orderBaseInfo"][timeField] ?? 0; return t >= begin && t <= end; })
                .OrderByDescending(o => (long?)o["orderBaseInfo"][timeField] ?? 0)
                .ToList();
            List<JObject> page = orders.Skip(from).Take(pageSize).ToList();
            string cursor = from + page.Count >= orders.Count ? "nomore" : (from + page.Count).ToString();
            return Ok(new JObject
            {
                ["pageSize"] = pageSize.ToString(),
                ["beginTime"] = begin.ToString(),
                ["endTime"] = end.ToString(),
                ["cursor"] = cursor,
                ["orderList"] = new JArray(page.Select(Detail))
            });
        }

        private static JObject Detail(JObject order)
        {
            JObject detail = (JObject)order.DeepClone();
            detail.Remove("sellerOpenId");
            return detail;
        }

        /// <summary>
        /// One of the shop's orders by its id (oid, or orderId for the seller's calls); refused when the shop has no such order.
        /// </summary>
        private JObject Order(JArray orders, JObject shop, string oid)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["sellerOpenId"] == (string)shop["openId"] && (string)o["orderBaseInfo"]["oid"] == oid);
            if (order == null)
            {
                throw new MarketError("100", "订单不存在: " + oid);
            }
            return order;
        }

        private string Detail(MarketCall call)
        {
            JObject shop = Shop(call);
            return Ok(Detail(Order(Data.Load<JArray>(P, "orders"), shop, (string)Param(call)["oid"])));
        }

        private string NoteAdd(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject p = Param(call);
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, (string)p["orderId"]);
                order["orderNote"] = new JObject { ["sellerNote"] = new JArray((string)p["note"] ?? "") };
                if (p["flag"] != null)
                {
                    order["orderFlag"] = new JObject { ["flag"] = new JArray((string)p["flag"]) };
                }
                Data.Save(P, "orders", orders);
            }
            return Ok(null);
        }

        /// <summary>
        /// Ships an order that waits for delivery: it waits for the buyer's receipt from now on and keeps the waybill.
        /// </summary>
        private string Deliver(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject p = Param(call);
            if (string.IsNullOrEmpty((string)p["expressNo"]))
            {
                throw new MarketError("100", "运单号不能为空");
            }
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, (string)p["orderId"]);
                JObject info = (JObject)order["orderBaseInfo"];
                if ((string)info["status"] != "30")
                {
                    throw new MarketError("100", "订单状态不是待发货: " + (string)info["status"]);
                }
                long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                info["status"] = "40";
                info["sendTime"] = now.ToString();
                info["updateTime"] = now.ToString();
                order["orderLogisticsInfo"] = new JArray(new JObject { ["expressNo"] = p["expressNo"], ["expressCode"] = p["expressCode"] });
                Data.Save(P, "orders", orders);
            }
            return Ok(null);
        }

        /// <summary>
        /// The security logs of a shop's order reads, exports/prints and SQL (open.security.log.open/order/sql): kept with their method and
        /// the shop in ks/securitylogs.json.
        /// </summary>
        private string SecurityLog(MarketCall call)
        {
            JObject shop = Shop(call);
            lock (Data.Sync)
            {
                JArray logs = Data.Load<JArray>(P, "securitylogs");
                logs.Add(new JObject { ["method"] = MethodOf(call), ["openId"] = shop["openId"], ["param"] = Param(call), ["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                Data.Save(P, "securitylogs", logs);
            }
            return Ok(null);
        }
    }
}
