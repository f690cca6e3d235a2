// Stand-in for the Eleme (饿了么) open platform as ELMSDK's client calls it: the order list of a store by create time, status and page, one order, its status, a store's authorization, its ship report (common.lpdsp.updstatus) and the vendor's record of shipped orders (ELMExpressInfoHandler.ashx: read, and added to by a ship).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// ELMSDK's client posts a form with cmd (order.list, order.get), source (the app id), ticket, timestamp, sign and body (the request's
    /// fields as JSON); the answer is {"body":{"errno":0,"error":"success","data":...}}, {"body":{"errno":&lt;code&gt;,"error":...}} when refused.
    /// Data (eleme/): apps.json [{"source"}] (the app ids it takes); orders.json [{"baidu_shop_id", then the order as order.get answers it:
    /// "order":{"order_id","status","create_time" (seconds since 1970),"total_fee","user_fee","send_fee" (fen),"remark","pay_type",
    /// "ext":{"online_cancel_status","part_refund_status"}},"user":{...},"shop":{...},"products":[[{...}]]}]; shops.json [{"baidu_shop_id"}]
    /// (the stores that authorized the app); express.json the vendor's shipped-order records.
    /// </summary>
    public class Eleme : Platform
    {
        private const string P = "eleme";

        public Eleme(DataStore data) : base(data)
        {
            Handlers["order.list"] = OrderList;
            Handlers["order.get"] = OrderGet;
            Handlers["order.status.get"] = OrderStatusGet;
            Handlers["shop.status.get"] = ShopStatusGet;
            Handlers["common.lpdsp.updstatus"] = UpdStatus;
            Handlers["ELMExpressInfoHandler.ashx"] = ExpressInfo;
        }

        public override string MethodOf(MarketCall call)
        {
            string cmd = call.Form["cmd"];
            return string.IsNullOrEmpty(cmd) ? call.Path.Substring(call.Path.LastIndexOf('/') + 1) : cmd;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["body"] = new JObject { ["errno"] = int.TryParse(code, out int n) ? n : 1, ["error"] = message, ["data"] = null } }.ToString();
        }

        private static string Ok(JToken data)
        {
            return new JObject { ["body"] = new JObject { ["errno"] = 0, ["error"] = "success", ["data"] = data } }.ToString();
        }

        /// <summary>
        /// The request's fields, once the call's app id is one of the platform's apps.
        /// </summary>
        private JObject Body(MarketCall call)
        {
            string source = call.Form["source"];
            if (string.IsNullOrEmpty(source) || !Data.Load<JArray>(P, "apps").OfType<JObject>().Any(a => (string)a["source"] == source))
            {
                throw new MarketError("20253", "source无效");
            }
            return JObject.Parse(string.IsNullOrEmpty(call.Form["body"]) ? "{}" : call.Form["body"]);
        }

        private string OrderList(MarketCall call)
        {
            JObject body = Body(call);
            string shop = (string)body["baidu_shop_id"] ?? (string)body["shop_id"];
            long start = (long?)body["start_time"] ?? 0, end = (long?)body["end_time"] ?? long.MaxValue;
            string status = (string)body["status"];
            int page = System.Math.Max(1, (int?)body["page"] ?? 1), size = (int?)body["page_size"] ?? 0;
            size = size > 0 ? size : 20;
            JObject[] orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["baidu_shop_id"] == shop)
                .Where(o => { long t = (long?)o["order"]["create_time"] ?? 0; return t >= start && t <= end; })
                .Where(o => string.IsNullOrEmpty(status) || (string)o["order"]["status"] == status)
                .ToArray();
            JArray list = new JArray(orders.Skip((page - 1) * size).Take(size).Select(o => new JObject { ["order_id"] = o["order"]["order_id"] }));
            return Ok(new JObject { ["total"] = orders.Length.ToString(), ["list"] = list });
        }

        private string OrderGet(MarketCall call)
        {
            string id = (string)Body(call)["order_id"];
            JObject order = Data.Load<JArray>(P, "orders").OfType<JObject>().FirstOrDefault(o => (string)o["order"]["order_id"] == id);
            if (order == null)
            {
                throw new MarketError("20213", "订单不存在: " + id);
            }
            JObject data = (JObject)order.DeepClone();
            data.Remove("baidu_shop_id");
            return Ok(data);
        }
    

        /// <summary>
        /// An order's status (order.status.get: {"status"}).
        /// </summary>
        private string OrderStatusGet(MarketCall call)
        {
            string id = (string)Body(call)["order_id"];
            JObject order = Data.Load<JArray>(P, "orders").OfType<JObject>().FirstOrDefault(o => (string)o["order"]["order_id"] == id);
            if (order == null)
            {
                throw new MarketError("20213", "订单不存在: " + id);
            }
            return Ok(new JObject { ["status"] = order["order"]["status"] });
        }

        /// <summary>
        /// Whether the app may act for a store (shop.status.get): one of eleme/shops.json [{"baidu_shop_id"}], else refused.
        /// </summary>
        private string ShopStatusGet(MarketCall call)
        {
            string shop = (string)Body(call)["baidu_shop_id"];
            if (!Data.Load<JArray>(P, "shops").OfType<JObject>().Any(s => (string)s["baidu_shop_id"] == shop))
            {
                throw new MarketError("20254", "门店未授权: " + shop);
            }
            return Ok("ok");
        }

        /// <summary>
        /// The waybill status report (common.lpdsp.updstatus): DELIVERY_SHIPPING marks the order shipped (status 9, 已取件) and keeps the
        /// courier and waybill number it names (extInfo) on the order as "delivery".
        /// </summary>
        private string UpdStatus(MarketCall call)
        {
            JObject body = Body(call);
            string id = (string)body["order_id"];
            JObject req = body["UpdateWaybillStatusReq"] as JObject;
            JArray orders = Data.Load<JArray>(P, "orders");
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["order"]["order_id"] == id);
            if (order == null || req == null)
            {
                throw new MarketError("20213", "订单不存在: " + id);
            }
            if ((string)req["statusCode"] == "DELIVERY_SHIPPING")
            {
                order["order"]["status"] = 9;
                order["delivery"] = req["extInfo"];
                Data.Save(P, "orders", orders);
            }
            return Ok(new JObject { ["success"] = true, ["resultCode"] = "0", ["resultMsg"] = "" });
        }

        /// <summary>
        /// The vendor's record of shipped orders (ELMExpressInfoHandler.ashx, type GetExpressList, info = [{"ShopId","OrderId"}]): the
        /// records of eleme/express.json [{"ShopId","OrderId","ExpressId","ExpressName","ExpressNo","CreateTime"}] of those orders as
        /// {"data":[...]}, or {"errMsg":...} when it holds none.
        /// </summary>
        private string ExpressInfo(MarketCall call)
        {
            if (call.Form["type"] == "AddOrUpdateExpressList")
            {
                return AddExpress(call);
            }
            if (call.Form["type"] != "GetExpressList")
            {
                return new JObject { ["errMsg"] = "未知的type: " + call.Form["type"] }.ToString();
            }
            JArray asked = JArray.Parse(call.Form["info"] ?? "[]");
            JArray found = new JArray(Data.Load<JArray>(P, "express").OfType<JObject>()
                .Where(e => asked.OfType<JObject>().Any(a => (string)a["ShopId"] == (string)e["ShopId"] && (string)a["OrderId"] == (string)e["OrderId"])));
            return found.Count == 0 ? new JObject { ["errMsg"] = "无发货记录" }.ToString() : new JObject { ["data"] = found }.ToString();
        }

        /// <summary>
        /// A ship's record (type AddOrUpdateExpressList, info = [{"ShopId","OrderId","ExpressId","ExpressName","ExpressNo"}]): each order's record
        /// in eleme/express.json is put in or replaced, with the time it came as its CreateTime.
        /// </summary>
        private string AddExpress(MarketCall call)
        {
            JArray records = Data.Load<JArray>(P, "express");
            foreach (JObject item in JArray.Parse(call.Form["info"] ?? "[]").OfType<JObject>())
            {
                records.OfType<JObject>().Where(e => (string)e["ShopId"] == (string)item["ShopId"] && (string)e["OrderId"] == (string)item["OrderId"]).ToList().ForEach(e => e.Remove());
                item["ExpressId"] = (string)item["ExpressId"];
                item["CreateTime"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                records.Add(item);
            }
            Data.Save(P, "express", records);
            return new JObject { ["data"] = true }.ToString();
        }
    }
}
