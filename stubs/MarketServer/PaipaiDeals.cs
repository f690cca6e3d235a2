// Stand-in for the Paipai open platform: the order tool's deal calls (seller's deal list by state/time with paging, deal detail, consign, seller note, buyer rating) and the seller's shipping addresses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// deals.json [{"SellerUin","DealCode","DealState":"DS_WAIT_BUYER_PAY"|"DS_WAIT_SELLER_DELIVERY"|"DS_WAIT_BUYER_RECEIVE"|"DS_DEAL_END_NORMAL"|…,
    /// "CreateTime","UpdateTime","PayTime","BuyerUin","BuyerName","BuyerRemark","DealNote","DealNoteType","DealRateState","DealPayFeeTotal","Freight" (fen),
    /// "ReceiverName","ReceiverAddress","ReceiverMobile","TransportType",…,"ItemList":[{"DealSubCode","ItemCode","ItemName","ItemLocalCode","StockAttr",
    /// "ItemDealPrice" (fen),"ItemDealCount","ItemDealState","TradePropertymask"}]}] (times yyyy-MM-dd HH:mm:ss; the list answer gives the items as ItemListNew);
    /// addresses.json [{"SellerUin","AddressId","Sname","ProvinceName","CityName","DistrictName","DetailAddress","Postcode","Telephone","Mobile"}].
    /// Consigning sets DS_WAIT_BUYER_RECEIVE with the courier (WuliuCompany) and waybill (WuliuCode).
    /// </summary>
    public partial class Paipai
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private void AddDealHandlers()
        {
            Handlers["Deal.SellerSearchDealList"] = SellerSearchDealList;
            Handlers["Deal.GetDealDetail"] = DealDetail;
            Handlers["Deal.GetSellerConsignDealItemResponse"] = ConsignDeal;
            Handlers["Deal.ModifySellerNote"] = ModifySellerNote;
            Handlers["Evaluation.GetDealDetail"] = EvaluateDeal;
            Handlers["Wuliu.GetWuliuAddressList"] = WuliuAddressList;
        }

        /// <summary>
        /// The seller's deals (of the deal code and state asked), whose CreateTime (TimeType CREATE) or UpdateTime (UPDATE) lies in
        /// [TimeBegin, TimeEnd], newest first, a page of them (PageIndex from 1, PageSize 20 when not given), with the count of all and of pages;
        /// ListItem=1 adds each deal's items.
        /// </summary>
        private string SellerSearchDealList(MarketCall call)
        {
            string uin = SellerUin(call);
            string timeField = call.Form["TimeType"] == "UPDATE" ? "UpdateTime" : "CreateTime";
            DateTime begin = Time(call.Form["TimeBegin"], DateTime.MinValue);
            DateTime end = Time(call.Form["TimeEnd"], DateTime.MaxValue);
            List<JObject> deals = Data.Load<JArray>(P, "deals").OfType<JObject>()
                .Where(d => (string)d["SellerUin"] == uin)
                .Where(d => string.IsNullOrEmpty(call.Form["DealCode"]) || (string)d["DealCode"] == call.Form["DealCode"])
                .Where(d => string.IsNullOrEmpty(call.Form["DealState"]) || (string)d["DealState"] == call.Form["DealState"])
                .Where(d => { DateTime time = Time((string)d[timeField] ?? (string)d["CreateTime"], DateTime.MinValue); return time >= begin && time <= end; })
                .OrderByDescending(d => Time((string)d[timeField], DateTime.MinValue)).ToList();
            int pageIndex = (int)Taobao.ParseLong(call.Form["PageIndex"], 1);
            int pageSize = (int)Taobao.ParseLong(call.Form["PageSize"], 20);
            if (pageIndex < 1 || pageSize < 1)
            {
                throw new MarketError("1002", "PageIndex 和 PageSize 必须大于 0");
            }
            return new JObject
            {
                ["ErrCode"] = "0",
                ["CountTotal"] = deals.Count,
                ["PageTotal"] = (deals.Count + pageSize - 1) / pageSize,
                ["DealList"] = new JArray(deals.Skip((pageIndex - 1) * pageSize).Take(pageSize).Select(d =>
                {
                    JObject deal = (JObject)d.DeepClone();
                    JToken items = deal["ItemList"];
                    deal.Remove("ItemList");
                    if (call.Form["ListItem"] == "1")
                    {
                        deal["ItemListNew"] = WithMask(items);
                    }
                    return deal;
                }))
            }.ToString();
        }

        private string DealDetail(MarketCall call)
        {
            JObject deal = (JObject)Deal(Data.Load<JArray>(P, "deals"), SellerUin(call), call.Form["DealCode"]).DeepClone();
            deal["ItemList"] = WithMask(deal["ItemList"]);
            deal["ErrCode"] = "0";
            return deal.ToString();
        }

        /// <summary>
        /// Ships a deal that waits for it: with a courier name and waybill number, or without logistics (LogisticsName "NO").
        /// </summary>
        private string ConsignDeal(MarketCall call)
        {
            string uin = SellerUin(call);
            string company = call.Form["LogisticsName"];
            if (string.IsNullOrEmpty(company) || (company != "NO" && string.IsNullOrEmpty(call.Form["LogisticsCode"])))
            {
                throw new MarketError("1002", "物流公司和运单号不能为空");
            }
            return Change(uin, call.Form["DealCode"], deal =>
            {
                if ((string)deal["DealState"] != "DS_WAIT_SELLER_DELIVERY")
                {
                    throw new MarketError("1004", "订单当前状态不能发货：" + (string)deal["DealState"]);
                }
                deal["DealState"] = "DS_WAIT_BUYER_RECEIVE";
                deal["WuliuCompany"] = company == "NO" ? string.Empty : company;
                deal["WuliuCode"] = call.Form["LogisticsCode"] ?? string.Empty;
                deal["SellerConsignmentTime"] = Now;
            });
        }

        private string ModifySellerNote(MarketCall call)
        {
            return Change(SellerUin(call), call.Form["DealCode"], deal =>
            {
                deal["DealNote"] = call.Form["DealNote"] ?? string.Empty;
                deal["DealNoteType"] = string.IsNullOrEmpty(call.Form["DealNoteType"]) ? "UN_LABEL" : call.Form["DealNoteType"];
            });
        }

        /// <summary>
        /// The seller rates the buyer of a shipped deal (EvalLevel 1-3, once): its rate state gets the seller's part.
        /// </summary>
        private string EvaluateDeal(MarketCall call)
        {
            long level = Taobao.ParseLong(call.Form["EvalLevel"], 0);
            if (level < 1 || level > 3)
            {
                throw new MarketError("1002", "EvalLevel 必须为 1 到 3");
            }
            return Change(SellerUin(call), call.Form["DealList"], deal =>
            {
                string state = (string)deal["DealRateState"] ?? "DEAL_RATE_BUYER_NO_SELLER_NO";
                if (state.EndsWith("SELLER_DONE"))
                {
                    throw new MarketError("1005", "卖家已评价");
                }
                if ((string)deal["DealState"] != "DS_WAIT_BUYER_RECEIVE" && (string)deal["DealState"] != "DS_DEAL_END_NORMAL")
                {
                    throw new MarketError("1004", "订单当前状态不能评价：" + (string)deal["DealState"]);
                }
                deal["DealRateState"] = state.Replace("SELLER_NO", "SELLER_DONE");
                deal["SellerEval"] = new JObject { ["EvalLevel"] = level, ["EvalContent"] = call.Form["EvalContent"] };
            });
        }

        private string WuliuAddressList(MarketCall call)
        {
            string uin = SellerUin(call);
            return new JObject
            {
                ["ErrCode"] = "0",
                ["AddressList"] = new JArray(Data.Load<JArray>(P, "addresses").OfType<JObject>().Where(a => (string)a["SellerUin"] == uin).Select(a => a.DeepClone()))
            }.ToString();
        }

        /// <summary>
        /// Changes the seller's deal and writes it back (with its UpdateTime); answers success.
        /// </summary>
        private string Change(string uin, string dealCode, Action<JObject> change)
        {
            lock (Data.Sync)
            {
                JArray deals = Data.Load<JArray>(P, "deals");
                JObject deal = Deal(deals, uin, dealCode);
                change(deal);
                deal["UpdateTime"] = Now;
                Data.Save(P, "deals", deals);
            }
            return new JObject { ["ErrCode"] = "0", ["ErrMsg"] = string.Empty }.ToString();
        }

        private static JObject Deal(JArray deals, string uin, string dealCode)
        {
            JObject deal = deals.OfType<JObject>().FirstOrDefault(d => (string)d["DealCode"] == dealCode && (string)d["SellerUin"] == uin);
            if (deal == null)
            {
                throw new MarketError("1003", "订单不存在：" + dealCode);
            }
            return deal;
        }

        /// <summary>
        /// The items as the platform gives them: every item carries its trade property mask (empty when it has none).
        /// </summary>
        private static JArray WithMask(JToken items)
        {
            JArray result = new JArray((items as JArray ?? new JArray()).Select(i => i.DeepClone()));
            foreach (JObject item in result.OfType<JObject>().Where(i => i["TradePropertymask"] == null))
            {
                item["TradePropertymask"] = string.Empty;
            }
            return result;
        }

        private static DateTime Time(string text, DateTime fallback)
        {
            DateTime time;
            return DateTime.TryParseExact(text, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : fallback;
        }

        private static string Now
        {
            get { return DateTime.Now.ToString(TimeFormat); }
        }
    }
}
