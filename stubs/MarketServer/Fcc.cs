// Stand-in for the FCC (非常采购) order interface: the orders of an account by order number, by creation time and delivery state, page by page;
// the ship of one order (its courier and waybill number).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The FCCSDK client posts method, Username, Userpwd (or Password), TimeStamp and the request's fields as a form to fcc/api;
    /// the answer is {"OrderList":[...],"TotalNum":"n"} ({"Result":"true"} for a ship), {"ErrMsg":&lt;text&gt;} when refused.
    /// Data (fcc/): shops.json [{"username","password"}]; orders.json [{"username", then the order as the platform gives it: "SN","OrderState",
    /// "CreateTime" ("yyyy-MM-dd HH:mm:ss"),"Consignee","Province","City","District","Street","Tel","UserPhone","UserNickName","UserRemark",
    /// "CourierNumber","ShippingType","ShippingFee","GoodsAmount","GoodsList":[{"SN","Name","Price","Count","SalesPropertys","ImageUrl","Url"}]}].
    /// </summary>
    public class Fcc : Platform
    {
        private const string P = "fcc";

        public Fcc(DataStore data) : base(data)
        {
            Handlers["order.get"] = OrderGet;
            Handlers["order.sendgood"] = SendGood;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["ErrMsg"] = message, ["ErrCode"] = code }.ToString();
        }

        private JObject Account(MarketCall call)
        {
            string user = call.Form["Username"];
            string password = call.Form["Userpwd"] ?? call.Form["Password"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => (string)s["username"] == user && (string)s["password"] == password);
            if (shop == null)
            {
                throw new MarketError("401", "用户名或密码错误");
            }
            return shop;
        }

        private static DateTime? Time(string text)
        {
            DateTime t;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t : (DateTime?)null;
        }

        private static int Int(MarketCall call, string name, int fallback)
        {
            int value;
            return int.TryParse(call.Form[name], out value) && value > 0 ? value : fallback;
        }

        /// <summary>
        /// The account's orders: one by Order_sn, else those created between Starttime and Endtime whose OrderState is Deliver (when given),
        /// oldest first, page Page (from 1) of PageNum (at most 200).
        /// </summary>
        private string OrderGet(MarketCall call)
        {
            JObject shop = Account(call);
            IEnumerable<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>().Where(o => (string)o["username"] == (string)shop["username"]);
            string sn = call.Form["Order_sn"];
            if (!string.IsNullOrEmpty(sn))
            {
                orders = orders.Where(o => (string)o["SN"] == sn);
            }
            else
            {
                DateTime? start = Time(call.Form["Starttime"]);
                DateTime? end = Time(call.Form["Endtime"]);
                string deliver = call.Form["Deliver"];
                orders = orders.Where(o =>
                {
                    DateTime? created = Time((string)o["CreateTime"]);
                    return created != null && (start == null || created >= start) && (end == null || created <= end)
                        && (string.IsNullOrEmpty(deliver) || (string)o["OrderState"] == deliver);
                });
            }
            List<JObject> found = orders.OrderBy(o => Time((string)o["CreateTime"])).ToList();
            int page = Int(call, "Page", 1);
            int size = Math.Min(200, Int(call, "PageNum", 200));
            JArray list = new JArray(found.Skip((page - 1) * size).Take(size).Select(o =>
            {
                JObject copy = (JObject)o.DeepClone();
                copy.Remove("username");
                return copy;
            }));
            return new JObject { ["OrderList"] = list, ["TotalNum"] = found.Count.ToString() }.ToString();
        }

        /// <summary>
        /// Ships the account's order Order_sn, which must wait for shipping (OrderState "2"): it becomes "3" with ShippingType = Express_name and
        /// CourierNumber = Express_no (both required).
        /// </summary>
        private string SendGood(MarketCall call)
        {
            JObject shop = Account(call);
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["username"] == (string)shop["username"] && (string)o["SN"] == call.Form["Order_sn"]);
                if (order == null)
                {
                    throw new MarketError("404", "订单不存在");
                }
                if ((string)order["OrderState"] != "2")
                {
                    throw new MarketError("409", "订单状态不允许发货");
                }
                if (string.IsNullOrEmpty(call.Form["Express_name"]) || string.IsNullOrEmpty(call.Form["Express_no"]))
                {
                    throw new MarketError("400", "快递公司和运单号不能为空");
                }
                order["OrderState"] = "3";
                order["ShippingType"] = call.Form["Express_name"];
                order["CourierNumber"] = call.Form["Express_no"];
                Data.Save(P, "orders", orders);
            }
            return new JObject { ["Result"] = "true" }.ToString();
        }
    }
}
