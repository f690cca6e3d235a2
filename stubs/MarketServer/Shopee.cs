// Stand-in for the Shopee (虾皮) partner API: the shop's info, orders by status and creation time or by update time with paging, the orders' details and an item's pictures.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The ShopeeSDK client posts the request's fields with partner_id, shopid and timestamp as a JSON body to the API path
    /// (the method); the answer is the data itself, {"error":&lt;code&gt;,"msg":&lt;text&gt;} when refused.
    /// Data (xp/): shops.json [{"shopid","shop_name","country","status"}]; orders.json [{"shopid", then the order as the detail call
    /// gives it: "ordersn","order_status" (UNPAID, READY_TO_SHIP, SHIPPED, COMPLETED, CANCELLED, ...),"create_time","update_time","pay_time"
    /// (Unix seconds),"total_amount","actual_shipping_cost","message_to_seller","note","tracking_no","shipping_carrier","buyer_username",
    /// "recipient_address":{"name","phone","zipcode","country","state","city","district","full_address"},"items":[{"item_id","item_name",
    /// "item_sku","variation_id","variation_name","variation_sku","variation_quantity_purchased","variation_original_price"}]}];
    /// items.json [{"shopid","item_id","images":[url,...]}].
    /// </summary>
    public class Shopee : Platform
    {
        private const string P = "xp";

        public Shopee(DataStore data) : base(data)
        {
            Handlers["api/v1/shop/get"] = ShopGet;
            Handlers["api/v1/orders/get"] = OrdersByStatus;
            Handlers["api/v1/orders/basics"] = OrdersList;
            Handlers["api/v1/orders/detail"] = Detail;
            Handlers["api/v1/item/get"] = ItemGet;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["error"] = code, ["msg"] = message }.ToString();
        }

        private static JObject Body(MarketCall call)
        {
            return string.IsNullOrEmpty(call.Body) ? new JObject() : JObject.Parse(call.Body);
        }

        /// <summary>
        /// The shop the call's shopid names; refused as an unauthorised shop when there is none.
        /// </summary>
        private JObject Shop(JObject body)
        {
            string shopId = (string)body["shopid"];
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(shopId) && (string)s["shopid"] == shopId);
            if (shop == null)
            {
                throw new MarketError("error_auth", "No partner_id and shopid binding.");
            }
            return shop;
        }

        private IEnumerable<JObject> Orders(JObject shop)
        {
            return Data.Load<JArray>(P, "orders").OfType<JObject>().Where(o => (string)o["shopid"] == (string)shop["shopid"]);
        }

        private static bool InWindow(JObject order, string field, JObject body, string from, string to)
        {
            long time = (long?)order[field] ?? 0;
            return (body[from] == null || time >= (long)body[from]) && (body[to] == null || time <= (long)body[to]);
        }

        /// <summary>
        /// One page (pagination_offset, pagination_entries_per_page, 100 when not given) of the orders in their basic form, and whether more follow.
        /// </summary>
        private static string Page(IEnumerable<JObject> orders, JObject body)
        {
            List<JObject> all = orders.ToList();
            int offset = (int?)body["pagination_offset"] ?? 0;
            int size = (int?)body["pagination_entries_per_page"] ?? 100;
            JArray page = new JArray(all.Skip(offset).Take(size).Select(o => new JObject
            {
                ["ordersn"] = o["ordersn"],
                ["order_status"] = o["order_status"],
                ["update_time"] = o["update_time"]
            }));
            return new JObject { ["orders"] = page, ["more"] = offset + size < all.Count, ["request_id"] = Guid.NewGuid().ToString("N") }.ToString();
        }

        private string ShopGet(MarketCall call)
        {
            JObject shop = Shop(Body(call));
            return new JObject
            {
                ["shop_id"] = shop["shopid"],
                ["shop_name"] = shop["shop_name"],
                ["country"] = shop["country"],
                ["status"] = shop["status"] ?? "NORMAL",
                ["sip_a_shops"] = new JArray()
            }.ToString();
        }

        private string OrdersByStatus(MarketCall call)
        {
            JObject body = Body(call);
            JObject shop = Shop(body);
            string status = (string)body["order_status"];
            IEnumerable<JObject> orders = Orders(shop).Where(o => (string.IsNullOrEmpty(status) || status == "ALL" || (string)o["order_status"] == status)
                && InWindow(o, "create_time", body, "create_time_from", "create_time_to"));
            return Page(orders, body);
        }

        private string OrdersList(MarketCall call)
        {
            JObject body = Body(call);
            JObject shop = Shop(body);
            IEnumerable<JObject> orders = Orders(shop).Where(o => InWindow(o, "create_time", body, "create_time_from", "create_time_to")
                && InWindow(o, "update_time", body, "update_time_from", "update_time_to"));
            return Page(orders, body);
        }

        /// <summary>
        /// The orders named in ordersn_list (a JSON array, or its text); unknown numbers are left out.
        /// </summary>
        private string Detail(MarketCall call)
        {
            JObject body = Body(call);
            JObject shop = Shop(body);
            JToken list = body["ordersn_list"];
            if (list != null && list.Type == JTokenType.String)
            {
                list = JToken.Parse((string)list);
            }
            HashSet<string> wanted = new HashSet<string>((list as JArray ?? new JArray()).Select(t => (string)t));
            JArray orders = new JArray(Orders(shop).Where(o => wanted.Contains((string)o["ordersn"])).Select(o =>
            {
                JObject order = (JObject)o.DeepClone();
                order.Remove("shopid");
                return order;
            }));
            return new JObject { ["orders"] = orders, ["request_id"] = Guid.NewGuid().ToString("N") }.ToString();
        }
   
        private string ItemGet(MarketCall call)
        {
            JObject body = Body(call);
            JObject shop = Shop(body);
            string itemId = (string)body["item_id"];
            JObject item = Data.Load<JArray>(P, "items").OfType<JObject>().FirstOrDefault(i => (string)i["shopid"] == (string)shop["shopid"] && (string)i["item_id"] == itemId);
            if (item == null)
            {
                throw new MarketError("error_not_exists", "Item not found: " + itemId);
            }
            return new JObject { ["item"] = new JObject { ["item_id"] = item["item_id"], ["images"] = item["images"] ?? new JArray() }, ["request_id"] = Guid.NewGuid().ToString("N") }.ToString();
        }
    }
}
