// Stand-in for the Juanpi (卷皮) ERP interface: the app's token (erpapi/authorize), orders by status and create/modify time with paging, and one order's detail.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// CaldeRel's client posts a form with method, app_key (the shop's app key), session (its token), timestamp, sign and the method's fields;
    /// the answer is {"code":"200","msg":"success","data":...}, {"code":&lt;code&gt;,"msg":...} when refused.
    /// Data (juanpi/): shops.json [{"appkey","session","name"}], orders.json [{"appkey", then the order as order_info answers it: "orderno",
    /// "status" (2 待发货, 3 已发货, 5 交易完成, 6 交易关闭, 9 待发货(拼团成功)),"createtime","modifytime" ("yyyy-MM-dd HH:mm:ss"),"paytime","payamount",
    /// "buyername","buyerphone","buyerarea","buyeraddress","remark","sellremark","goodslist":[{"goodsid","skuid","goodsno","goodsname","goodsnum","goodsprice"}]}];
    /// tokens.json [{"secret","scope","token","expire"}], the tokens that erpapi/authorize gave out (its form: secret, scope, type; no method).
    /// </summary>
    public class Juanpi : Platform
    {
        private const string P = "juanpi";

        public Juanpi(DataStore data) : base(data)
        {
            Handlers["order_list"] = OrderList;
            Handlers["order_info"] = OrderInfo;
            Handlers["erpapi/authorize"] = Authorize;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"] ?? call.Path;
        }

        /// <summary>
        /// A new token for the app's secret and the asked scope, valid for 7 days, kept in tokens.json:
        /// {"status":1,"data":{"token","expire" (Unix seconds)}}; refused without a secret.
        /// </summary>
        private string Authorize(MarketCall call)
        {
            if (string.IsNullOrEmpty(call.Form["secret"]))
            {
                throw new MarketError("10001", "secret不能为空");
            }
            long expire = (long)(DateTime.UtcNow.AddDays(7) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            JObject token = new JObject { ["secret"] = call.Form["secret"], ["scope"] = call.Form["scope"], ["token"] = Guid.NewGuid().ToString("N"), ["expire"] = expire };
            JArray tokens = Data.Load<JArray>(P, "tokens");
            tokens.Add(token);
            Data.Save(P, "tokens", tokens);
            return new JObject { ["status"] = 1, ["data"] = new JObject { ["token"] = token["token"], ["expire"] = expire } }.ToString();
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["code"] = code, ["msg"] = message }.ToString();
        }

        private static string Ok(JToken data)
        {
            return new JObject { ["code"] = "200", ["msg"] = "success", ["data"] = data }.ToString();
        }

        /// <summary>
        /// The shop of the call's app key and token; refused as an invalid token when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>()
                .FirstOrDefault(s => (string)s["appkey"] == call.Form["app_key"] && !string.IsNullOrEmpty(call.Form["session"]) && (string)s["session"] == call.Form["session"]);
            if (shop == null)
            {
                throw new MarketError("10003", "token无效或已过期");
            }
            return shop;
        }

        /// <summary>
        /// Unix seconds of an order's "yyyy-MM-dd HH:mm:ss" time, read as this machine's local time (as the client sends its bounds).
        /// </summary>
        private static long Seconds(JToken time)
        {
            DateTime t;
            if (time == null || !DateTime.TryParse((string)time, out t))
            {
                return 0;
            }
            return (long)(t.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        private static bool InSpan(JObject order, string field, string span)
        {
            if (string.IsNullOrEmpty(span))
            {
                return true;
            }
            string[] ends = span.Split('|');
            long from, to;
            if (ends.Length != 2 || !long.TryParse(ends[0], out from) || !long.TryParse(ends[1], out to))
            {
                throw new MarketError("10002", "时间参数格式不正确: " + span);
            }
            long t = Seconds(order[field]);
            return t >= from && t <= to;
        }

        private static JObject Detail(JObject order, bool withGoods)
        {
            JObject detail = (JObject)order.DeepClone();
            detail.Remove("appkey");
            if (!withGoods)
            {
                detail.Remove("goodslist");
            }
            return detail;
        }

        /// <summary>
        /// The shop's orders of the asked statuses (jOrderStatus, comma separated) whose create_time / modified_time lies in the span, newest first;
        /// jPage counts from 1 (0 is the first page too), count is the number of all matching orders.
        /// </summary>
        private string OrderList(MarketCall call)
        {
            JObject shop = Shop(call);
            HashSet<string> statuses = new HashSet<string>((call.Form["jOrderStatus"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            int page, size;
            int.TryParse(call.Form["jPage"], out page);
            if (!int.TryParse(call.Form["jPagesize"], out size) || size <= 0)
            {
                size = 20;
            }
            page = Math.Max(1, page);
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["appkey"] == (string)shop["appkey"])
                .Where(o => statuses.Count == 0 || statuses.Contains((string)o["status"]))
                .Where(o => InSpan(o, "createtime", call.Form["create_time"]) && InSpan(o, "modifytime", call.Form["modified_time"]))
                .OrderByDescending(o => Seconds(o["createtime"]))
                .ToList();
            bool withGoods = call.Form["show_detail"] == "1";
            return Ok(new JObject
            {
                ["count"] = orders.Count,
                ["page"] = page,
                ["lists"] = new JArray(orders.Skip((page - 1) * size).Take(size).Select(o => Detail(o, withGoods)))
            });
        }

        private string OrderInfo(MarketCall call)
        {
            JObject shop = Shop(call);
            string no = call.Form["jOrderNo"];
            JObject order = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .FirstOrDefault(o => (string)o["appkey"] == (string)shop["appkey"] && (string)o["orderno"] == no);
            if (order == null)
            {
                throw new MarketError("20001", "订单不存在: " + no);
            }
            return Ok(Detail(order, true));
        }
    }
}
