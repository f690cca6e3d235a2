// Stand-in for the 1688 open platform (阿里巴巴 and its 淘工厂 C2M channel), as the program reaches it through the vendor's forwarding handler: the seller's orders by status and time with paging, an order's detail and waybills, the offline-logistics send (发货), the seller's rating of finished orders (批量评价), and the C2M orders' list, detail, receiver and send.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The Ixvonex.Api client posts the request's fields with access_token, _aop_timestamp and _aop_signature to
    /// …/DefaultIxvonexClientHandler.ashx (or …DefaultAliC2MClientHandler.ashx) with apiPath=param2/1/&lt;namespace&gt;/&lt;api name&gt;/&lt;app key&gt; in the query
    /// (or to the gateway's /openapi/param2/1/…); the answer is {"Status":{"Code":"200"},"Responses":[{"Result":…}]}, and
    /// {"Status":{"Code":&lt;code&gt;,"Message":…}} when refused. Times are the platform's yyyyMMddHHmmssfff+0800.
    /// Data (ixvonex/): shops.json [{"memberId","loginId","access_token"}];
    /// orders.json [1688 order details as ixvonex.trade.ec.getOrder.sellerView answers them: {"baseInfo":{"id","sellerID" (the shop's memberId),"status"
    /// (waitbuyerpay, waitsellersend, waitbuyerreceive, success, cancel),"createTime","modifyTime","totalAmount","shippingFee","buyerLoginId",
    /// "refundStatus","receiverInfo":{"toFullName","toMobile","toArea",…}},"productItems":[{"subItemID","name","price","quantity","skuID","status"}],
    /// "nativeLogistics":{"province","city","area","address","contactPerson","mobile","logisticsItems":[…]}}];
    /// c2morders.json [C2M (淘工厂) orders as ixvonex.ascp.trade.sellerView.get answers them, with the shop's memberId beside:
    /// {"sellerMemberId","baseInfo":{"id","status" (as above),"createTime","modifyTime","totalAmount","shippingFee" (fen),"buyerContact":{"name","mobile","address",…}},
    /// "productItems":[{"subItemID","name","itemAmount" (fen),"quantity","status"}]}].
    /// </summary>
    public class Ixvonex : Platform
    {
        private const string P = "ixvonex";
        private const string TimeFormat = "yyyyMMddHHmmssfff";

        public Ixvonex(DataStore data) : base(data)
        {
            Handlers["ixvonex.trade.ec.getOrderList.sellerView"] = OrderList;
            Handlers["ixvonex.trade.getSellerOrderList"] = OrderList;
            Handlers["ixvonex.trade.ec.getOrder.sellerView"] = OrderGet;
            Handlers["ixvonex.trade.ec.getLogisticsInfos.sellerView"] = LogisticsInfos;
            Handlers["ixvonex.logistics.OpDeliverySendOrder.offline"] = SendOffline;
            Handlers["trade.order.batch.rate"] = BatchRate;
            Handlers["ixvonex.ascp.trade.sellerView.getList"] = C2MOrderList;
            Handlers["ixvonex.ascp.trade.sellerView.get"] = C2MOrderGet;
            Handlers["ixvonex.ascp.delivery.offline"] = C2MDeliveryOffline;
        }

        /// <summary>
        /// The api name: the piece after param2/1/&lt;namespace&gt;/ in apiPath (forwarding handler) or in the gateway path.
        /// </summary>
        public override string MethodOf(MarketCall call)
        {
            string apiPath = call.Form["apiPath"] ?? call.Path;
            List<string> pieces = apiPath.Split('/').ToList();
            int param = pieces.FindIndex(p => p.StartsWith("param"));
            return param >= 0 && pieces.Count > param + 3 ? pieces[param + 3] : apiPath;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["Status"] = new JObject { ["Code"] = code, ["Message"] = message }, ["Success"] = false }.ToString();
        }

        private static string Ok(JObject result)
        {
            return new JObject
            {
                ["Status"] = new JObject { ["Code"] = "200", ["Message"] = "" },
                ["Success"] = true,
                ["Responses"] = new JArray { new JObject { ["Result"] = result } }
            }.ToString();
        }

        /// <summary>
        /// The shop whose access token the call carries; refused as the platform refuses an unknown token when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("401", "Request need user authorized");
            }
            return shop;
        }

        internal static DateTime? TimeOf(string text)
        {
            DateTime time;
            if (string.IsNullOrEmpty(text) || text.Length < TimeFormat.Length ||
                !DateTime.TryParseExact(text.Substring(0, TimeFormat.Length), TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return null;
            }
            return time;
        }

        internal static string TextOf(DateTime time)
        {
            return time.ToString(TimeFormat) + "+0800";
        }

        /// <summary>
        /// Whether the value lies in [start, end]; an empty bound does not limit.
        /// </summary>
        internal static bool InSpan(string value, string start, string end)
        {
            DateTime? from = TimeOf(start), to = TimeOf(end), at = TimeOf(value);
            if (from == null && to == null)
            {
                return true;
            }
            return at != null && (from == null || at >= from) && (to == null || at <= to);
        }

        /// <summary>
        /// The shop's orders of the asked status and refund status whose create time (or, with no create span, modify time) lies in the span,
        /// newest first, one page of pageSize (page counts from 1); totalRecord is the count of all that match.
        /// </summary>
        private string OrderList(MarketCall call)
        {
            JObject shop = Shop(call);
            string status = call.Form["orderStatus"];
            string refund = call.Form["refundStatus"];
            bool byCreate = !string.IsNullOrEmpty(call.Form["createStartTime"]) || !string.IsNullOrEmpty(call.Form["createEndTime"]);
            List<JObject> found = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["baseInfo"]?["sellerID"] == (string)shop["memberId"])
                .Where(o => string.IsNullOrEmpty(status) || (string)o["baseInfo"]["status"] == status)
                .Where(o => string.IsNullOrEmpty(refund) || (string)o["baseInfo"]["refundStatus"] == refund)
                .Where(o => byCreate
                    ? InSpan((string)o["baseInfo"]["createTime"], call.Form["createStartTime"], call.Form["createEndTime"])
                    : InSpan((string)o["baseInfo"]["modifyTime"], call.Form["modifyStartTime"], call.Form["modifyEndTime"]))
                .OrderByDescending(o => TimeOf((string)o["baseInfo"]["createTime"]))
                .ToList();
            int page, pageSize;
            if (!int.TryParse(call.Form["page"], out page) || page < 1)
            {
                page = 1;
            }
            if (!int.TryParse(call.Form["pageSize"], out pageSize) || pageSize < 1)
            {
                pageSize = 20;
            }
            return Ok(new JObject
            {
                ["success"] = "true",
                ["totalRecord"] = found.Count.ToString(),
                ["result"] = new JArray(found.Skip((page - 1) * pageSize).Take(pageSize))
            });
        }

        private JObject FindOrder(JObject shop, string orderId, out JArray orders)
        {
            orders = Data.Load<JArray>(P, "orders");
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["baseInfo"]?["id"] == orderId && (string)o["baseInfo"]["sellerID"] == (string)shop["memberId"]);
            if (order == null)
            {
                throw new MarketError("500", "订单不存在: " + orderId);
            }
            return order;
        }

        private string OrderGet(MarketCall call)
        {
            JObject shop = Shop(call);
            JArray orders;
            return Ok(new JObject { ["success"] = "true", ["result"] = FindOrder(shop, call.Form["orderId"], out orders) });
        }

        /// <summary>
        /// The waybills of an order: its logistics items (as the send keeps them) with the sub-orders they carry.
        /// </summary>
        private string LogisticsInfos(MarketCall call)
        {
            JObject shop = Shop(call);
            JArray orders;
            JObject order = FindOrder(shop, call.Form["orderId"], out orders);
            JArray result = new JArray();
            foreach (JObject item in (order["nativeLogistics"]?["logisticsItems"] as JArray ?? new JArray()).OfType<JObject>())
            {
                result.Add(new JObject
                {
                    ["logisticsId"] = item["id"],
                    ["logisticsBillNo"] = item["logisticsBillNo"],
                    ["orderEntryIds"] = item["subItemIds"],
                    ["status"] = item["status"],
                    ["logisticsCompanyId"] = item["logisticsCompanyId"],
                    ["logisticsCompanyName"] = item["logisticsCompanyName"]
                });
            }
            return Ok(new JObject { ["result"] = result });
        }

        /// <summary>
        /// sendGoods [{"sourceId": order id, "sendGoodEntries":[{"sourceEntryId": sub-order id, "amount"}]}], extBody {"logisticsCompanyNo","logisticsBillNo"}:
        /// an order waiting to be sent is marked sent to the buyer (waitbuyerreceive) with the waybill among its logistics items; any other is refused.
        /// </summary>
        private string SendOffline(MarketCall call)
        {
            JObject shop = Shop(call);
            JArray goods = JArray.Parse(call.Form["sendGoods"] ?? "[]");
            JObject ext = string.IsNullOrEmpty(call.Form["extBody"]) ? new JObject() : JObject.Parse(call.Form["extBody"]);
            if (goods.Count == 0 || string.IsNullOrEmpty((string)ext["logisticsBillNo"]))
            {
                throw new MarketError("400", "发货单信息或运单号为空");
            }
            lock (Data.Sync)
            {
                JArray orders = null;
                List<JObject> sent = new List<JObject>();
                foreach (JObject good in goods.OfType<JObject>())
                {
                    JObject order = FindOrder(shop, (string)good["sourceId"], out orders);
                    if ((string)order["baseInfo"]["status"] != "waitsellersend")
                    {
                        return Ok(new JObject { ["success"] = false, ["errorMessage"] = "订单状态不是等待卖家发货: " + (string)good["sourceId"] });
                    }
                    sent.Add(order);
                }
                orders = Data.Load<JArray>(P, "orders");
                string now = TextOf(DateTime.Now);
                string logisticsId = "LP" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                foreach (JObject good in goods.OfType<JObject>())
                {
                    JObject order = orders.OfType<JObject>().First(o => (string)o["baseInfo"]["id"] == (string)good["sourceId"]);
                    order["baseInfo"]["status"] = "waitbuyerreceive";
                    order["baseInfo"]["allDeliveredTime"] = now;
                    order["baseInfo"]["modifyTime"] = now;
                    JObject logistics = order["nativeLogistics"] as JObject ?? new JObject();
                    JArray items = logistics["logisticsItems"] as JArray ?? new JArray();
                    items.Add(new JObject
                    {
                        ["id"] = logisticsId,
                        ["logisticsCompanyNo"] = ext["logisticsCompanyNo"],
                        ["logisticsBillNo"] = ext["logisticsBillNo"],
                        ["subItemIds"] = string.Join(",", (good["sendGoodEntries"] as JArray ?? new JArray()).Select(e => (string)e["sourceEntryId"])),
                        ["status"] = "alreadysend",
                        ["deliveredTime"] = now
                    });
                    logistics["logisticsItems"] = items;
                    order["nativeLogistics"] = logistics;
                }
                Data.Save(P, "orders", orders);
                return Ok(new JObject { ["success"] = true, ["logisticsId"] = logisticsId });
            }
        }
        /// <summary>
        /// The seller's rating of the shop's orders ({"orderId":[{"starLevel","content"}]}): each finished order not yet rated by the seller
        /// gets the rating (orderRateInfo.sellerRateStatus 4, its starLevel and content kept under sellerRate); the others are answered in
        /// failedOrders {"orderId":"reason"}.
        /// </summary>
        private string BatchRate(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject rates = JObject.Parse(call.Form["orders"] ?? "{}");
            JObject failed = new JObject();
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                foreach (JProperty rate in rates.Properties())
                {
                    JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["baseInfo"]?["id"] == rate.Name && (string)o["baseInfo"]["sellerID"] == (string)shop["memberId"]);
                    JObject rateInfo = order == null ? null : order["orderRateInfo"] as JObject ?? new JObject();
                    if (order == null || (string)order["baseInfo"]["status"] != "success")
                    {
                        failed[rate.Name] = "订单不存在或交易未成功";
                    }
                    else if ((string)rateInfo["sellerRateStatus"] == "4")
                    {
                        failed[rate.Name] = "卖家已评价";
                    }
                    else
                    {
                        JObject detail = (rate.Value as JArray ?? new JArray()).OfType<JObject>().FirstOrDefault() ?? new JObject();
                        rateInfo["sellerRateStatus"] = "4";
                        rateInfo["sellerRate"] = new JObject { ["starLevel"] = detail["starLevel"], ["content"] = detail["content"] };
                        order["orderRateInfo"] = rateInfo;
                    }
                }
                Data.Save(P, "orders", orders);
            }
            return Ok(new JObject { ["success"] = "true", ["failedOrders"] = failed.Count == 0 ? "" : failed.ToString(Newtonsoft.Json.Formatting.None) });
        }

            private JObject FindC2MOrder(JArray orders, JObject shop, string orderId)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["baseInfo"]?["id"] == orderId && (string)o["sellerMemberId"] == (string)shop["memberId"]);
            if (order == null)
            {
                throw new MarketError("500", "订单不存在: " + orderId);
            }
            return order;
        }

        /// <summary>
        /// The shop's C2M orders of the asked status whose modify time lies in the span, newest first, one page; totalRecord counts all that match.
        /// </summary>
        private string C2MOrderList(MarketCall call)
        {
            JObject shop = Shop(call);
            string status = call.Form["orderStatus"];
            List<JObject> found = Data.Load<JArray>(P, "c2morders").OfType<JObject>()
                .Where(o => (string)o["sellerMemberId"] == (string)shop["memberId"])
                .Where(o => string.IsNullOrEmpty(status) || (string)o["baseInfo"]["status"] == status)
                .Where(o => InSpan((string)o["baseInfo"]["modifyTime"], call.Form["modifyStartTime"], call.Form["modifyEndTime"]))
                .OrderByDescending(o => TimeOf((string)o["baseInfo"]["modifyTime"]))
                .ToList();
            int page, pageSize;
            if (!int.TryParse(call.Form["page"], out page) || page < 1)
            {
                page = 1;
            }
            if (!int.TryParse(call.Form["pageSize"], out pageSize) || pageSize < 1)
            {
                pageSize = 20;
            }
            JArray result = new JArray();
            foreach (JObject order in found.Skip((page - 1) * pageSize).Take(pageSize))
            {
                JObject item = (JObject)order.DeepClone();
                item.Remove("sellerMemberId");
                result.Add(item);
            }
            return Ok(new JObject { ["totalRecord"] = found.Count, ["result"] = result });
        }

        private string C2MOrderGet(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject item = (JObject)FindC2MOrder(Data.Load<JArray>(P, "c2morders"), shop, call.Form["orderId"]).DeepClone();
            item.Remove("sellerMemberId");
            return Ok(new JObject { ["totalRecord"] = 1, ["result"] = item });
        }

        /// <summary>
        /// sourceId (the order), cpCode and mailNo (the courier and waybill), sendGoodEntries [{"sourceEntryId","amount"}]: the entries' products of a
        /// C2M order waiting to be sent are marked sent with the waybill ("logistics" holds the last send); once all its products are sent (no entry
        /// names all of them), the order is sent to the buyer (waitbuyerreceive). An order not waiting, or an entry already sent, is refused
        /// (success "false" with the reason).
        /// </summary>
        private string C2MDeliveryOffline(MarketCall call)
        {
            JObject shop = Shop(call);
            if (string.IsNullOrEmpty(call.Form["mailNo"]))
            {
                throw new MarketError("400", "运单号为空");
            }
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "c2morders");
                JObject order = FindC2MOrder(orders, shop, call.Form["sourceId"]);
                if ((string)order["baseInfo"]["status"] != "waitsellersend")
                {
                    return Ok(new JObject { ["success"] = "false", ["errorMessage"] = "订单状态不是等待卖家发货: " + call.Form["sourceId"] });
                }
                string now = TextOf(DateTime.Now);
                JArray entries = JArray.Parse(string.IsNullOrEmpty(call.Form["sendGoodEntries"]) ? "[]" : call.Form["sendGoodEntries"]);
                List<string> sending = entries.Select(e => (string)e["sourceEntryId"]).ToList();
                List<JObject> items = (order["productItems"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                JObject sentBefore = items.FirstOrDefault(i => sending.Contains((string)i["subItemID"]) && i["mailNo"] != null);
                if (sentBefore != null)
                {
                    return Ok(new JObject { ["success"] = "false", ["errorMessage"] = "子订单已发货: " + (string)sentBefore["subItemID"] });
                }
                foreach (JObject item in items.Where(i => sending.Count == 0 || sending.Contains((string)i["subItemID"])))
                {
                    item["status"] = "waitbuyerreceive";
                    item["mailNo"] = call.Form["mailNo"];
                }
                if (items.All(i => i["mailNo"] != null))
                {
                    order["baseInfo"]["status"] = "waitbuyerreceive";
                    order["baseInfo"]["allDeliveredTime"] = now;
                }
                order["baseInfo"]["modifyTime"] = now;
                order["logistics"] = new JObject
                {
                    ["cpCode"] = call.Form["cpCode"],
                    ["mailNo"] = call.Form["mailNo"],
                    ["subItemIds"] = string.Join(",", entries.Select(e => (string)e["sourceEntryId"]))
                };
                Data.Save(P, "c2morders", orders);
                return Ok(new JObject { ["success"] = "true" });
            }
        }
    }
}
