// Stand-in for the Meilishuo (美丽说) open platform: the shop's orders by status and creation or update time with paging, an order's detail, and the order's delivery.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The MLSSdk client posts method (xiaodian.order.list.get, xiaodian.order.detail.get, xiaodian.order.deliver), app_key, access_token,
    /// timestamp and the request's fields as a form; the answer is {"status":{"code":"10001","msg":"成功"},"result":{"data":...}},
    /// {"status":{"code","msg"}} when refused (a refused delivery also carries "result":{"data":"false"}).
    /// Data (meilishuo/): shops.json [{"access_token","seller_id","name"}], orders.json [{"seller_id", then the order as the detail answers it:
    /// "orderId","status" (1 待付款, 2 待发货, 3 已发货, 4 交易完成, 5 交易关闭),"ctime","utime","payTime","shipTime" ("yyyy-MM-dd HH:mm:ss"),
    /// "totalPrice","shipExpense","buyerNick","buyerComment","sellerComment","receiverName","receiverMobile","receiverProvince","receiverCity",
    /// "receiverArea","receiverAddress","receiverZip","expressId","expressCompany","itemOrderInfos":[{"itemOrderId","itemId","skuId","title",
    /// "skuAttributes","outerCode","price","number","image","refundStatus"}]}].
    /// </summary>
    public class Meilishuo : Platform
    {
        private const string P = "meilishuo";

        public Meilishuo(DataStore data) : base(data)
        {
            Handlers["xiaodian.order.list.get"] = OrderListGet;
            Handlers["xiaodian.order.detail.get"] = OrderDetailGet;
            Handlers["xiaodian.order.deliver"] = OrderDeliver;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["status"] = new JObject { ["code"] = code, ["msg"] = message } }.ToString();
        }

        private static string Ok(JToken data)
        {
            return new JObject { ["status"] = new JObject { ["code"] = "10001", ["msg"] = "成功" }, ["result"] = new JObject { ["data"] = data } }.ToString();
        }

        /// <summary>
        /// The shop whose access token the call carries; refused when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("20001", "access_token无效或已过期");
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

        private static JObject Find(JArray orders, JObject shop, string orderId)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["seller_id"] == (string)shop["seller_id"] && (string)o["orderId"] == orderId);
            if (order == null)
            {
                throw new MarketError("40004", "订单不存在: " + orderId);
            }
            return order;
        }

        /// <summary>
        /// The shop's orders of the asked status (empty: every status) whose ctime lies in [ctimeStart, ctimeEnd] and utime in [uptimeStart, uptimeEnd]
        /// (where given), newest first, page by pageSize (page 0 is the first page too); hasNext while more follow.
        /// </summary>
        private string OrderListGet(MarketCall call)
        {
            JObject shop = Shop(call);
            string status = call.Form["status"];
            DateTime? cStart = Time(call.Form["ctimeStart"]), cEnd = Time(call.Form["ctimeEnd"]);
            DateTime? uStart = Time(call.Form["uptimeStart"]), uEnd = Time(call.Form["uptimeEnd"]);
            int page, size;
            int.TryParse(call.Form["page"], out page);
            page = Math.Max(1, page);
            if (!int.TryParse(call.Form["pageSize"], out size) || size < 1)
            {
                size = 20;
            }
            var orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["seller_id"] == (string)shop["seller_id"])
                .Where(o => string.IsNullOrEmpty(status) || (string)o["status"] == status)
                .Where(o =>
                {
                    DateTime? created = Time((string)o["ctime"]), updated = Time((string)o["utime"]) ?? created;
                    return (cStart == null || created >= cStart) && (cEnd == null || created <= cEnd) && (uStart == null || updated >= uStart) && (uEnd == null || updated <= uEnd);
                })
                .OrderByDescending(o => Time((string)o["ctime"]))
                .ToList();
            return Ok(new JObject
            {
                ["openApiOrderDetailResDtos"] = new JArray(orders.Skip((page - 1) * size).Take(size).Select(Order)),
                ["hasNext"] = page * size < orders.Count
            });
        }

        private string OrderDetailGet(MarketCall call)
        {
            JObject shop = Shop(call);
            return Ok(Order(Find(Data.Load<JArray>(P, "orders"), shop, call.Form["orderId"])));
        }

        /// <summary>
        /// Ships an order that waits for it (status 2) with the waybill number and courier given: status 3, its expressId, expressCompany, shipTime.
        /// </summary>
        private string OrderDeliver(MarketCall call)
        {
            JObject shop = Shop(call);
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Find(orders, shop, call.Form["orderId"]);
                string refused = (string)order["status"] != "2" ? "订单不是待发货状态，不能发货" : string.IsNullOrEmpty(call.Form["expressId"]) ? "运单号不能为空" : null;
                if (refused != null)
                {
                    return new JObject { ["status"] = new JObject { ["code"] = "40010", ["msg"] = refused }, ["result"] = new JObject { ["data"] = "false" } }.ToString();
                }
                order["status"] = "3";
                order["expressId"] = call.Form["expressId"];
                order["expressCompany"] = call.Form["expressCode"];
                order["shipTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                order["utime"] = order["shipTime"];
                Data.Save(P, "orders", orders);
            }
            return Ok("true");
        }
    }
}
