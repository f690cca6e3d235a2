// Stand-in for the Pinduoduo open platform's factory (代打) order calls that the Pinduoduo factory order tool (CJDDORDER) makes through the
// OBLALIA client: the shop's role, the distributed orders by update time with paging, one order, and the waybill return (回传, the factory's ship); added to
// the Pinduoduo platform's handlers, answering in its shape.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (pdd/): shops.json entries of factory shops carry "mall_role": 2; fds_orders.json [the platform's factory order objects: "owner_id" (the factory shop's, as in shops.json), "mall_mask_id",
    /// "mall_mask_name","order_mask_sn","status" (1 待回传, 2 已回传, 4 已关闭),"updated_time" (unix milliseconds),"allow_time","goods_name",
    /// "goods_number","goods_spec","product_sn","product_price","out_sku_sn","province","city","district","remark",...]; a waybill return writes
    /// "waybill_code", "wp_code", status 2 and updated_time.
    /// The business parameters come as one JSON form field, param_fds_&lt;method&gt;_request.
    /// </summary>
    public static class DDDDOrderPrint
    {
        private const string P = "pdd";

        public static void AddTo(Platform pdd, DataStore data)
        {
            pdd.Handlers["pdd.fds.order.list.get"] = call => OrderList(data, call);
            pdd.Handlers["pdd.fds.order.get"] = call => OrderGet(data, call);
            pdd.Handlers["pdd.fds.waybill.return"] = call => WaybillReturn(data, call);
            pdd.Handlers["pdd.fds.role.get"] = call => RoleGet(data, call);
        }

        internal static JObject Params(MarketCall call, string field)
        {
            string json = call.Form[field];
            return string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
        }

        internal static string OwnerId(DataStore data, MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("10019", "access_token 已过期或无效");
            }
            return (string)shop["owner_id"];
        }

        /// <summary>
        /// The shop's role on the platform ("mall_role" of its shops.json entry: 2 a factory, which alone may take distributed orders).
        /// </summary>
        private static string RoleGet(DataStore data, MarketCall call)
        {
            string owner = OwnerId(data, call);
            JObject shop = data.Load<JArray>(P, "shops").OfType<JObject>().First(s => (string)s["owner_id"] == owner);
            return new JObject { ["pdd_fds_role_get_response"] = new JObject { ["mall_role"] = (int?)shop["mall_role"] ?? 0 } }.ToString();
        }

        private static string OrderList(DataStore data, MarketCall call)
        {
            string owner = OwnerId(data, call);
            JObject p = Params(call, "param_fds_order_list_get_request");
            long start = Taobao.ParseLong((string)p["start_updated_time"], 0), end = Taobao.ParseLong((string)p["end_updated_time"], 0);
            int page = (int)Taobao.ParseLong((string)p["page"], 1);
            int size = (int)Taobao.ParseLong((string)p["page_size"], 100);
            if (page < 1 || size < 1 || size > 100)
            {
                throw new MarketError("10000", "page 须不小于 1，page_size 须在 1 到 100 之间");
            }
            var orders = data.Load<JArray>(P, "fds_orders").OfType<JObject>()
                .Where(o => (string)o["owner_id"] == owner
                    && (start <= 0 || Updated(o) >= start) && (end <= 0 || Updated(o) <= end))
                .OrderBy(Updated).ToList();
            JObject body = new JObject { ["order_list"] = new JArray(orders.Skip((page - 1) * size).Take(size)), ["total"] = orders.Count };
            return new JObject { ["pdd_fds_order_list_get_response"] = body }.ToString();
        }

        private static long Updated(JObject order)
        {
            return (long?)order["updated_time"] ?? 0;
        }

        internal static JObject Find(JArray orders, string owner, JObject p)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["owner_id"] == owner
                && (string)o["order_mask_sn"] == (string)p["order_mask_sn"] && (string)o["mall_mask_id"] == (string)p["mall_mask_id"]);
            if (order == null)
            {
                throw new MarketError("10000", "订单不存在：" + (string)p["order_mask_sn"]);
            }
            return order;
        }

        private static string OrderGet(DataStore data, MarketCall call)
        {
            JObject order = Find(data.Load<JArray>(P, "fds_orders"), OwnerId(data, call), Params(call, "param_fds_order_get_request"));
            return new JObject { ["pdd_fds_order_get_response"] = order }.ToString();
        }

        /// <summary>
        /// The factory returns the waybill of an order waiting for it (status 1); the order is then returned (status 2).
        /// </summary>
        private static string WaybillReturn(DataStore data, MarketCall call)
        {
            string owner = OwnerId(data, call);
            JObject p = Params(call, "param_fds_waybill_return_request");
            if (string.IsNullOrEmpty((string)p["waybill_code"]) || string.IsNullOrEmpty((string)p["wp_code"]))
            {
                throw new MarketError("10000", "waybill_code 和 wp_code 不能为空");
            }
            JArray orders = data.Load<JArray>(P, "fds_orders");
            JObject order = Find(orders, owner, p);
            if ((int?)order["status"] != 1)
            {
                throw new MarketError("10000", "订单当前状态不能回传面单：" + (string)order["order_mask_sn"]);
            }
            order["waybill_code"] = p["waybill_code"];
            order["wp_code"] = p["wp_code"];
            order["status"] = 2;
            order["updated_time"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            data.Save(P, "fds_orders", orders);
            return new JObject { ["pdd_fds_waybill_return_response"] = new JObject { ["return_result"] = true } }.ToString();
        }
    }
}
