// Stand-in for the Pinquduo (拼趣多) store API as PQDSDK's client calls it: the store's orders, one by its number or by create time with paging,
// and the ship (发货) of a waiting order with its courier and waybill number.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// PQDSDK's client posts a form to pqd/api with method (order.get, order.sendgood) and the request's fields, Store_Id (the store's authorization) among them;
    /// the answer is {"Code":"1","Msg":"",...}, {"Code":"0","Msg":...} when refused.
    /// Data (pqd/): shops.json [{"store_id","name"}], orders.json [{"store_id", then the order as order.get answers it: "order_sn","order_status"
    /// (0 待付款, 1 待发货, 2 已发货, 3 已完成, 4 已关闭, 5 退款中),"add_time","pay_time","shipping_time" ("yyyy-MM-dd HH:mm:ss"),"order_amount",
    /// "shipping_fee" (yuan),"postscript","consignee","mobile","province","city","district","address","shipping_name","invoice_no",
    /// "goods_list":[{"goods_id","goods_name","goods_sn","goods_attr","goods_price","goods_number"}]}].
    /// </summary>
    public class Pqd : Platform
    {
        private const string P = "pqd";

        public Pqd(DataStore data) : base(data)
        {
            Handlers["order.get"] = OrderGet;
            Handlers["order.sendgood"] = SendGood;
        }

        private static void CheckStore(DataStore data, string store)
        {
            if (string.IsNullOrEmpty(store) || !data.Load<JArray>(P, "shops").OfType<JObject>().Any(s => (string)s["store_id"] == store))
            {
                throw new MarketError("401", "店铺授权无效");
            }
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["Code"] = "0", ["Msg"] = message, ["ErrorCode"] = code }.ToString();
        }

        private static DateTime? Time(string text)
        {
            DateTime t;
            return DateTime.TryParseExact(text ?? "", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t : (DateTime?)null;
        }

        /// <summary>
        /// The store's order Order_sn, else its orders created in [Starttime, Endtime], oldest first; Page counts from 1, PageNum (default 20)
        /// a page; past the last page the list is empty.
        /// </summary>
        private string OrderGet(MarketCall call)
        {
            string store = call.Form["Store_Id"];
            CheckStore(Data, store);
            string sn = call.Form["Order_sn"];
            DateTime? start = Time(call.Form["Starttime"]);
            DateTime? end = Time(call.Form["Endtime"]);
            int page, size;
            if (!int.TryParse(call.Form["Page"], out page) || page < 1)
            {
                page = 1;
            }
            if (!int.TryParse(call.Form["PageNum"], out size) || size <= 0)
            {
                size = 20;
            }
            List<JObject> found = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["store_id"] == store)
                .Where(o => !string.IsNullOrEmpty(sn) ? (string)o["order_sn"] == sn : (start == null || Time((string)o["add_time"]) >= start) && (end == null || Time((string)o["add_time"]) <= end))
                .OrderBy(o => Time((string)o["add_time"]))
                .ToList();
            JArray list = new JArray(found.Skip((page - 1) * size).Take(size).Select(o =>
            {
                JObject order = (JObject)o.DeepClone();
                order.Remove("store_id");
                return order;
            }));
            return new JObject { ["Code"] = "1", ["Msg"] = "", ["order_list"] = list }.ToString();
        }

        /// <summary>
        /// Ships the store's order Order_sn: only a waiting one (order_status 1) with a Shipping_name and an Invoice_no; it becomes 2 (已发货)
        /// with those and the shipping_time.
        /// </summary>
        private string SendGood(MarketCall call)
        {
            string store = call.Form["Store_Id"];
            CheckStore(Data, store);
            string shipping = call.Form["Shipping_name"], invoice = call.Form["Invoice_no"];
            if (string.IsNullOrEmpty(shipping) || string.IsNullOrEmpty(invoice))
            {
                throw new MarketError("40001", "物流公司和运单号不能为空");
            }
            JArray orders = Data.Load<JArray>(P, "orders");
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["store_id"] == store && (string)o["order_sn"] == call.Form["Order_sn"]);
            if (order == null)
            {
                throw new MarketError("40004", "订单不存在");
            }
            if ((string)order["order_status"] != "1")
            {
                throw new MarketError("40005", "订单不是待发货状态");
            }
            order["order_status"] = "2";
            order["shipping_name"] = shipping;
            order["invoice_no"] = invoice;
            order["shipping_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Data.Save(P, "orders", orders);
            return new JObject { ["Code"] = "1", ["Msg"] = "" }.ToString();
        }
    }
}
