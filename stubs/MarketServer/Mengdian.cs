// Stand-in for the Mengdian (萌店) open platform: Weimob's order calls (same client and answers, Weimob.cs) on its own data, plus the
// goods' delivery and the seller's memo.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (mengdian/): shops.json and orders.json as Weimob's. wangpu/Order/Deliver takes "deliveries" (JSON: [{"Order_No","Need_Delivery",
    /// "Carrier_Code","Carrier_Name","Express_No","Sender_Name","Sender_Tel","Sender_Address"}]) and marks each order shipped
    /// (delivery_status 1, its express_no, carrier_name, delivery_time); wangpu/Order/MemoUpdate sets the order's remark and order_flag_memo.
    /// </summary>
    public class Mengdian : Weimob
    {
        private const string P = "mengdian";

        public Mengdian(DataStore data) : base(data, P)
        {
            Handlers["wangpu/Order/Deliver"] = Deliver;
            Handlers["wangpu/Order/MemoUpdate"] = MemoUpdate;
        }

        private string Deliver(MarketCall call)
        {
            JObject shop = Shop(call);
            JArray deliveries = JArray.Parse(call.Form["deliveries"] ?? "[]");
            lock (Data.Sync)
            {
                JArray orders = Orders();
                foreach (JObject delivery in deliveries.OfType<JObject>())
                {
                    JObject order = Order(orders, shop, (string)delivery["Order_No"]);
                    if ((string)order["delivery_status"] == "1")
                    {
                        throw new MarketError("80001001000410", "订单已发货: " + order["order_no"]);
                    }
                    if ((bool?)delivery["Need_Delivery"] == true && string.IsNullOrEmpty((string)delivery["Express_No"]))
                    {
                        throw new MarketError("80001001000400", "缺少运单号: " + order["order_no"]);
                    }
                    order["delivery_status"] = "1";
                    order["express_no"] = delivery["Express_No"];
                    order["carrier_name"] = delivery["Carrier_Name"];
                    order["delivery_time"] = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
                Data.Save(P, "orders", orders);
            }
            return Ok(null);
        }

        private string MemoUpdate(MarketCall call)
        {
            JObject shop = Shop(call);
            lock (Data.Sync)
            {
                JArray orders = Orders();
                JObject order = Order(orders, shop, call.Form["order_no"]);
                if (call.Form["remark"] != null)
                {
                    order["remark"] = call.Form["remark"];
                }
                if (call.Form["order_flag_memo"] != null)
                {
                    order["order_flag_memo"] = call.Form["order_flag_memo"];
                }
                Data.Save(P, "orders", orders);
            }
            return Ok(null);
        }
    }
}
