// Stand-in for the Taobao open platform: the order tool's trade calls (sold trades by status/time with paging, trade detail, seller memo, logistics companies, shipping).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// trades.json [{"tid","seller_nick","status","type","created","modified","pay_time","buyer_nick","buyer_message","seller_memo","seller_flag",
    /// "receiver_name","receiver_state","receiver_city","receiver_district","receiver_address","receiver_mobile","payment","post_fee",
    /// "orders":[{"oid","title","num","price","outer_iid","sku_properties_name","status"}]}] (times yyyy-MM-dd HH:mm:ss);
    /// companies.json [{"id","code","name","reg_mail_no"}] (the logistics companies, shared by every seller);
    /// addresses.json [{"nick","contact_id","contact_name","province","city","country" (the district),"addr","zip_code","phone","mobile_phone","seller_company","memo"}]
    /// (the sellers' address book); an item's SKUs are its "skus" in items.json [{"sku_id","properties","properties_name","quantity","price","outer_id"}].
    /// A seller's rate is kept with the trade (seller_rate true, rates [{"result","content","created"}]).
    /// A ship call marks the trade and its orders WAIT_BUYER_CONFIRM_GOODS and keeps the waybill with the trade (shipping).
    /// receivers.json [{"oaid","name","phone","mobile","town","address_detail"}] (the receivers that top.oaid.decrypt answers by OAID).
    /// </summary>
    public partial class Taobao
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private void AddTradeHandlers()
        {
            Handlers["taobao.trades.sold.get"] = call => TradesSold(call, "created");
            Handlers["taobao.trades.sold.increment.get"] = call => TradesSold(call, "modified");
            Handlers["taobao.trade.fullinfo.get"] = TradeGet;
            Handlers["taobao.trade.get"] = TradeGet;
            Handlers["taobao.trade.memo.add"] = call => TradeMemo(call, true);
            Handlers["taobao.trade.memo.update"] = call => TradeMemo(call, false);
            Handlers["taobao.logistics.companies.get"] = LogisticsCompaniesGet;
            Handlers["taobao.logistics.partners.get"] = LogisticsPartnersGet;
            Handlers["taobao.logistics.offline.send"] = call => LogisticsSend(call, true);
            Handlers["taobao.logistics.online.send"] = call => LogisticsSend(call, true);
            Handlers["taobao.logistics.dummy.send"] = call => LogisticsSend(call, false);
            Handlers["taobao.ixvonex.ascp.logistics.offline.send"] = PackagesSend;
            Handlers["taobao.logistics.orders.detail.get"] = LogisticsOrdersDetailGet;
            Handlers["taobao.logistics.address.search"] = LogisticsAddressSearch;
            Handlers["taobao.item.skus.get"] = ItemSkusGet;
            Handlers["taobao.traderate.add"] = TradeRateAdd;
            Handlers["taobao.traderate.list.add"] = TradeRateAdd;
            Handlers["taobao.top.oaid.decrypt"] = TopOaidDecrypt;
        }

        /// <summary>
        /// The receivers of the OAIDs of the query list ([{"Oaid","Tid","Scene"}]), one for each OAID.
        /// </summary>
        private string TopOaidDecrypt(MarketCall call)
        {
            Seller(call);
            HashSet<string> oaids = new HashSet<string>(JArray.Parse(call.Form["query_list"]).Select(q => (string)q["Oaid"]));
            JArray receivers = new JArray(Data.Load<JArray>(P, "receivers").OfType<JObject>().Where(r => oaids.Contains((string)r["oaid"])));
            return Answer(call, new JObject { ["receiver_list"] = receivers });
        }

        /// <summary>
        /// The seller's trades whose time (created, or modified for the increment call) lies in [start, end], of the asked
        /// statuses and types (comma or semicolon lists), newest first, a page of them (page_size up to 100, 40 when not given);
        /// with use_has_next the answer says whether more follow instead of the total.
        /// </summary>
        private string TradesSold(MarketCall call, string timeField)
        {
            JObject shop = Seller(call);
            DateTime start = ParseTime(call.Form["start_" + timeField], DateTime.MinValue);
            DateTime end = ParseTime(call.Form["end_" + timeField], DateTime.MaxValue);
            if (start > end)
            {
                throw new MarketError("41|isv.invalid-parameter:start_" + timeField, "start_" + timeField + " is after end_" + timeField);
            }
            HashSet<string> statuses = List(call.Form["status"]);
            HashSet<string> types = List(call.Form["type"]);
            List<JObject> trades = Data.Load<JArray>(P, "trades").OfType<JObject>()
                .Where(t => (string)t["seller_nick"] == (string)shop["nick"])
                .Where(t => { DateTime time = ParseTime((string)t[timeField], DateTime.MinValue); return time >= start && time <= end; })
                .Where(t => statuses.Count == 0 || statuses.Contains((string)t["status"] ?? string.Empty))
                .Where(t => types.Count == 0 || t["type"] == null || types.Contains((string)t["type"]))
                .OrderByDescending(t => ParseTime((string)t[timeField], DateTime.MinValue)).ToList();
            long pageNo = ParseLong(call.Form["page_no"], 1);
            long pageSize = ParseLong(call.Form["page_size"], 40);
            if (pageNo < 1 || pageSize < 1 || pageSize > 100)
            {
                throw new MarketError("41|isv.invalid-parameter", "page_no must be 1 or more and page_size 1 to 100");
            }
            JArray page = new JArray(trades.Skip((int)((pageNo - 1) * pageSize)).Take((int)pageSize).Select(t => Fields(t, call.Form["fields"])));
            JObject body = new JObject { ["trades"] = page };
            if (call.Form["use_has_next"] == "true")
            {
                body["has_next"] = pageNo * pageSize < trades.Count;
            }
            else
            {
                body["total_results"] = trades.Count;
            }
            return Answer(call, body);
        }

        private string TradeGet(MarketCall call)
        {
            JObject shop = Seller(call);
            return Answer(call, new JObject { ["trade"] = Fields(Trade(Data.Load<JArray>(P, "trades"), shop, call.Form["tid"]), call.Form["fields"]) });
        }

        /// <summary>
        /// Sets the seller's memo and flag (0-5) of the trade; add refuses a trade that has a memo, update with reset=true clears it.
        /// </summary>
        private string TradeMemo(MarketCall call, bool add)
        {
            JObject shop = Seller(call);
            long flag = ParseLong(call.Form["flag"], -1);
            if (call.Form["flag"] != null && (flag < 0 || flag > 5))
            {
                throw new MarketError("41|isv.invalid-parameter:flag", "flag must be 0 to 5");
            }
            lock (Data.Sync)
            {
                JArray trades = Data.Load<JArray>(P, "trades");
                JObject trade = Trade(trades, shop, call.Form["tid"]);
                if (add && !string.IsNullOrEmpty((string)trade["seller_memo"]))
                {
                    throw new MarketError("15|isv.trade-memo-exist", "该交易已有备注，请使用修改备注");
                }
                if (!add && call.Form["reset"] == "true")
                {
                    trade["seller_memo"] = string.Empty;
                }
                else if (call.Form["memo"] != null)
                {
                    trade["seller_memo"] = call.Form["memo"];
                }
                if (flag >= 0)
                {
                    trade["seller_flag"] = flag;
                }
                trade["modified"] = Now;
                Data.Save(P, "trades", trades);
                return Answer(call, new JObject { ["trade"] = new JObject { ["tid"] = trade["tid"], [add ? "created" : "modified"] = trade["modified"] } });
            }
        }

        private string LogisticsCompaniesGet(MarketCall call)
        {
            JArray companies = new JArray(Data.Load<JArray>(P, "companies").OfType<JObject>().Select(c => Fields(c, call.Form["fields"])));
            return Answer(call, new JObject { ["logistics_companies"] = companies });
        }

        /// <summary>
        /// The couriers that serve a route (asked without a session): each company of companies.json, with the areas it does not
        /// cover as its optional "uncover_remark" (none: it covers all).
        /// </summary>
        private string LogisticsPartnersGet(MarketCall call)
        {
            JArray partners = new JArray(Data.Load<JArray>(P, "companies").OfType<JObject>().Select(c => new JObject
            {
                ["partner"] = new JObject { ["company_code"] = c["code"], ["company_name"] = c["name"] },
                ["uncover_remark"] = (string)c["uncover_remark"] ?? string.Empty
            }));
            return Answer(call, new JObject { ["logistics_partners"] = partners });
        }

        /// <summary>
        /// Ships a trade that waits for it (WAIT_SELLER_SEND_GOODS): with a waybill (out_sid) of a known company (company_code),
        /// or without logistics (dummy); the trade and its orders then wait for the buyer.
        /// </summary>
        private string LogisticsSend(MarketCall call, bool withWaybill)
        {
            JObject shop = Seller(call);
            JObject company = null;
            if (withWaybill)
            {
                if (string.IsNullOrEmpty(call.Form["out_sid"]))
                {
                    throw new MarketError("40|missing-parameter:out_sid", "Missing required arguments:out_sid");
                }
                company = Data.Load<JArray>(P, "companies").OfType<JObject>().FirstOrDefault(c => string.Equals((string)c["code"], call.Form["company_code"], StringComparison.OrdinalIgnoreCase));
                if (company == null)
                {
                    throw new MarketError("15|isv.logistics-company-not-exist", "物流公司不存在：" + call.Form["company_code"]);
                }
            }
            lock (Data.Sync)
            {
                JArray trades = Data.Load<JArray>(P, "trades");
                JObject trade = Trade(trades, shop, call.Form["tid"]);
                if ((string)trade["status"] != "WAIT_SELLER_SEND_GOODS")
                {
                    throw new MarketError("15|isv.logistics-offline-service-error:B04", "该订单不能发货，当前状态：" + (string)trade["status"]);
                }
                trade["status"] = "WAIT_BUYER_CONFIRM_GOODS";
                foreach (JObject order in (trade["orders"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    order["status"] = "WAIT_BUYER_CONFIRM_GOODS";
                }
                trade["consign_time"] = Now;
                trade["modified"] = Now;
                trade["shipping"] = new JObject
                {
                    ["method"] = MethodOf(call.Form["method"]),
                    ["out_sid"] = call.Form["out_sid"],
                    ["company_code"] = company == null ? null : company["code"],
                    ["company_name"] = company == null ? null : company["name"]
                };
                Data.Save(P, "trades", trades);
            }
            return Answer(call, new JObject { ["shipping"] = new JObject { ["is_success"] = true } });
        }

        /// <summary>
        /// Ships with the packages the tool sends (consign_pkgs: [{"CompanyCode","OutSid"}], the first one is the trade's waybill),
        /// as the offline send does with out_sid and company_code.
        /// </summary>
        private string PackagesSend(MarketCall call)
        {
            JObject package = (JArray.Parse(call.Form["consign_pkgs"] ?? "[]").FirstOrDefault() as JObject) ?? new JObject();
            call.Form["out_sid"] = (string)package["OutSid"];
            call.Form["company_code"] = (string)package["CompanyCode"];
            return LogisticsSend(call, true);
        }

        /// <summary>
        /// The waybill a shipped trade keeps: {"shippings":[{"tid","company_name","out_sid","delivery_start"}]}, none before shipping.
        /// </summary>
        private string LogisticsOrdersDetailGet(MarketCall call)
        {
            JObject trade = Trade(Data.Load<JArray>(P, "trades"), Seller(call), call.Form["tid"]);
            JObject shipping = trade["shipping"] as JObject;
            JArray shippings = new JArray();
            if (shipping != null)
            {
                shippings.Add(Fields(new JObject { ["tid"] = trade["tid"], ["company_name"] = shipping["company_name"], ["out_sid"] = shipping["out_sid"], ["delivery_start"] = trade["consign_time"] }, call.Form["fields"]));
            }
            return Answer(call, new JObject { ["shippings"] = shippings });
        }

        private string LogisticsAddressSearch(MarketCall call)
        {
            JObject shop = Seller(call);
            return Answer(call, new JObject { ["addresses"] = new JArray(Data.Load<JArray>(P, "addresses").OfType<JObject>().Where(a => (string)a["nick"] == (string)shop["nick"]).Select(a => a.DeepClone())) });
        }

        /// <summary>
        /// The SKUs of the seller's items asked (num_iids, comma list), each with its item's num_iid.
        /// </summary>
        private string ItemSkusGet(MarketCall call)
        {
            JObject shop = Seller(call);
            HashSet<string> numIids = List(call.Form["num_iids"]);
            JArray skus = new JArray();
            foreach (JObject item in Data.Load<JArray>(P, "items").OfType<JObject>().Where(i => (string)i["nick"] == (string)shop["nick"] && numIids.Contains((string)i["num_iid"])))
            {
                foreach (JObject sku in (item["skus"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    JObject one = Fields(sku, call.Form["fields"]);
                    one["num_iid"] = item["num_iid"];
                    skus.Add(one);
                }
            }
            return Answer(call, new JObject { ["skus"] = skus });
        }

        /// <summary>
        /// The seller rates the buyer of a trade (result good, neutral or bad): once, and only after shipping.
        /// </summary>
        private string TradeRateAdd(MarketCall call)
        {
            JObject shop = Seller(call);
            if (call.Form["role"] != "seller" || !new[] { "good", "neutral", "bad" }.Contains(call.Form["result"]))
            {
                throw new MarketError("41|isv.invalid-parameter", "role must be seller and result good, neutral or bad");
            }
            lock (Data.Sync)
            {
                JArray trades = Data.Load<JArray>(P, "trades");
                JObject trade = Trade(trades, shop, call.Form["tid"]);
                if ((bool?)trade["seller_rate"] == true)
                {
                    throw new MarketError("15|isv.trade-rate-exist", "卖家已评价");
                }
                if (!new[] { "WAIT_BUYER_CONFIRM_GOODS", "TRADE_BUYER_SIGNED", "TRADE_FINISHED" }.Contains((string)trade["status"]))
                {
                    throw new MarketError("15|isv.trade-rate-state-error", "交易当前状态不能评价：" + (string)trade["status"]);
                }
                trade["seller_rate"] = true;
                JArray rates = trade["rates"] as JArray ?? new JArray();
                rates.Add(new JObject { ["result"] = call.Form["result"], ["content"] = call.Form["content"], ["created"] = Now });
                trade["rates"] = rates;
                trade["modified"] = Now;
                Data.Save(P, "trades", trades);
                return Answer(call, new JObject { ["trade_rate"] = new JObject { ["tid"] = trade["tid"], ["created"] = Now } });
            }
        }

        /// <summary>
        /// The seller's trade with this tid; refused when the stand-in holds none.
        /// </summary>
        private static JObject Trade(JArray trades, JObject shop, string tid)
        {
            JObject trade = trades.OfType<JObject>().FirstOrDefault(t => (string)t["tid"] == tid && (string)t["seller_nick"] == (string)shop["nick"]);
            if (trade == null)
            {
                throw new MarketError("15|isv.trade-not-exist", "交易不存在：" + tid);
            }
            return trade;
        }

        private static HashSet<string> List(string text)
        {
            return new HashSet<string>((text ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
        }

        private static DateTime ParseTime(string text, DateTime fallback)
        {
            DateTime time;
            return DateTime.TryParseExact(text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : fallback;
        }
    }
}
