// Stand-in for a seller's own shop platform (自主平台) as ZZPTSDK's client calls it at the shop's address: orders by create time and delivery
// state with paging, one order, and the logistics ship; and, for the shell's shop set-up, the vendor's list of the platforms it serves and
// the seller's login at a platform.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// ZZPTSDK's client posts a form with method (the request's name: OrdersGet, OrderGet, OrderLogisticsShip), app_key (the shop's
    /// secret), UserId (its authorization code) and the request's fields; the answer is the response object itself,
    /// {"Code":"1","Msg":"成功",...}, {"Code":&lt;code&gt;,"Msg":...} when refused.
    /// Data (zzpt/): shops.json [{"appKey","userId","name"}, with "userName","password" for the seller's login], platforms.json [{"PlatName",
    /// "AppKey","ApiDomain","PlatSite","Status" (above 1 to be listed),"PayType" (1 free, 2 paid),"ServiceId","ServiceCode","MbrName"}], orders.json [{"userId", then the order as OrderGet answers it: "Sn",
    /// "Deliver" (0 未发货, 1 已发货),"CreateTime","PayTime" ("yyyy-MM-dd HH:mm:ss"),"Amount","ShipFee" (yuan),"BuyerName","ReceiverName",
    /// "ReceiverMobile","Province","City","District","Address","Memo","SellerMemo","Items":[{"GoodsId","GoodsName","SkuName","Num","Price","OuterId"}]}].
    /// </summary>
    public class Zzpt : Platform
    {
        private const string P = "zzpt";

        public Zzpt(DataStore data) : base(data)
        {
            Handlers["OrdersGet"] = OrdersGet;
            Handlers["OrderGet"] = OrderGet;
            Handlers["OrderLogisticsShip"] = OrderLogisticsShip;
            Handlers["UserInfosGet"] = UserInfosGet;
            Handlers["Login"] = Login;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["Code"] = code, ["Msg"] = message }.ToString();
        }

        private static JObject Ok()
        {
            return new JObject { ["Code"] = "1", ["Msg"] = "成功" };
        }

        /// <summary>
        /// The shop of the call's secret and authorization code; refused when there is none.
        /// </summary>
        private JObject Shop(MarketCall call)
        {
            string userId = call.Form["UserId"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>()
                .FirstOrDefault(s => !string.IsNullOrEmpty(userId) && (string)s["userId"] == userId && (string)s["appKey"] == call.Form["app_key"]);
            if (shop == null)
            {
                throw new MarketError("100", "授权无效，请重新授权");
            }
            return shop;
        }

        private static DateTime? Time(string text)
        {
            DateTime t;
            return DateTime.TryParseExact(text ?? "", "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out t) ? t : (DateTime?)null;
        }

        private static JObject Detail(JObject order)
        {
            JObject detail = (JObject)order.DeepClone();
            detail.Remove("userId");
            return detail;
        }

        /// <summary>
        /// The shop's orders created in [StartTime, EndTime] of the asked delivery state (Deliver, when given), oldest first; Page counts from 1,
        /// TotalNum is the number of all matching orders.
        /// </summary>
        private string OrdersGet(MarketCall call)
        {
            JObject shop = Shop(call);
            DateTime? start = Time(call.Form["StartTime"]);
            DateTime? end = Time(call.Form["EndTime"]);
            int page, size, deliver;
            int.TryParse(call.Form["Page"], out page);
            if (!int.TryParse(call.Form["PageNum"], out size) || size <= 0)
            {
                size = 50;
            }
            bool byDeliver = int.TryParse(call.Form["Deliver"], out deliver);
            List<JObject> orders = Data.Load<JArray>(P, "orders").OfType<JObject>()
                .Where(o => (string)o["userId"] == (string)shop["userId"])
                .Where(o => !byDeliver || ((int?)o["Deliver"] ?? 0) == deliver)
                .Where(o => { DateTime? t = Time((string)o["CreateTime"]); return t.HasValue && (!start.HasValue || t >= start) && (!end.HasValue || t <= end); })
                .OrderBy(o => Time((string)o["CreateTime"]))
                .ToList();
            JObject answer = Ok();
            answer["TotalNum"] = orders.Count;
            answer["OrderList"] = new JArray(orders.Skip((Math.Max(1, page) - 1) * size).Take(size).Select(Detail));
            return answer.ToString();
        }

        private JObject Order(JArray orders, JObject shop, string sn)
        {
            JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["userId"] == (string)shop["userId"] && (string)o["Sn"] == sn);
            if (order == null)
            {
                throw new MarketError("404", "订单不存在: " + sn);
            }
            return order;
        }

        private string OrderGet(MarketCall call)
        {
            JObject shop = Shop(call);
            JObject answer = Ok();
            answer["Order"] = Detail(Order(Data.Load<JArray>(P, "orders"), shop, call.Form["Sn"]));
            return answer.ToString();
        }

        /// <summary>
        /// Ships an order not yet shipped: it is shipped (Deliver 1) with the courier and waybill number given; refused without a waybill
        /// number or when it is shipped already.
        /// </summary>
        private string OrderLogisticsShip(MarketCall call)
        {
            JObject shop = Shop(call);
            if (string.IsNullOrEmpty(call.Form["DeliverSn"]))
            {
                throw new MarketError("101", "物流单号不能为空");
            }
            lock (Data.Sync)
            {
                JArray orders = Data.Load<JArray>(P, "orders");
                JObject order = Order(orders, shop, call.Form["Sn"]);
                if (((int?)order["Deliver"] ?? 0) == 1)
                {
                    throw new MarketError("102", "订单已发货: " + call.Form["Sn"]);
                }
                order["Deliver"] = 1;
                order["DeliverCode"] = call.Form["DeliverCode"];
                order["DeliverName"] = call.Form["DeliverName"];
                order["DeliverSn"] = call.Form["DeliverSn"];
                Data.Save(P, "orders", orders);
            }
            return Ok().ToString();
        }

        /// <summary>
        /// The vendor's list of the own platforms it serves (the shell's shop set-up lists those above status 1).
        /// </summary>
        private string UserInfosGet(MarketCall call)
        {
            JObject answer = Ok();
            answer["responseList"] = Data.Load<JArray>(P, "platforms");
            return answer.ToString();
        }

        /// <summary>
        /// A seller's login at a platform: the seller of that platform's app key (the call's app_key) with that user name and password; its
        /// seller id is the shop's authorization code (userId). Refused otherwise.
        /// </summary>
        private string Login(MarketCall call)
        {
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => (string)s["appKey"] == call.Form["app_key"]
                && !string.IsNullOrEmpty(call.Form["UserName"]) && (string)s["userName"] == call.Form["UserName"] && (string)s["password"] == call.Form["UserPwd"]);
            if (shop == null)
            {
                throw new MarketError("103", "账号或密码错误");
            }
            JObject answer = Ok();
            answer["Seller"] = new JObject { ["sellerId"] = shop["userId"] };
            return answer.ToString();
        }
    }
}
