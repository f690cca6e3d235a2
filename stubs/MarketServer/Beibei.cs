// Stand-in for the Beibei (贝贝网) open-platform gateway: orders by status and time span with paging, one order's detail, and its shipping.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// BBSdk's client posts a form with method (OrderListGet, OrderDetailGet, OrderDeliver), app_key and the request's fields by their names;
    /// the answer is {"count":n,"data":[...]} or {"data":{...}}, {"ErrCode":..,"ErrMsg":..} when refused.
    /// Data (beibei/): shops.json [{"app_key","name"}], orders.json [{"app_key", then the order as the answers carry it: "oid",
    /// "status" (1 待付款, 2 待发货, 3 已发货, 4 交易成功, 5/6 交易关闭, 7 退款中), "create_time","pay_time","ship_time" ("yyyy-MM-dd HH:mm:ss"),
    /// "nick","receiver_name","receiver_phone","province","city","county","address","remark","seller_remark","total_fee","shipping_fee",
    /// "item":[{"iid","sku_id","outer_id","title","sku_properties","img","num","price"}]}]; a ship adds "company" and "out_sid" and sets status 3.
    /// </summary>
    public class Beibei : Platform
    {
        private const string P = "beibei";

        public Beibei(DataStore data) : base(data)
        {
            Handlers["OrderListGet"] = OrderListGet;
            Handlers["OrderDetailGet"] = OrderDetailGet;
            Handlers["OrderDeliver"] = OrderDeliver;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["ErrCode"] = code, ["ErrMsg"] = message }.ToString();
        }

        /// <summary>
        /// The app of the call's app key; refused when it is not in shops.json.
        /// </summary>
        private string AppKey(MarketCall call)
        {
            string appKey = call.Form["app_key"];
            if (!Data.Load<JArray>(P, "shops").OfType<JObject>().Any(s => !string.IsNullOrEmpty(appKey) && (string)s["app_key"] == appKey))
            {
                throw new MarketError("10001", "app_key无效: " + appKey);
            }
            return appKey;
        }

        private static DateTime? Time(string text)
        {
            DateTime t;
            return DateTime.TryParse(text, out t) ? t : (DateTime?)null;
        }

        private static JObject Order(JObject order)
        {
            JObject answer = (JObject)order.DeepClone();
            answer.Remove("app_key");
            return answer;
        }

        /// <summary>
        /// The app's orders of the asked Status (0 or none: all) whose TimeRange field (e.g. pay_time) lies within StartTime..EndTime,
        /// newest first; Page counts from 1 (0 is the first page too), count is the number of all matching orders.
        /// </summary>
        private string OrderListGet(MarketCall call)
        {
            string appKey = AppKey(call);
            int status, page, size;
            int.TryParse(call.Form["Status"], out status);
            int.TryParse(call.Form["Page"], out page);
            if (!int.TryParse(call.Form["PageSize"], out size) || size <= 0)
            {
                size = 20;
            }
            page = Math.Max(1, page);
            string field = string.IsNullOrEmpty(call.Form["TimeRange"]) ? "create_time" : call.Form["TimeRange"];
            DateTime? from = Time(call.Form["StartTime"]), to = Time(call.Form["EndTime"]);
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["app_key"] == appKey)
                .Where(o => status == 0 || (int?)o["status"] == status)
                .Where(o =>
                {
                    DateTime? t = Time((string)o[field]);
                    return (from == null || (t != null && t >= from)) && (to == null || (t != null && t <= to));
                })
                .OrderByDescending(o => Time((string)o["create_time"]))
                .ToList();
            return new JObject
            {
                ["count"] = orders.Count,
                ["data"] = new JArray(orders.Skip((page - 1) * size).Take(size).Select(Order))
            }.ToString();
        }

        private string OrderDetailGet(MarketCall call)
        {
            return new JObject { ["data"] = Order(Find(Data.Load<JArray>(P, "orders"), call)) }.ToString();
        }

        /// <summary>
        /// The app's order of the call's Oid; refused when there is none.
        /// </summary>
        private JObject Find(JArray orders, MarketCall call)
        {
            string appKey = AppKey(call);
            string oid = call.Form["Oid"];
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["app_key"] == appKey && (string)o["oid"] == oid);
            if (order == null)
            {
                throw new MarketError("20001", "订单不存在: " + oid);
            }
            return order;
        }

        /// <summary>
        /// Ships an order waiting for it (status 2) with the courier Company and the waybill OutSid: status 3 (已发货) and ship_time now.
        /// </summary>
        private string OrderDeliver(MarketCall call)
        {
            JArray orders = Data.Load<JArray>(P, "orders");
            JObject order = Find(orders, call);
            if ((int?)order["status"] != 2)
            {
                throw new MarketError("20002", "订单状态不是待发货，不能发货: " + call.Form["Oid"]);
            }
            if (string.IsNullOrEmpty(call.Form["Company"]) || string.IsNullOrEmpty(call.Form["OutSid"]))
            {
                throw new MarketError("20003", "快递公司和运单号不能为空");
            }
            order["status"] = 3;
            order["company"] = call.Form["Company"];
            order["out_sid"] = call.Form["OutSid"];
            order["ship_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Data.Save(P, "orders", orders);
            return new JObject { ["success"] = true }.ToString();
        }
    }
}
