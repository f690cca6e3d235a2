// Stand-in for the Douyin open platform's factory (distribution) order calls that the Douyin factory order tool (DYDDORDER) downloads through
// the JALDATRO client (iop.orderList, iop.orderInfo) and ships through (iop.waybillReturn, iop.waybillUpdate), and its e-waybill numbers
// (iop.waybillGet, iop.waybillCancel, kept with the shared courier data, Couriers); added to the Douyin platform's handlers, answering in its shape.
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
    /// iop.waybillReturn (an order of distr_status 1) and iop.waybillUpdate (1 or 2; its delivery_id, where given, must be the order's) keep
    /// track_no and company_code, set distr_status 2 (shipped) and answer the order's delivery_id.
    /// </summary>
    public static class DYDDOrderPrint
    {
        private const string P = "douyin";

        public static void AddTo(Platform douyin, DataStore data)
        {
            douyin.Handlers["iop.orderList"] = call => OrderList(data, call);
            douyin.Handlers["iop.orderInfo"] = call => OrderInfo(data, call);
            douyin.Handlers["iop.waybillReturn"] = call => Waybill(data, call, true);
            douyin.Handlers["iop.waybillUpdate"] = call => Waybill(data, call, false);
            Couriers couriers = new Couriers(data, P);
            douyin.Handlers["iop.waybillGet"] = call => WaybillGet(data, couriers, call);
            douyin.Handlers["iop.waybillCancel"] = call => WaybillCancel(data, couriers, call);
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
            return Success(new JObject { ["total"] = orders.Count, ["order_list"] = new JArray(orders.Skip(page * size).Take(size)) });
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

        private static string Waybill(DataStore data, MarketCall call, bool isReturn)
        {
            string shopId = ShopId(data, call);
            JObject p = Params(call);
            JArray orders = data.Load<JArray>(P, "distr_orders");
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["shop_id"] == shopId && (string)o["distr_order_id"] == (string)p["distr_order_id"]);
            if (order == null)
            {
                throw new MarketError("40004", "订单不存在");
            }
            string status = (string)order["distr_status"];
            if (status != "1" && (isReturn || status != "2"))
            {
                throw new MarketError("40010", "订单状态不允许回传物流单号");
            }
            string deliveryId = (string)p["delivery_id"];
            if (!isReturn && !string.IsNullOrEmpty(deliveryId) && !string.IsNullOrEmpty((string)order["delivery_id"]) && deliveryId != (string)order["delivery_id"])
            {
                throw new MarketError("40011", "delivery_id 与订单不符");
            }
            if (string.IsNullOrEmpty((string)p["track_no"]) || string.IsNullOrEmpty((string)p["company_code"]))
            {
                throw new MarketError("40001", "track_no 与 company_code 不能为空");
            }
            if (string.IsNullOrEmpty((string)order["delivery_id"]))
            {
                order["delivery_id"] = "DL" + (string)order["distr_order_id"];
            }
            order["track_no"] = (string)p["track_no"];
            order["company_code"] = (string)p["company_code"];
            order["distr_status"] = 2;
            data.Save(P, "distr_orders", orders);
            return Success(new JObject { ["return_result"] = true, ["delivery_id"] = order["delivery_id"] });
        }
    
        private static JToken Json(JToken value)
        {
            return value != null && value.Type == JTokenType.String ? JToken.Parse((string)value) : value;
        }

        /// <summary>
        /// iop.waybillGet: trade_order_list [{company_code, order_infos [{distr_order_id}]}]; each order of the shop gets the courier's next
        /// number under the shop's account of that courier (accounts.json, CustomerName = shop_id); answers ebill_infos and err_infos.
        /// </summary>
        private static string WaybillGet(DataStore data, Couriers couriers, MarketCall call)
        {
            string shopId = ShopId(data, call);
            JArray orders = data.Load<JArray>(P, "distr_orders");
            JArray bills = new JArray(), errors = new JArray();
            foreach (JObject trade in (Json(Params(call)["trade_order_list"]) as JArray ?? new JArray()).OfType<JObject>())
            {
                string code = (string)trade["company_code"];
                foreach (JObject info in (trade["order_infos"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    string id = (string)info["distr_order_id"];
                    JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["shop_id"] == shopId && (string)o["distr_order_id"] == id);
                    try
                    {
                        if (order == null)
                        {
                            throw new MarketError("40004", "订单不存在");
                        }
                        JObject number = couriers.Next(code, shopId, null, id, new JObject { ["province"] = order["province"], ["city"] = order["city"], ["district"] = order["district"] });
                        bills.Add(new JObject { ["distr_order_id"] = id, ["track_no"] = number["LogisticCode"], ["sort_code"] = (string)order["city"] + "-" + (string)order["district"] });
                    }
                    catch (MarketError e)
                    {
                        errors.Add(new JObject { ["distr_order_id"] = id, ["err_code"] = e.Code, ["err_msg"] = e.Message });
                    }
                }
            }
            return Success(new JObject { ["ebill_infos"] = bills, ["err_infos"] = errors });
        }

        /// <summary>
        /// iop.waybillCancel: company_code, track_no; the shop's number of that courier is cancelled.
        /// </summary>
        private static string WaybillCancel(DataStore data, Couriers couriers, MarketCall call)
        {
            string shopId = ShopId(data, call);
            JObject p = Params(call);
            couriers.Accounts((string)p["company_code"], shopId);
            couriers.Cancel((string)p["company_code"], (string)p["track_no"]);
            return Success(new JObject { ["return_result"] = true });
        }
}
}
