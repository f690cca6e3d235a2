// Stand-in for the Taobao open platform: the distribution (fenxiao) calls of the Tmall purchase order tool (the supplier's purchase orders with
// paging, its dealer requisition orders, the distribution products' pictures, the offline send, the memo and the rating of a purchase order).
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// purchaseorders.json [{"fenxiao_id","id","tc_order_id","supplier_username" (the seller's nick),"distributor_username","status","trade_type","pay_type","shipping",
    /// "created","modified","pay_time","buyer_nick","total_fee","post_fee","distributor_payment","buyer_payment","supplier_memo","supplier_flag","seller_rate","rates",
    /// "receiver":{"name","mobile_phone","phone","state","city","district","address","zip"},"order_messages":[{"message_title","message_content","message_time"}],
    /// "sub_purchase_orders":[{"id","fenxiao_id","tc_order_id","item_id","sku_id","title","num","price","total_fee","buyer_payment","item_outer_id","sku_outer_id","sku_properties","status"}]}];
    /// dealerorders.json [{"dealer_order_id","supplier_nick","applier_nick","order_status" (1-9),"modified_time","pay_time","total_price","logistics_fee",
    /// "receiver":{…},"dealer_order_details":[{"dealer_detail_id","dealer_order_id","product_id","product_title","sku_id","sku_number","quantity","final_price","price_count"}]}];
    /// fenxiaoproducts.json [{"pid","supplier_username","pictures"}]. Times yyyy-MM-dd HH:mm:ss.
    /// </summary>
    public partial class Taobao
    {
        private void AddCaiGouDanHandlers()
        {
            Handlers["taobao.fenxiao.orders.get"] = FenxiaoOrdersGet;
            Handlers["taobao.fenxiao.dealer.requisitionorder.get"] = DealerRequisitionorderGet;
            Handlers["taobao.fenxiao.dealer.requisitionorder.query"] = DealerRequisitionorderQuery;
            Handlers["taobao.fenxiao.products.get"] = FenxiaoProductsGet;
            Func<MarketCall, string> tradeSend = Handlers["taobao.logistics.offline.send"];
            Handlers["taobao.logistics.offline.send"] = call => PurchaseOrderSend(call) ?? tradeSend(call);
            Func<MarketCall, string> tradeMemo = Handlers["taobao.trade.memo.update"];
            Handlers["taobao.trade.memo.update"] = call => PurchaseOrderMemo(call) ?? tradeMemo(call);
            Func<MarketCall, string> tradeRate = Handlers["taobao.traderate.add"];
            Handlers["taobao.traderate.add"] = call => PurchaseOrderRate(call) ?? tradeRate(call);
        }

        /// <summary>
        /// The supplier's purchase order whose fenxiao_id is the tid, changed by the given change and saved (null when the tid is no
        /// purchase order of the shop: a trade's call then).
        /// </summary>
        private string ChangePurchaseOrder(MarketCall call, Func<JObject, JObject> change)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "purchaseorders");
                JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["supplier_username"] == (string)shop["nick"] && (string)o["fenxiao_id"] == call.Form["tid"]);
                if (order == null)
                {
                    return null;
                }
                JObject answer = change(order);
                order["modified"] = Now;
                Data.Save(P, "purchaseorders", orders);
                return Answer(call, answer);
            }
        }

        /// <summary>
        /// The supplier's memo (supplier_memo) and flag (supplier_flag, 0 to 5) of a purchase order.
        /// </summary>
        private string PurchaseOrderMemo(MarketCall call)
        {
            long flag = ParseLong(call.Form["flag"], -1);
            if (call.Form["flag"] != null && (flag < 0 || flag > 5))
            {
                throw new MarketError("41|isv.invalid-parameter:flag", "flag must be 0 to 5");
            }
            return ChangePurchaseOrder(call, order =>
            {
                order["supplier_memo"] = call.Form["memo"] ?? (string)order["supplier_memo"];
                if (flag >= 0)
                {
                    order["supplier_flag"] = flag;
                }
                return new JObject { ["trade"] = new JObject { ["tid"] = order["fenxiao_id"], ["modified"] = Now } };
            });
        }

        /// <summary>
        /// The supplier's rating (role seller; result good, neutral or bad) of a finished purchase order, once.
        /// </summary>
        private string PurchaseOrderRate(MarketCall call)
        {
            if (call.Form["role"] != "seller" || !new[] { "good", "neutral", "bad" }.Contains(call.Form["result"]))
            {
                throw new MarketError("41|isv.invalid-parameter", "role must be seller and result good, neutral or bad");
            }
            return ChangePurchaseOrder(call, order =>
            {
                if ((bool?)order["seller_rate"] == true)
                {
                    throw new MarketError("15|isv.trade-rate-exist", "卖家已评价");
                }
                if ((string)order["status"] != "TRADE_FINISHED")
                {
                    throw new MarketError("15|isv.trade-rate-state-error", "采购单当前状态不能评价：" + (string)order["status"]);
                }
                order["seller_rate"] = true;
                order["rates"] = new JArray { new JObject { ["result"] = call.Form["result"], ["content"] = call.Form["content"], ["created"] = Now } };
                return new JObject { ["trade_rate"] = new JObject { ["tid"] = order["fenxiao_id"], ["created"] = Now } };
            });
        }

        /// <summary>
        /// The offline send of the supplier's purchase order whose fenxiao_id is the tid (null when the tid is no purchase order of the
        /// shop: a trade's send then): it needs out_sid and a known company_code and a purchase order waiting to be sent, which it marks
        /// sent (WAIT_BUYER_CONFIRM_GOODS, its sub orders too) with the company and waybill number.
        /// </summary>
        private string PurchaseOrderSend(MarketCall call)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "purchaseorders");
                JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["supplier_username"] == (string)shop["nick"] && (string)o["fenxiao_id"] == call.Form["tid"]);
                if (order == null)
                {
                    return null;
                }
                if (string.IsNullOrEmpty(call.Form["out_sid"]))
                {
                    throw new MarketError("40|missing-parameter:out_sid", "Missing required arguments:out_sid");
                }
                JObject company = Data.Load<JArray>(P, "companies").OfType<JObject>().FirstOrDefault(c => string.Equals((string)c["code"], call.Form["company_code"], StringComparison.OrdinalIgnoreCase));
                if (company == null)
                {
                    throw new MarketError("15|isv.logistics-company-not-exist", "物流公司不存在：" + call.Form["company_code"]);
                }
                if ((string)order["status"] != "WAIT_SELLER_SEND_GOODS")
                {
                    throw new MarketError("15|isv.logistics-offline-service-error:B04", "该采购单不能发货，当前状态：" + (string)order["status"]);
                }
                order["status"] = "WAIT_BUYER_CONFIRM_GOODS";
                foreach (JObject sub in (order["sub_purchase_orders"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    sub["status"] = "WAIT_BUYER_CONFIRM_GOODS";
                }
                order["consign_time"] = Now;
                order["modified"] = Now;
                order["logistics_company_name"] = company["name"];
                order["logistics_id"] = call.Form["out_sid"];
                Data.Save(P, "purchaseorders", orders);
            }
            return Answer(call, new JObject { ["shipping"] = new JObject { ["is_success"] = true } });
        }

        /// <summary>
        /// The supplier's purchase orders: one by purchase_order_id (fenxiao_id) or tc_order_id, else those whose time (created, or modified
        /// for time_type update_time_type) lies in [start_created, end_created] with one of the asked statuses, newest first, a page of them
        /// (page_size up to 50).
        /// </summary>
        private string FenxiaoOrdersGet(MarketCall call)
        {
            JObject shop = Seller(call);
            string timeField = call.Form["time_type"] == "update_time_type" ? "modified" : "created";
            DateTime start = ParseTime(call.Form["start_created"], DateTime.MinValue);
            DateTime end = ParseTime(call.Form["end_created"], DateTime.MaxValue);
            if (start > end)
            {
                throw new MarketError("41|isv.invalid-parameter:start_created", "start_created is after end_created");
            }
            HashSet<string> statuses = List(call.Form["status"]);
            string fenxiaoId = call.Form["purchase_order_id"];
            string tcOrderId = call.Form["tc_order_id"];
            List<JObject> orders = Data.Load<JArray>(P, "purchaseorders").OfType<JObject>()
                .Where(o => (string)o["supplier_username"] == (string)shop["nick"])
                .Where(o => fenxiaoId == null || (string)o["fenxiao_id"] == fenxiaoId)
                .Where(o => tcOrderId == null || (string)o["tc_order_id"] == tcOrderId)
                .Where(o => fenxiaoId != null || tcOrderId != null || InSpan((string)o[timeField], start, end))
                .Where(o => statuses.Count == 0 || statuses.Contains((string)o["status"] ?? string.Empty))
                .OrderByDescending(o => ParseTime((string)o[timeField], DateTime.MinValue)).ToList();
            JArray page = Page(call, orders, 50);
            return Answer(call, new JObject { ["purchase_orders"] = page, ["total_results"] = orders.Count });
        }

        /// <summary>
        /// The supplier's dealer requisition orders (identity 1: as supplier) modified in [start_date, end_date], of the asked order_status.
        /// </summary>
        private string DealerRequisitionorderGet(MarketCall call)
        {
            JObject shop = Seller(call);
            DateTime start = ParseTime(call.Form["start_date"], DateTime.MinValue);
            DateTime end = ParseTime(call.Form["end_date"], DateTime.MaxValue);
            string status = call.Form["order_status"];
            List<JObject> orders = Data.Load<JArray>(P, "dealerorders").OfType<JObject>()
                .Where(o => (string)o["supplier_nick"] == (string)shop["nick"])
                .Where(o => InSpan((string)o["modified_time"], start, end))
                .Where(o => status == null || (string)o["order_status"] == status)
                .OrderByDescending(o => ParseTime((string)o["modified_time"], DateTime.MinValue)).ToList();
            return Answer(call, new JObject { ["dealer_orders"] = Page(call, orders, 50), ["total_results"] = orders.Count });
        }

        /// <summary>
        /// The supplier's dealer requisition orders of the given ids (dealer_order_ids, comma list).
        /// </summary>
        private string DealerRequisitionorderQuery(MarketCall call)
        {
            JObject shop = Seller(call);
            HashSet<string> ids = List(call.Form["dealer_order_ids"]);
            JArray orders = new JArray(Data.Load<JArray>(P, "dealerorders").OfType<JObject>()
                .Where(o => (string)o["supplier_nick"] == (string)shop["nick"] && ids.Contains((string)o["dealer_order_id"]))
                .Select(o => o.DeepClone()));
            return Answer(call, new JObject { ["dealer_orders"] = orders });
        }

        /// <summary>
        /// The supplier's distribution products of the given pids (comma list), with the asked fields.
        /// </summary>
        private string FenxiaoProductsGet(MarketCall call)
        {
            JObject shop = Seller(call);
            HashSet<string> pids = List(call.Form["pids"]);
            JArray products = new JArray(Data.Load<JArray>(P, "fenxiaoproducts").OfType<JObject>()
                .Where(p => (string)p["supplier_username"] == (string)shop["nick"] && (pids.Count == 0 || pids.Contains((string)p["pid"])))
                .Select(p => Fields(p, call.Form["fields"])));
            return Answer(call, new JObject { ["products"] = products, ["total_results"] = products.Count });
        }

        private static bool InSpan(string text, DateTime start, DateTime end)
        {
            DateTime time = ParseTime(text, DateTime.MinValue);
            return time >= start && time <= end;
        }

        private static JArray Page(MarketCall call, List<JObject> list, long maxSize)
        {
            long pageNo = ParseLong(call.Form["page_no"], 1);
            long pageSize = ParseLong(call.Form["page_size"], maxSize);
            if (pageNo < 1 || pageSize < 1 || pageSize > maxSize)
            {
                throw new MarketError("41|isv.invalid-parameter", "page_no must be 1 or more and page_size 1 to " + maxSize);
            }
            return new JArray(list.Skip((int)((pageNo - 1) * pageSize)).Take((int)pageSize).Select(o => o.DeepClone()));
        }
    }
}
