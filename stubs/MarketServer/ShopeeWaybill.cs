// Stand-in for the Shopee partner API's logistics calls that the e-waybill module's XPWaybillGetPresenter makes through the ShopeeSDK
// client: what an order's shipment needs (init_parameter), the shop's pick-up addresses and times, the shipment itself (init: the
// carrier's next tracking number, kept with the order) and the order's logistics; added to the Shopee platform's handlers.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (xp/): accounts.json [{"ShipperCode" (the order's shipping_carrier),"CustomerName" (the shopid),"InitParameter" (the shipment's
    /// way and fields, e.g. {"dropoff":["sender_real_name"]} or {"pickup":["address_id","pickup_time_id"]}),"Addresses":[{"address_id",
    /// "address",...}],"PickupTimes":[{"pickup_time_id","date"}],"FirstMile","LastMile","LaneCode","ServiceCode","GoodsToDeclare",
    /// "WarehouseAddress","WarehouseId"}]; numbers in waybills.json (Couriers); the order keeps its "tracking_no".
    /// </summary>
    public static class ShopeeWaybill
    {
        private const string P = "xp";

        public static void AddTo(Platform xp, DataStore data)
        {
            Couriers couriers = new Couriers(data, P);
            xp.Handlers["api/v1/logistics/init_parameter/get"] = call => Account(data, couriers, Body(call))["InitParameter"].ToString();
            xp.Handlers["api/v1/logistics/address/get"] = call => new JObject { ["address_list"] = Shop(data, couriers, Body(call))["Addresses"] }.ToString();
            xp.Handlers["api/v1/logistics/timeslot/get"] = call => new JObject { ["pickup_time"] = Account(data, couriers, Body(call))["PickupTimes"] }.ToString();
            xp.Handlers["api/v1/logistics/init"] = call => Init(data, couriers, Body(call));
            xp.Handlers["api/v1/logistics/order/get"] = call => Logistics(data, couriers, Body(call));
        }

        private static JObject Body(MarketCall call)
        {
            return string.IsNullOrEmpty(call.Body) ? new JObject() : JObject.Parse(call.Body);
        }

        private static JObject Order(DataStore data, JObject body, JArray orders = null)
        {
            JObject order = (orders ?? data.Load<JArray>(P, "orders")).OfType<JObject>()
                .FirstOrDefault(o => (string)o["shopid"] == (string)body["shopid"] && (string)o["ordersn"] == (string)body["ordersn"]);
            if (order == null)
            {
                throw new MarketError("error_not_exists", "order " + body["ordersn"] + " does not exist");
            }
            return order;
        }

        /// <summary>The shop's first carrier account (its addresses).</summary>
        private static JObject Shop(DataStore data, Couriers couriers, JObject body)
        {
            JObject account = data.Load<JArray>(P, "accounts").OfType<JObject>().FirstOrDefault(a => (string)a["CustomerName"] == (string)body["shopid"]);
            return account ?? couriers.Accounts(null, (string)body["shopid"])[0];
        }

        /// <summary>The shop's account with the carrier of the order the call names.</summary>
        private static JObject Account(DataStore data, Couriers couriers, JObject body)
        {
            return couriers.Accounts((string)Order(data, body)["shipping_carrier"], (string)body["shopid"])[0];
        }

        /// <summary>
        /// Arranges the order's shipment the way its carrier asks (each field the init parameters name must be given), hands out the
        /// carrier's next tracking number and keeps it with the order.
        /// </summary>
        private static string Init(DataStore data, Couriers couriers, JObject body)
        {
            JObject wanted = JObject.Parse(Account(data, couriers, body)["InitParameter"].ToString());
            foreach (JProperty way in wanted.Properties())
            {
                string given = (string)body[way.Name];
                JObject fields = string.IsNullOrEmpty(given) ? null : JObject.Parse(given);
                if (fields == null || way.Value.Any(f => string.IsNullOrEmpty((string)fields[(string)f]) || (string)fields[(string)f] == "0"))
                {
                    throw new MarketError("error_param", way.Name + " needs " + string.Join(",", way.Value));
                }
            }
            lock (data.Sync)
            {
                JArray orders = data.Load<JArray>(P, "orders");
                JObject order = Order(data, body, orders);
                JObject number = couriers.Next((string)order["shipping_carrier"], (string)body["shopid"], null, (string)order["ordersn"], order["recipient_address"]);
                order["tracking_no"] = number["LogisticCode"];
                data.Save(P, "orders", orders);
                return new JObject { ["tracking_number"] = number["LogisticCode"] }.ToString();
            }
        }

        private static string Logistics(DataStore data, Couriers couriers, JObject body)
        {
            JObject order = Order(data, body);
            JObject account = couriers.Accounts((string)order["shipping_carrier"], (string)body["shopid"])[0];
            return new JObject
            {
                ["logistics"] = new JObject
                {
                    ["tracking_no"] = order["tracking_no"],
                    ["first_mile_name"] = account["FirstMile"],
                    ["last_mile_name"] = account["LastMile"],
                    ["lane_code"] = account["LaneCode"],
                    ["service_code"] = account["ServiceCode"],
                    ["goods_to_declare"] = account["GoodsToDeclare"],
                    ["warehouse_address"] = account["WarehouseAddress"],
                    ["warehouse_id"] = account["WarehouseId"],
                    ["recipient_address"] = order["recipient_address"]
                }
            }.ToString();
        }
    }
}
