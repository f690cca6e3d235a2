// Stand-in for the Fanli (返利网) open platform as its relay handler answers it: the seller, the shop's orders by status and creation time with paging, and an order's detail.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The Pelrenix.Api client sends a GET to fanli//Handlers/RenrafenPelrenixClientHandler.ashx with method (seller/getSellerInfo,
    /// order/trade/getlist, order/trade/getone, order/delivery/add), appKey, userKey, userEncryptKey and params (JSON: orderStatus, startCreated, endCreated, page, count; orderCode;
    /// deliveryItem {orderCode, expressCompany, expressNo});
    /// the answer is {"success":"true","responseCode":"00000","totalResults","hasNext","result"}, {"success":"false","responseCode","responseDesc"} when refused.
    /// Data (fanli/): shops.json [{"userKey","userEncryptKey","name"}], orders.json [{"userKey", then the order as the detail answers it:
    /// "orderCode","orderStatus" (0 待支付, 5 已支付, 17 部分发货, 18 全部发货, 20 已关闭, 25 已取消, 30 已完成 ...),"orderTime","paySuccessTime"
    /// ("yyyy-MM-dd HH:mm:ss"),"orderPayment","expressFee","couponAmount","buyerId","orderRemark","sellerRemark","receiverName","receiverMoblie",
    /// "receiverProvince","receiverCity","receiverDistrict","receiverAddress","receiverPostCode",
    /// "orderItems":[{"skuId","skuName","productCode","productName","originPrice","payAmount","quantity"}]}].
    /// </summary>
    public class Fanli : Platform
    {
        private const string P = "fanli";

        public Fanli(DataStore data) : base(data)
        {
            Handlers["order/trade/getlist"] = OrderList;
            Handlers["order/trade/getone"] = OrderOne;
            Handlers["seller/getSellerInfo"] = SellerInfo;
            Handlers["order/delivery/add"] = DeliveryAdd;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["success"] = "false", ["responseCode"] = code, ["responseDesc"] = message }.ToString();
        }

        /// <summary>The shop whose user key and secret the call carries; refused with the text the program looks for to renew it.</summary>
        private JObject Shop(MarketCall call)
        {
            string key = call.Form["userKey"], secret = call.Form["userEncryptKey"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>()
                .FirstOrDefault(s => !string.IsNullOrEmpty(key) && (string)s["userKey"] == key && (string)s["userEncryptKey"] == secret);
            if (shop == null)
            {
                throw new MarketError("10001", "授权令牌无效");
            }
            return shop;
        }

        private static JObject Params(MarketCall call)
        {
            string json = call.Form["params"];
            return string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
        }

        private static DateTime? Time(string text)
        {
            DateTime time;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }

        private static JObject Order(JObject stored)
        {
            JObject order = (JObject)stored.DeepClone();
            order.Remove("userKey");
            return order;
        }

        private System.Collections.Generic.IEnumerable<JObject> Orders(JObject shop, JObject p)
        {
            DateTime? start = Time((string)p["startCreated"]), end = Time((string)p["endCreated"]);
            return Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["userKey"] == (string)shop["userKey"])
                .Where(o => (start == null || Time((string)o["orderTime"]) >= start) && (end == null || Time((string)o["orderTime"]) <= end));
        }

        /// <summary>The seller of the user key (the shell's shop check and 添加网店).</summary>
        private string SellerInfo(MarketCall call)
        {
            JObject shop = Shop(call);
            return new JObject
            {
                ["success"] = "true",
                ["responseCode"] = "00000",
                ["responseDesc"] = "",
                ["totalResults"] = 1,
                ["result"] = new JObject { ["id"] = shop["userKey"], ["sellerName"] = shop["name"], ["shopName"] = shop["name"] }
            }.ToString();
        }

        /// <summary>The shop's orders of orderStatus (empty: every status) created in [startCreated, endCreated], newest first, page by page.</summary>
        private string OrderList(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject p = Params(call);
            string status = (string)p["orderStatus"];
            int page, count;
            if (!int.TryParse((string)p["page"], out page) || page < 1)
            {
                page = 1;
            }
            if (!int.TryParse((string)p["count"], out count) || count < 1)
            {
                count = 20;
            }
            var orders = Orders(shop, p).Where(o => string.IsNullOrEmpty(status) || (string)o["orderStatus"] == status)
                .OrderByDescending(o => Time((string)o["orderTime"])).ToList();
            return new JObject
            {
                ["success"] = "true",
                ["responseCode"] = "00000",
                ["responseDesc"] = "",
                ["totalResults"] = orders.Count,
                ["hasNext"] = page * count < orders.Count,
                ["result"] = new JArray(orders.Skip((page - 1) * count).Take(count).Select(Order))
            }.ToString();
        }

        /// <summary>The shop's order orderCode, created in [startCreated, endCreated].</summary>
        private string OrderOne(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject p = Params(call);
            string code = (string)p["orderCode"];
            JObject order = Orders(shop, p).FirstOrDefault(o => (string)o["orderCode"] == code);
            if (order == null)
            {
                throw new MarketError("20001", "订单不存在: " + code);
            }
            return new JObject { ["success"] = "true", ["responseCode"] = "00000", ["responseDesc"] = "", ["result"] = Order(order) }.ToString();
        }

        /// <summary>
        /// Ships the shop's order deliveryItem.orderCode, which must be paid and not yet (fully) shipped (orderStatus 5 or 17): it becomes 18 (全部发货)
        /// with expressCompany and expressNo (both required) and deliverTime now.
        /// </summary>
        private string DeliveryAdd(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject item = Params(call)["deliveryItem"] as JObject ?? new JObject();
            string code = (string)item["orderCode"], company = (string)item["expressCompany"], number = (string)item["expressNo"];
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["userKey"] == (string)shop["userKey"] && (string)o["orderCode"] == code);
                if (order == null)
                {
                    throw new MarketError("20001", "订单不存在: " + code);
                }
                if ((string)order["orderStatus"] != "5" && (string)order["orderStatus"] != "17")
                {
                    throw new MarketError("20002", "订单状态不允许发货: " + code);
                }
                if (string.IsNullOrEmpty(company) || string.IsNullOrEmpty(number))
                {
                    throw new MarketError("20003", "快递公司和运单号不能为空");
                }
                order["orderStatus"] = 18;
                order["expressCompany"] = company;
                order["expressNo"] = number;
                order["deliverTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Data.Save(P, "orders", orders);
            }
            return new JObject { ["success"] = "true", ["responseCode"] = "00000", ["responseDesc"] = "", ["result"] = code }.ToString();
        }
    }
}
