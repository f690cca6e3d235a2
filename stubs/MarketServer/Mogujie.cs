// Stand-in for the Mogujie (蘑菇街) open platform: the shop of a token, orders by status and created or updated time with paging, and one order's detail.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The NORDANEX client posts a form with method, app_key, timestamp, session (the shop's access token), sign and the method's fields; the answer is
    /// {"status":{"code":"0000000","msg":"成功"},"result":{"data":...}}, {"status":{"code":&lt;code&gt;,"msg":...}} when refused.
    /// Data (mogujie/): shops.json [{"access_token","shopId","name"}]; orders.json [{"shopId", then the order as the platform gives it: "shopOrderId",
    /// "orderStatus" (the tool reads "0" 待付款, "1" 待发货, "2" and "3" 已发货, "4" 交易关闭, "5" 售后),"createdStr","updatedStr" ("yyyy-MM-dd HH:mm:ss";
    /// no updatedStr: the created time),"payTimeStr","shipTimeStr","receiveTimeStr","buyerName","buyerAccountId","shopOrderPrice" (fen),
    /// "promotionAmount","platformPromotionAmount","shopPromotionAmount","buyerComment","sellerComment","receiverName","receiverMobile","receiverPhone",
    /// "receiverProvince","receiverCity","receiverArea","receiverAddress","receiverZip","shipExpressId","shipExpressName",
    /// "itemOrderInfos":[{"itemOrderId","itemCode","title","imgUrl","skuCode","skuAttributes":[{"key","value"}],"number","price","nowPrice" (fen),"refundStatus"}]}].
    /// </summary>
    public class Mogujie : Platform
    {
        private const string P = "mogujie";

        public Mogujie(DataStore data) : base(data)
        {
            Handlers["xiaodian.shop.getshop"] = ShopGet;
            Handlers["xiaodian.order.list.get"] = OrderList;
            Handlers["xiaodian.order.detail.get"] = OrderDetail;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"] ?? call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["status"] = new JObject { ["code"] = code, ["msg"] = message } }.ToString();
        }

        private static string Ok(JToken data)
        {
            return new JObject { ["status"] = new JObject { ["code"] = "0000000", ["msg"] = "成功" }, ["result"] = new JObject { ["data"] = data } }.ToString();
        }

        /// <summary>
        /// The shop of the call's access token; refused when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string session = call.Form["session"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>()
                .FirstOrDefault(s => !string.IsNullOrEmpty(session) && (string)s["access_token"] == session);
            if (shop == null)
            {
                throw new MarketError("0010003", "access_token无效或已过期");
            }
            return shop;
        }

        private IEnumerable<JObject> Orders(JObject shop)
        {
            return Data.Load<JArray>(P, "orders").OfType<JObject>().Where(o => (string)o["shopId"] == (string)shop["shopId"]);
        }

        private static JObject Detail(JObject order)
        {
            JObject detail = (JObject)order.DeepClone();
            detail.Remove("shopId");
            detail.Remove("updatedStr");
            return detail;
        }

        private string ShopGet(MarketCall call)
        {
            JObject shop = Shop(call);
            return Ok(new JObject { ["shopId"] = shop["shopId"], ["name"] = shop["name"] });
        }

        private static DateTime? Time(string text)
        {
            DateTime t;
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            if (!DateTime.TryParseExact(text, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t))
            {
                throw new MarketError("0010002", "时间参数格式不正确: " + text);
            }
            return t;
        }

        private static bool InSpan(JToken time, DateTime? from, DateTime? to)
        {
            DateTime t;
            if (from == null && to == null)
            {
                return true;
            }
            if (time == null || !DateTime.TryParse((string)time, out t))
            {
                return false;
            }
            return (from == null || t >= from) && (to == null || t <= to);
        }

        /// <summary>
        /// The shop's orders of the asked orderStatus whose created / updated time lies in the asked span, newest first; page counts from 1 (0 is the
        /// first page too), pageSize 30 when not given; totalNum counts all matching orders, hasNext tells whether a later page holds more.
        /// </summary>
        private string OrderList(MarketCall call)
        {
            JObject shop = Shop(call);
            string status = call.Form["orderStatus"];
            DateTime? createdStart = Time(call.Form["createdStart"]), createdEnd = Time(call.Form["createdEnd"]);
            DateTime? updatedStart = Time(call.Form["updatedStart"]), updatedEnd = Time(call.Form["updatedEnd"]);
            int page, size;
            int.TryParse(call.Form["page"], out page);
            if (!int.TryParse(call.Form["pageSize"], out size) || size <= 0)
            {
                size = 30;
            }
            page = Math.Max(1, page);
            List<JObject> orders = Orders(shop)
                .Where(o => string.IsNullOrEmpty(status) || (string)o["orderStatus"] == status)
                .Where(o => InSpan(o["createdStr"], createdStart, createdEnd) && InSpan(o["updatedStr"] ?? o["createdStr"], updatedStart, updatedEnd))
                .OrderByDescending(o => (string)o["createdStr"])
                .ToList();
            return Ok(new JObject
            {
                ["openApiOrderDetailResDtos"] = new JArray(orders.Skip((page - 1) * size).Take(size).Select(Detail)),
                ["hasNext"] = page * size < orders.Count ? "true" : "false",
                ["totalNum"] = orders.Count
            });
        }

        private string OrderDetail(MarketCall call)
        {
            JObject shop = Shop(call);
            string id = call.Form["shopOrderId"];
            JObject order = Orders(shop).FirstOrDefault(o => (string)o["shopOrderId"] == id);
            if (order == null)
            {
                throw new MarketError("0020001", "订单不存在: " + id);
            }
            return Ok(Detail(order));
        }
    }
}
