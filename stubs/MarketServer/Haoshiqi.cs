// Stand-in for the Haoshiqi (好食期) merchant API: the orders waiting for delivery with paging, one order's detail, and the delivery push.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// BRINEREN.Api's client sends appId, timeStamp and signature (MD5 of "appId=..&amp;timeStamp=..&amp;privateKey=..", upper hex) with the
    /// method's fields, to the method's path (GET in the query, POST in the form); the answer is {"errno":0,"errmsg":"","data":...},
    /// {"errno":&lt;code&gt;,"errmsg":...} when refused.
    /// Data (haoshiqi/): shops.json [{"appId","privateKey","name"}], orders.json [{"appId", then the order as orderinfo answers it: "id",
    /// "status" (1 待发货, 2 部分发货, 3 已发货, 4 已签收, 5 交易完成),"delivery_status","created_at" (unix seconds),"user_name","pay_price",
    /// "delivery_price" (fen),"consignee","consignee_phone","delivery_province","delivery_city","delivery_district","delivery_detail_address",
    /// "note","sku_list":[{"id" (the sub-order),"sku_id","sku_name","product_id","merchant_item_code","unit_price" (fen),"amount"}]}].
    /// </summary>
    public class Haoshiqi : Platform
    {
        private const string P = "haoshiqi";

        public Haoshiqi(DataStore data) : base(data)
        {
            Handlers["merchantapi/waitdeliveryorderlist"] = WaitDeliveryOrderList;
            Handlers["merchantapi/orderinfo"] = OrderInfo;
            Handlers["merchantapi/pushdeliverymsg"] = PushDeliveryMsg;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            int errno;
            return new JObject { ["errno"] = int.TryParse(code, out errno) ? errno : 1, ["errmsg"] = message }.ToString();
        }

        private static string Ok(JToken data)
        {
            return new JObject { ["errno"] = 0, ["errmsg"] = "", ["data"] = data }.ToString();
        }

        /// <summary>
        /// The shop of the call's appId whose signature matches its private key and the call's timeStamp; refused otherwise.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string appId = call.Form["appId"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(appId) && (string)s["appId"] == appId);
            if (shop == null || !string.Equals(Sign(appId, call.Form["timeStamp"], (string)shop["privateKey"]), call.Form["signature"], StringComparison.OrdinalIgnoreCase))
            {
                throw new MarketError("10001", "签名错误或appId无效");
            }
            return shop;
        }

        private static string Sign(string appId, string timeStamp, string privateKey)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes("appId=" + appId + "&timeStamp=" + timeStamp + "&privateKey=" + privateKey));
                return string.Concat(hash.Select(b => b.ToString("X2")));
            }
        }

        private static bool WaitsForDelivery(JObject order)
        {
            string status = (string)order["status"];
            return status == "1" || status == "2";
        }

        private static JObject Detail(JObject order)
        {
            JObject detail = (JObject)order.DeepClone();
            detail.Remove("appId");
            return detail;
        }

        /// <summary>
        /// The shop's orders waiting for delivery, oldest first; pageNum counts from 1 (0 is the first page too).
        /// </summary>
        private string WaitDeliveryOrderList(MarketCall call)
        {
            JObject shop = Shop(call);
            int page, limit;
            int.TryParse(call.Form["pageNum"], out page);
            if (!int.TryParse(call.Form["pageLimit"], out limit) || limit <= 0)
            {
                limit = 20;
            }
            page = Math.Max(1, page);
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["appId"] == (string)shop["appId"] && WaitsForDelivery(o))
                .OrderBy(o => (long?)o["created_at"] ?? 0)
                .ToList();
            return Ok(new JObject
            {
                ["list"] = new JArray(orders.Skip((page - 1) * limit).Take(limit).Select(Detail)),
                ["totalCnt"] = orders.Count,
                ["totalPage"] = (orders.Count + limit - 1) / limit
            });
        }

        private string OrderInfo(MarketCall call)
        {
            JObject shop = Shop(call);
            string id = call.Form["orderId"];
            JObject order = Data.Load<JArray>(P, "orders").OfType<JObject>().FirstOrDefault(o => (string)o["appId"] == (string)shop["appId"] && (string)o["id"] == id);
            if (order == null)
            {
                throw new MarketError("20001", "订单不存在: " + id);
            }
            return Ok(Detail(order));
        }

        /// <summary>
        /// Ships each order of param that waits for delivery: it is shipped (status 3, delivery_status 2) with the courier and waybill given,
        /// or, with subOrderIds, those of its sub-orders (each sku_list entry gets the waybill as "delivery_no"; status 2 until all are);
        /// an unknown or already shipped order, or one without a waybill number, is counted failed with its note.
        /// </summary>
        private string PushDeliveryMsg(MarketCall call)
        {
            JObject shop = Shop(call);
            JArray param;
            try
            {
                param = JArray.Parse(call.Form["param"] ?? "");
            }
            catch (Exception)
            {
                throw new MarketError("10002", "param格式不正确");
            }
            int success = 0;
            JArray notes = new JArray();
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                foreach (JObject delivery in param.OfType<JObject>())
                {
                    string id = (string)delivery["orderId"];
                    JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["appId"] == (string)shop["appId"] && (string)o["id"] == id);
                    if (order == null || !WaitsForDelivery(order) || string.IsNullOrEmpty((string)delivery["deliveryNo"]))
                    {
                        notes.Add(order == null ? "订单不存在: " + id : !WaitsForDelivery(order) ? "订单不是待发货状态: " + id : "物流单号不能为空: " + id);
                        continue;
                    }
                    // With subOrderIds only those sub-orders (sku_list ids) are shipped: the order is partly shipped (status 2) until all are.
                    List<string> subOrders = ((string)delivery["subOrderIds"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    JArray skus = order["sku_list"] as JArray ?? new JArray();
                    foreach (JObject sku in skus.OfType<JObject>().Where(k => subOrders.Count == 0 || subOrders.Contains((string)k["id"])))
                    {
                        sku["delivery_no"] = delivery["deliveryNo"];
                    }
                    bool all = skus.OfType<JObject>().All(k => k["delivery_no"] != null);
                    order["status"] = all ? "3" : "2";
                    order["delivery_status"] = all ? "2" : "1";
                    order["delivery_com_code"] = delivery["deliveryComCode"];
                    order["delivery_no"] = delivery["deliveryNo"];
                    success++;
                }
                Data.Save(P, "orders", orders);
            }
            return Ok(new JObject { ["success"] = success, ["failed"] = notes.Count, ["failed_note"] = notes });
        }
    }
}
