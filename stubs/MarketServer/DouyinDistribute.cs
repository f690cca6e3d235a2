// Stand-in for the Douyin shop open platform's supplier distribution calls that the Douyin shop order tool (DYXDORDER) makes through the
// JALDATRO client (订单分流供应商): iop.sellerSupplierList, iop.sellerDistribute, iop.sellerCancleDistribute; added to the Douyin platform's
// handlers, answering in its shape.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (douyin/): suppliers.json [{"shop_id" (the seller's),"supplier_shop_id","supplier_shop_name","bind_status" (2 bound)}];
    /// a distributed order of orders.json keeps "supplier_shop_id". iop.sellerSupplierList takes page (from 0), page_size and bind_status
    /// (a list); iop.sellerDistribute takes distribute_order_list [{supplier_shop_id, distr_order_id}] and answers each order's err_no
    /// (an order of another shop, not 备货中, or a supplier not bound to the shop is refused); iop.sellerCancleDistribute takes
    /// distr_order_ids and answers succ_distr_order_ids and fail_distr_order_ids {id: reason} (an order not distributed fails).
    /// </summary>
    public static class DouyinDistribute
    {
        private const string P = "douyin";

        public static void AddTo(Platform douyin, DataStore data)
        {
            douyin.Handlers["iop.sellerSupplierList"] = call => SupplierList(data, call);
            douyin.Handlers["iop.sellerDistribute"] = call => Distribute(data, call);
            douyin.Handlers["iop.sellerCancleDistribute"] = call => CancelDistribute(data, call);
        }

        private static string ShopId(DataStore data, MarketCall call)
        {
            string token = call.Form["access_token"];
            JObject shop = data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(token) && (string)s["access_token"] == token);
            if (shop == null)
            {
                throw new MarketError("30001", "access_token不存在或已过期");
            }
            return (string)shop["shop_id"];
        }

        /// <summary>
        /// The parameter of that name, where the client sent a list as its JSON text.
        /// </summary>
        private static JArray ListParam(MarketCall call, string name)
        {
            string json = call.Form["param_json"];
            JToken value = string.IsNullOrEmpty(json) ? null : JObject.Parse(json)[name];
            if (value != null && value.Type == JTokenType.String)
            {
                string text = (string)value;
                value = string.IsNullOrEmpty(text) ? null : JArray.Parse(text);
            }
            return value as JArray ?? new JArray();
        }

        private static string Success(JToken data)
        {
            return new JObject { ["err_no"] = 0, ["message"] = "success", ["data"] = data }.ToString();
        }

        private static List<JObject> Suppliers(DataStore data, string shopId)
        {
            return data.Load<JArray>(P, "suppliers").OfType<JObject>().Where(s => (string)s["shop_id"] == shopId).ToList();
        }

        private static string SupplierList(DataStore data, MarketCall call)
        {
            string shopId = ShopId(data, call);
            string json = call.Form["param_json"];
            JObject p = string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
            int page = (int)Taobao.ParseLong((string)p["page"], 0), size = (int)Taobao.ParseLong((string)p["page_size"], 100);
            List<string> states = ListParam(call, "bind_status").Select(s => (string)s).ToList();
            List<JObject> suppliers = Suppliers(data, shopId).Where(s => states.Count == 0 || states.Contains((string)s["bind_status"])).ToList();
            return Success(new JObject { ["supplier_shop_list"] = new JArray(suppliers.Skip(page * size).Take(size)), ["page"] = page, ["page_size"] = size, ["total"] = suppliers.Count });
        }

        private static string Distribute(DataStore data, MarketCall call)
        {
            string shopId = ShopId(data, call);
            JArray orders = data.Load<JArray>(P, "orders");
            List<JObject> bound = Suppliers(data, shopId).Where(s => (string)s["bind_status"] == "2").ToList();
            JArray results = new JArray();
            foreach (JObject item in ListParam(call, "distribute_order_list").OfType<JObject>())
            {
                string orderId = (string)item["distr_order_id"], supplierId = (string)item["supplier_shop_id"];
                JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["order_id"] == orderId && (string)o["shop_id"] == shopId);
                string message = order == null ? "订单不存在" : (int)order["order_status"] != 2 ? "订单状态不允许分配" : !bound.Any(s => (string)s["supplier_shop_id"] == supplierId) ? "供应商未绑定" : null;
                if (message == null)
                {
                    order["supplier_shop_id"] = item["supplier_shop_id"];
                }
                results.Add(new JObject { ["supplier_shop_id"] = item["supplier_shop_id"], ["distr_order_id"] = orderId, ["err_no"] = message == null ? 0 : 1, ["message"] = message ?? "success" });
            }
            data.Save(P, "orders", orders);
            return Success(new JObject { ["distribute_order_reuslts"] = results });
        }

        private static string CancelDistribute(DataStore data, MarketCall call)
        {
            string shopId = ShopId(data, call);
            JArray orders = data.Load<JArray>(P, "orders");
            JArray succeeded = new JArray();
            JObject failed = new JObject();
            foreach (string orderId in ListParam(call, "distr_order_ids").Select(o => (string)o))
            {
                JObject order = orders.OfType<JObject>().FirstOrDefault(o => (string)o["order_id"] == orderId && (string)o["shop_id"] == shopId);
                if (order == null || order["supplier_shop_id"] == null)
                {
                    failed[orderId] = "订单未分配代发";
                    continue;
                }
                order.Remove("supplier_shop_id");
                succeeded.Add(orderId);
            }
            data.Save(P, "orders", orders);
            return Success(new JObject { ["succ_distr_order_ids"] = succeeded, ["fail_distr_order_ids"] = failed });
        }
    }
}
