// Stand-in for the Yihaodian (1号店) open platform: the shop's orders by status and creation or update time with paging, their details, and the product lookups of the order download.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The Yhd.Api client posts method (OrdersGet, OrdersDetailGet, OrderDetailGet, GeneralProductsSearch, SerialChildproductsGet), app_key,
    /// sessionKey and the request's fields as a form to yhd/app/api/rest/router; the answer is {"response":{...}}: "totalCount" and the
    /// result, or "errorCount" and "errInfoList":{"errDetailInfo":[{"errorCode","errorDes","pkInfo"}]} when refused.
    /// Data (yhd/): shops.json [{"sessionKey","merchantId","name"}]; orders.json [{"merchantId","orderDetail":{"orderCode","orderStatus"
    /// (ORDER_WAIT_PAY, ORDER_PAYED, ORDER_WAIT_SEND, ORDER_ON_SENDING, ORDER_RECEIVED, ORDER_FINISH, ORDER_CANCEL),"orderCreateTime",
    /// "updateTime","orderPaymentConfirmDate" ("yyyy-MM-dd HH:mm:ss"),"productAmount","realAmount","orderDeliveryFee","merchantRemark",
    /// "deliveryRemark","goodReceiverName","goodReceiverMoblie","goodReceiverProvince","goodReceiverCity","goodReceiverCounty",
    /// "goodReceiverAddress",...},"orderItemList":{"orderItem":[{"id","productId","productCName","outerId","orderItemPrice","orderItemNum",
    /// "orderItemAmount"}]}}]; products.json (may be absent) [{"merchantId","productId","productCode","prodImg" ("1|url|1"),
    /// "prodDetailUrl" (http://host/item/&lt;key&gt;),"serial" (true: a set, found by SerialChildproductsGet)}].
    /// </summary>
    public class Yhd : Platform
    {
        private const string P = "yhd";

        public Yhd(DataStore data) : base(data)
        {
            Handlers["OrdersGet"] = OrdersGet;
            Handlers["OrdersDetailGet"] = OrdersDetailGet;
            Handlers["OrderDetailGet"] = OrderDetailGet;
            Handlers["GeneralProductsSearch"] = call => Products(call, false, "productList", "product");
            Handlers["SerialChildproductsGet"] = call => Products(call, true, "serialChildProdList", "serialChildProd");
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return Answer(new JObject(), new[] { ErrDetail(code, message, "") });
        }

        private static JObject ErrDetail(string code, string message, string pk)
        {
            return new JObject { ["errorCode"] = code, ["errorDes"] = message, ["pkInfo"] = pk };
        }

        private static string Answer(JObject result, IList<JObject> errors)
        {
            result["errorCount"] = errors.Count;
            if (errors.Count > 0)
            {
                result["errInfoList"] = new JObject { ["errDetailInfo"] = new JArray(errors) };
            }
            return new JObject { ["response"] = result }.ToString();
        }

        /// <summary>
        /// The shop whose sessionKey the call carries; refused with the code that the program renews the session on when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string session = call.Form["sessionKey"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(session) && (string)s["sessionKey"] == session);
            if (shop == null)
            {
                throw new MarketError("yhd.system.param.sessionkey_not_found", "sessionKey无效");
            }
            return shop;
        }

        private IEnumerable<JObject> Orders(JObject shop)
        {
            return Data.Load<JArray>(P, "orders").OfType<JObject>().Where(o => (string)o["merchantId"] == (string)shop["merchantId"]);
        }

        private static DateTime? Time(JToken text)
        {
            DateTime time;
            return DateTime.TryParse((string)text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }

        private static JObject Info(JObject stored)
        {
            JObject info = (JObject)stored.DeepClone();
            info.Remove("merchantId");
            return info;
        }

        /// <summary>
        /// The shop's orders of orderStatusList (comma-separated; all when empty) whose creation time (dateType 5: update time) lies in
        /// [startTime, endTime], newest first, page curPage of pageRows (default 50).
        /// </summary>
        private string OrdersGet(MarketCall call)
        {
            JObject shop = Shop(call);
            string[] statuses = (call.Form["orderStatusList"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string field = call.Form["dateType"] == "5" ? "updateTime" : "orderCreateTime";
            DateTime? start = Time(call.Form["startTime"]), end = Time(call.Form["endTime"]);
            int page, rows;
            if (!int.TryParse(call.Form["curPage"], out page) || page < 1)
            {
                page = 1;
            }
            if (!int.TryParse(call.Form["pageRows"], out rows) || rows < 1)
            {
                rows = 50;
            }
            List<JObject> orders = Orders(shop)
                .Select(o => (JObject)o["orderDetail"])
                .Where(d => statuses.Length == 0 || statuses.Contains((string)d["orderStatus"]))
                .Where(d =>
                {
                    DateTime? time = Time(d[field]) ?? Time(d["orderCreateTime"]);
                    return (start == null || time >= start) && (end == null || time <= end);
                })
                .OrderByDescending(d => Time(d[field]) ?? Time(d["orderCreateTime"]))
                .ToList();
            JArray page1 = new JArray(orders.Skip((page - 1) * rows).Take(rows)
                .Select(d => new JObject { ["orderCode"] = d["orderCode"], ["orderStatus"] = d["orderStatus"], ["updateTime"] = d["updateTime"] }));
            return Answer(new JObject { ["totalCount"] = orders.Count, ["orderList"] = new JObject { ["order"] = page1 } }, new JObject[0]);
        }

        /// <summary>
        /// The details of the shop's orders in orderCodeList (comma-separated); each code not found is an error entry with it as pkInfo.
        /// </summary>
        private string OrdersDetailGet(MarketCall call)
        {
            JObject shop = Shop(call);
            List<JObject> orders = Orders(shop).ToList();
            JArray found = new JArray();
            List<JObject> errors = new List<JObject>();
            foreach (string code in (call.Form["orderCodeList"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                JObject order = orders.FirstOrDefault(o => (string)o["orderDetail"]["orderCode"] == code);
                if (order == null)
                {
                    errors.Add(ErrDetail("yhd.orders.detail.get.order_not_exist", "订单不存在", code));
                }
                else
                {
                    found.Add(Info(order));
                }
            }
            return Answer(new JObject { ["totalCount"] = found.Count, ["orderInfoList"] = new JObject { ["orderInfo"] = found } }, errors);
        }

        private string OrderDetailGet(MarketCall call)
        {
            JObject shop = Shop(call);
            string code = call.Form["orderCode"];
            JObject order = Orders(shop).FirstOrDefault(o => (string)o["orderDetail"]["orderCode"] == code);
            if (order == null)
            {
                return Answer(new JObject { ["totalCount"] = 0 }, new[] { ErrDetail("yhd.order.detail.get.order_not_exist", "订单不存在", code) });
            }
            return Answer(new JObject { ["totalCount"] = 1, ["orderInfo"] = Info(order) }, new JObject[0]);
        }

        /// <summary>
        /// The shop's products (serial: the sets) whose productId is in productIdList (comma-separated).
        /// </summary>
        private string Products(MarketCall call, bool serial, string listName, string itemName)
        {
            JObject shop = Shop(call);
            string[] ids = (call.Form["productIdList"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            JArray found = new JArray(Data.Load<JArray>(P, "products").OfType<JObject>()
                .Where(p => (string)p["merchantId"] == (string)shop["merchantId"] && ids.Contains((string)p["productId"]) && ((bool?)p["serial"] ?? false) == serial)
                .Select(p => new JObject { ["productCode"] = p["productCode"], ["prodImg"] = p["prodImg"], ["prodDetailUrl"] = p["prodDetailUrl"] }));
            return Answer(new JObject { ["totalCount"] = found.Count, [listName] = new JObject { [itemName] = found } }, new JObject[0]);
        }
    }
}
