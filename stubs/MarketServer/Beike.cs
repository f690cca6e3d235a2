// Stand-in for the Beike youpin (贝壳优品) open platform: the shop's orders by status and creation or modification time with paging, and an order's detail.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The BeiKeSDK client posts method (OrdersGet, OrderGet), app_key, session and the request's fields as a form to beike/api/swallow/open/api;
    /// the answer is {"Data": the order} or {"Data":{"Count","OrderList":[...]}}, {"ErrCode","ErrMsg"} when refused.
    /// Data (beike/): shops.json [{"session","seller_id","name"}], orders.json [{"seller_id", then the order as the detail answers it:
    /// "OrderId","Status" (1 等待付款, 2 未发货, 3 已发货, 4 已收货, 5 付款后取消),"CreatedTime","ModifiedTime","PayTime","ShipTime"
    /// ("yyyy-MM-dd HH:mm:ss"),"Payment","ShippingFee","DiscountFee","UserId","Remark","ReceiverName","ReceiverPhone","Province","City",
    /// "Region","Address","OrderItems":[{"Title","ImageUrl","SkuCnt","ItemCode","SkuCode","PropValue","SupplyPrice"}]}].
    /// </summary>
    public class Beike : Platform
    {
        private const string P = "beike";

        public Beike(DataStore data) : base(data)
        {
            Handlers["OrdersGet"] = OrdersGet;
            Handlers["OrderGet"] = OrderGet;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["ErrCode"] = code, ["ErrMsg"] = message }.ToString();
        }

        /// <summary>The shop whose session the call carries.</summary>
        private JObject Shop(MarketCall call)
        {
            string session = call.Form["session"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(session) && (string)s["session"] == session);
            if (shop == null)
            {
                throw new MarketError("401", "授权码无效");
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

        /// <summary>
        /// The shop's orders of Status (0 or none: every status) whose CreatedTime (TimeType created) or ModifiedTime (modified) lies in
        /// [StartTime, EndTime], newest first, page PageNo of PageSize.
        /// </summary>
        private string OrdersGet(MarketCall call)
        {
            JObject shop = Shop(call);
            int status, page, size;
            int.TryParse(call.Form["Status"], out status);
            if (!int.TryParse(call.Form["PageNo"], out page) || page < 1)
            {
                page = 1;
            }
            if (!int.TryParse(call.Form["PageSize"], out size) || size < 1)
            {
                size = 50;
            }
            string field = call.Form["TimeType"] == "modified" ? "ModifiedTime" : "CreatedTime";
            DateTime? start = Time(call.Form["StartTime"]), end = Time(call.Form["EndTime"]);
            var orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["seller_id"] == (string)shop["seller_id"])
                .Where(o => status == 0 || (int?)o["Status"] == status)
                .Where(o =>
                {
                    DateTime? time = Time((string)o[field]) ?? Time((string)o["CreatedTime"]);
                    return (start == null || time >= start) && (end == null || time <= end);
                })
                .OrderByDescending(o => Time((string)o[field]) ?? Time((string)o["CreatedTime"]))
                .ToList();
            return new JObject
            {
                ["Data"] = new JObject
                {
                    ["Count"] = orders.Count.ToString(CultureInfo.InvariantCulture),
                    ["OrderList"] = new JArray(orders.Skip((page - 1) * size).Take(size).Select(Order))
                }
            }.ToString();
        }

        private string OrderGet(MarketCall call)
        {
            JObject shop = Shop(call);
            string id = call.Form["OrderId"];
            JObject order = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .FirstOrDefault(o => (string)o["seller_id"] == (string)shop["seller_id"] && (string)o["OrderId"] == id);
            if (order == null)
            {
                throw new MarketError("404", "订单不存在: " + id);
            }
            return new JObject { ["Data"] = Order(order) }.ToString();
        }
    }
}
