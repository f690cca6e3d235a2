// Stand-in for the Douyin open platform's factory (distribution) order calls that the Douyin factory order tool (DYDDORDER) downloads through
// the JALDATRO client (iop.orderList, iop.orderInfo); added to the Douyin platform's handlers, answering in its shape.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (douyin/): distr_orders.json [the platform's distributed order objects: "shop_id" (the factory shop's, as in shops.json),
    /// "distr_order_id","user_id","user_name","distr_time","update_time" (unix seconds),"distr_status","product_name","product_count",
    /// "product_id","product_price","sku_spec","out_sku_id","province","city","district","street",...].
    /// iop.orderList takes start_update_time/end_update_time, distr_status, page (from 0) and size; iop.orderInfo takes distr_order_id.
    /// </summary>
    public static class DYDDOrderPrint
    {
        private const string P = "douyin";

        public static void AddTo(Platform douyin, DataStore data)
        {
            douyin.Handlers["iop.orderList"] = call => OrderList(data, call);
            douyin.Handlers["iop.orderInfo"] = call => OrderInfo(data, call);
        }

        private static JObject Params(MarketCall call)
        {
            string json = call.Form["param_json"];
            return string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
        }

        private static string Success(JToken data)
        {
            return new JObject { ["err_no"] = 0, ["message"] = "success", ["data"] = data }.ToString();
        }

        private static string ShopId(DataStore data, MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("30001", "access_token不存在或已过期");
            }
            return (string)shop["shop_id"];
        }

        private static string OrderList(DataStore data, MarketCall call)
        {
            string shopId = ShopId(data, call);
            JObject p = Params(call);
            long start = Taobao.ParseLong((string)p["start_update_time"], 0), end = Taobao.ParseLong((string)p["end_update_time"], 0);
            string status = (string)p["distr_status"];
            int page = (int)Taobao.ParseLong((string)p["page"], 0);
            int size = (int)Taobao.ParseLong((string)p["size"], 20);
            if (page < 0 || size < 1 || size > 100)
            {
                throw new MarketError("40001", "page 须不小于 0，size 须在 1 到 100 之间");
            }
            List<JObject> orders = data.Load<JArray>(P, "distr_orders").OfType<JObject>()
                .Where(o => (string)o["shop_id"] == shopId
                    && (start <= 0 || Updated(o) >= start) && (end <= 0 || Updated(o) <= end)
                    && (string.IsNullOrEmpty(status) || status == (string)o["distr_status"]))
                .OrderByDescending(Updated).ToList();
            return Success(new JObject { ["total"] = orders.Count, ["orderList"] = new JArray(orders.Skip(page * size).Take(size)) });
        }

        private static long Updated(JObject order)
        {
            return (long?)order["update_time"] ?? (long?)order["distr_time"] ?? 0;
        }

        private static string OrderInfo(DataStore data, MarketCall call)
        {
            string shopId = ShopId(data, call);
            string id = (string)Params(call)["distr_order_id"];
            JObject order = data.Load<JArray>(P, "distr_orders").OfType<JObject>()
                .FirstOrDefault(o => (string)o["shop_id"] == shopId && (string)o["distr_order_id"] == id);
            if (order == null)
            {
                throw new MarketError("40004", "订单不存在");
            }
            return Success(order);
        }
    }
}
