// Stand-in for the Chuchutong (楚楚通) partner API as BELTETRA.Api's client calls it: orders by create time, status and order id with paging,
// the goods of a shop (the shell's key check when a shop is added), and the ship.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// BELTETRA.Api's client calls &lt;address&gt;/&lt;method path&gt; with the request's fields in the query, and the headers App-Key (the shop's key),
    /// Nonce, Timestamp and Signature (SHA-1 of nonce + the shop's secret + timestamp, lower hex); the answer is {"code":"0","message":"",...},
    /// {"code":&lt;code&gt;,"message":...} when refused ("权限验证失败" for a bad key or signature).
    /// Data (cct/): shops.json [{"appKey","appSecret","name"}], orders.json [{"appKey","order":{"order_id","status" (0 待付款, 1 待发货, 2 待收货,
    /// 3 已签收, 4 已完成, 8 已取消),"status_refund" (0 none, 1 before shipping, 2 after, 3 refunded),"ctime","pay_time","send_time" ("yyyy-MM-dd HH:mm:ss"),
    /// "order_pay_price","total_price","express_price" (yuan),"buyer_nickname","comment","seller_note","express_company","express_id"},
    /// "goods":[{"goods_id","goods_title","goods_no","outer_id","price","amount","refund_status_text","prop":[{"name","value"}]}],
    /// "address":{"nickname","phone","province","city","district","street","address" (the whole address),"postcode"}}], goods.json [{"appKey", then the goods as
    /// get_goodsinfo_for_key answers it: "goods_id","goods_title","goods_code","goods_status","create_time","update_time"}].
    /// </summary>
    public class Chuchutong : Platform
    {
        private readonly string _p;

        public Chuchutong(DataStore data) : this(data, "cct")
        {
        }

        protected Chuchutong(DataStore data, string platform) : base(data)
        {
            _p = platform;
            Handlers["sqe/Order/get_order_list_v2"] = OrderList;
            Handlers["sqe/Order/api_order_shipping_v2"] = OrderShipping;
            Handlers["sqe/Order/get_goodsinfo_for_key"] = GoodsInfo;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["code"] = code, ["message"] = message }.ToString();
        }

        private static JObject Ok()
        {
            return new JObject { ["code"] = "0", ["message"] = "" };
        }

        /// <summary>
        /// The shop of the call's key whose signature matches; refused otherwise.
        /// </summary>
        protected virtual JObject Shop(MarketCall call)
        {
            string key = call.Headers == null ? null : call.Headers["App-Key"];
            JObject shop = Data.Load<JArray>(_p, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(key) && (string)s["appKey"] == key);
            if (shop == null || Sign(call.Headers["Nonce"], (string)shop["appSecret"], call.Headers["Timestamp"]) != call.Headers["Signature"])
            {
                throw new MarketError("10001", "权限验证失败");
            }
            return shop;
        }

        private static string Sign(string nonce, string secret, string timestamp)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                return string.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(nonce + secret + timestamp)).Select(b => b.ToString("x2")));
            }
        }

        private static DateTime? Time(string text)
        {
            DateTime t;
            return DateTime.TryParseExact(text ?? "", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t : (DateTime?)null;
        }

        private IEnumerable<JObject> Of(JObject shop, string kind)
        {
            return Data.Load<JArray>(_p, kind).OfType<JObject>().Where(o => (string)o["appKey"] == (string)shop["appKey"]);
        }

        private static JObject Answer(JObject entry)
        {
            JObject answer = (JObject)entry.DeepClone();
            answer.Remove("appKey");
            return answer;
        }

        /// <summary>
        /// The shop's orders: one by order_id, else those created in [ctime_start, ctime_end] of the status asked (status 0 or none: every
        /// status) and refund status (when given), oldest first; page counts from 0, page_size (default 20) a page.
        /// </summary>
        private string OrderList(MarketCall call)
        {
            JObject shop = Shop(call);
            string id = call.Form["order_id"];
            string status = call.Form["status"];
            string refund = call.Form["status_refund"];
            DateTime? start = Time(call.Form["ctime_start"]);
            DateTime? end = Time(call.Form["ctime_end"]);
            int page, size;
            int.TryParse(call.Form["page"], out page);
            if (!int.TryParse(call.Form["page_size"], out size) || size <= 0)
            {
                size = 20;
            }
            List<JObject> found = Of(shop, "orders")
                .Where(o => string.IsNullOrEmpty(id) || (string)o["order"]["order_id"] == id)
                .Where(o => string.IsNullOrEmpty(status) || status == "0" || (string)o["order"]["status"] == status)
                .Where(o => string.IsNullOrEmpty(refund) || (string)o["order"]["status_refund"] == refund)
                .Where(o =>
                {
                    DateTime? at = Time((string)o["order"]["ctime"]);
                    return !string.IsNullOrEmpty(id) || ((start == null || at >= start) && (end == null || at <= end));
                })
                .OrderBy(o => Time((string)o["order"]["ctime"]))
                .ToList();
            JObject answer = Ok();
            answer["max_page_size"] = 100;
            answer["total_num"] = found.Count;
            answer["info"] = new JArray(found.Skip(Math.Max(0, page) * size).Take(size).Select(Answer));
            return answer.ToString();
        }

        /// <summary>
        /// Ships the order oid that waits for shipping (status 1) with express_company and express_no: it becomes 2 (待收货) with them and its
        /// send_time; an unknown or not waiting order, or no waybill number, is refused.
        /// </summary>
        private string OrderShipping(MarketCall call)
        {
            JObject shop = Shop(call);
            string id = call.Form["oid"];
            if (string.IsNullOrEmpty(call.Form["express_no"]))
            {
                throw new MarketError("20002", "快递单号不能为空");
            }
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(_p, "orders");
                JObject entry = orders.OfType<JObject>().FirstOrDefault(o => (string)o["appKey"] == (string)shop["appKey"] && (string)o["order"]["order_id"] == id);
                if (entry == null)
                {
                    throw new MarketError("20001", "订单不存在: " + id);
                }
                JObject order = (JObject)entry["order"];
                if ((string)order["status"] != "1")
                {
                    throw new MarketError("20003", "订单不是待发货状态: " + id);
                }
                order["status"] = "2";
                order["express_company"] = call.Form["express_company"];
                order["express_id"] = call.Form["express_no"];
                order["send_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Data.Save(_p, "orders", orders);
            }
            return Ok().ToString();
        }

        /// <summary>
        /// The shop's goods, by goods_id or goods_code when given; page counts from 0, page_size (default 20) a page.
        /// </summary>
        private string GoodsInfo(MarketCall call)
        {
            JObject shop = Shop(call);
            string id = call.Form["goods_id"];
            string code = call.Form["goods_code"];
            int page, size;
            int.TryParse(call.Form["page"], out page);
            if (!int.TryParse(call.Form["page_size"], out size) || size <= 0)
            {
                size = 20;
            }
            List<JObject> found = Of(shop, "goods")
                .Where(g => (string.IsNullOrEmpty(id) || (string)g["goods_id"] == id) && (string.IsNullOrEmpty(code) || (string)g["goods_code"] == code))
                .ToList();
            JObject answer = Ok();
            answer["total_num"] = found.Count;
            answer["info"] = new JArray(found.Skip(Math.Max(0, page) * size).Take(size).Select(Answer));
            return answer.ToString();
        }
    }
}
