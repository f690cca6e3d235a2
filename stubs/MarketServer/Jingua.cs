// Stand-in for the Jingua mall (金瓜商城) open API: the order list by number, state and order time with paging.
using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The ZALLEFEN client GETs the API path (the method) with appKey, accessToken, timestamp, sign and the request's fields in the query;
    /// the answer is {"ErrorMsg":"","ResultMsg":...}, {"ErrorMsg":&lt;text&gt;} when refused ("无效的accessToken" for an unknown token, the text the
    /// program looks for).
    /// Data (jg/): shops.json [{"shop_id","name","access_token"}]; orders.json [{"shop_id","sn","state","createTime" ("yyyy-MM-dd HH:mm:ss"), then
    /// the order's other fields as the platform gives them: "payTime","amount","consignee","mobile","address","remark"}].
    /// </summary>
    public class Jingua : Platform
    {
        private const string P = "jg";

        public Jingua(DataStore data) : base(data)
        {
            Handlers["order/list"] = OrderList;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["ErrorMsg"] = message }.ToString();
        }

        private JObject Shop(MarketCall call)
        {
            string token = call.Form["accessToken"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("401", "无效的accessToken");
            }
            return shop;
        }

        private static DateTime? TimeOf(string text)
        {
            DateTime time;
            return DateTime.TryParseExact(text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }

        /// <summary>
        /// The shop's orders with the number sn, else in the state (any when not given) ordered between startTime and endTime; page (from 1) of size.
        /// </summary>
        private string OrderList(MarketCall call)
        {
            JObject shop = Shop(call);
            string sn = call.Form["sn"];
            string state = call.Form["state"];
            DateTime? start = TimeOf(call.Form["startTime"]);
            DateTime? end = TimeOf(call.Form["endTime"]);
            var orders = Data.Load<JArray>(P, "orders").OfType<JObject>().Where(o => (string)o["shop_id"] == (string)shop["shop_id"]).Where(o =>
            {
                if (!string.IsNullOrEmpty(sn))
                {
                    return (string)o["sn"] == sn;
                }
                DateTime? created = TimeOf((string)o["createTime"]);
                return (string.IsNullOrEmpty(state) || (string)o["state"] == state)
                    && (start == null || (created != null && created >= start)) && (end == null || (created != null && created <= end));
            }).ToList();
            int page;
            page = int.TryParse(call.Form["page"], out page) && page > 0 ? page : 1;
            int size;
            size = int.TryParse(call.Form["size"], out size) && size > 0 ? size : 20;
            JArray items = new JArray(orders.Skip((page - 1) * size).Take(size).Select(o =>
            {
                JObject order = (JObject)o.DeepClone();
                order.Remove("shop_id");
                return order;
            }));
            return new JObject
            {
                ["ErrorMsg"] = "",
                ["ResultMsg"] = new JObject
                {
                    ["ItemsList"] = items,
                    ["TotalNum"] = orders.Count.ToString(),
                    ["TotalPageCount"] = ((orders.Count + size - 1) / size).ToString(),
                    ["CurrentPage"] = page.ToString()
                }
            }.ToString();
        }
    }
}
