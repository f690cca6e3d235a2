// Stand-in for the Douyin open platform's e-waybill calls that the e-waybill module (DzmdInfo's Douyin presenters, the print records) makes
// through the JALDATRO client: a shop's courier branches (logistics.listShopNetsite), the courier templates (logistics.templateList), a
// number for each order (logistics.newCreateOrder), its print data (logistics.waybillApply) and its cancel (logistics.cancelOrder);
// added to the Douyin platform's handlers, answering in its shape, the numbers kept with the shared courier data (Couriers).
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (douyin/): accounts.json [{"ShipperCode" (the courier's Douyin code, e.g. "yuantong"),"CustomerName" (the shop_id of shops.json),
    /// "NetsiteCode","NetsiteName","CompanyType" (1 直营 … 2 加盟: the branch's Balance counts),"Balance","SenderAddress":[{"province_name",
    /// "city_name","district_name","street_name","detail_address"}]}], templates.json [{"logistics_code","template_infos":[{"template_code",
    /// "template_name","template_url","template_type" (1 一联, 2 二联)}]}]; numbers in waybills.json (Couriers).
    /// </summary>
    public static class DouyinWaybill
    {
        private const string P = "douyin";

        public static void AddTo(Platform douyin, DataStore data)
        {
            Couriers couriers = new Couriers(data, P);
            douyin.Handlers["logistics.listShopNetsite"] = call => ListShopNetsite(data, couriers, call);
            douyin.Handlers["logistics.templateList"] = call => TemplateList(data, call);
            douyin.Handlers["logistics.newCreateOrder"] = call => NewCreateOrder(data, couriers, call);
            douyin.Handlers["logistics.waybillApply"] = call => WaybillApply(data, call);
            douyin.Handlers["logistics.cancelOrder"] = call => CancelOrder(data, couriers, call);
        }

        private static JObject Params(MarketCall call)
        {
            string json = call.Form["param_json"];
            return string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
        }

        /// <summary>A parameter the client sends as JSON text inside param_json, or as JSON itself.</summary>
        private static JToken Json(JToken value)
        {
            return value != null && value.Type == JTokenType.String ? JToken.Parse((string)value) : value;
        }

        private static string Success(JToken data)
        {
            return new JObject { ["err_no"] = 0, ["message"] = "success", ["data"] = data }.ToString();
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
        /// The shop's branches of the courier, each with its numbers left and sender addresses.
        /// </summary>
        private static string ListShopNetsite(DataStore data, Couriers couriers, MarketCall call)
        {
            string code = (string)Params(call)["logistics_code"];
            JObject[] accounts = couriers.Accounts(code, ShopId(data, call));
            return Success(new JObject
            {
                ["logistics_code"] = code,
                ["company_type"] = accounts[0]["CompanyType"] ?? 2,
                ["netsites"] = new JArray(accounts.Select(a => new JObject
                {
                    ["netsite_code"] = a["NetsiteCode"],
                    ["netsite_name"] = a["NetsiteName"],
                    ["amount"] = (string)a["Balance"],
                    ["sender_address"] = a["SenderAddress"] ?? new JArray()
                }))
            });
        }

        private static string TemplateList(DataStore data, MarketCall call)
        {
            ShopId(data, call);
            return Success(new JObject { ["template_data"] = data.Load<JArray>(P, "templates") });
        }

        /// <summary>
        /// The next number of the courier for each order of the call (a refused one, e.g. no branch or no balance, goes to err_infos),
        /// with the routing from the receiver's address.
        /// </summary>
        private static string NewCreateOrder(DataStore data, Couriers couriers, MarketCall call)
        {
            string shopId = ShopId(data, call);
            JObject p = Params(call);
            string code = (string)p["logistics_code"];
            JArray bills = new JArray(), errors = new JArray();
            foreach (JObject order in (Json(p["order_infos"]) as JArray ?? new JArray()).OfType<JObject>())
            {
                JToken receiver = order["receiver_info"];
                try
                {
                    JObject number = couriers.Next(code, shopId, null, (string)order["order_id"], receiver);
                    JToken address = receiver == null ? new JObject() : receiver["address"] ?? new JObject();
                    bills.Add(new JObject
                    {
                        ["order_id"] = order["order_id"],
                        ["pack_id"] = order["pack_id"],
                        ["track_no"] = number["LogisticCode"],
                        ["sort_code"] = (string)address["city_name"] + "-" + (string)address["district_name"],
                        ["package_center_code"] = (string)address["province_name"],
                        ["package_center_name"] = (string)address["province_name"] + "集包",
                        ["short_address_code"] = (string)address["district_name"]
                    });
                }
                catch (MarketError e)
                {
                    errors.Add(new JObject { ["order_id"] = order["order_id"], ["pack_id"] = order["pack_id"], ["err_code"] = e.Code, ["err_msg"] = e.Message });
                }
            }
            return Success(new JObject { ["ebill_infos"] = bills, ["err_infos"] = errors });
        }

        /// <summary>
        /// The print data of numbers handed out to the shop and not cancelled: the number's record as JSON, signed with the shop's token.
        /// </summary>
        private static string WaybillApply(DataStore data, MarketCall call)
        {
            string shopId = ShopId(data, call);
            List<JObject> numbers = (data.Load<JObject>(P, "waybills")["numbers"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            JArray infos = new JArray(), errors = new JArray();
            foreach (JObject apply in (Json(Params(call)["waybill_applies"]) as JArray ?? new JArray()).OfType<JObject>())
            {
                JObject number = numbers.FirstOrDefault(n => (string)n["LogisticCode"] == (string)apply["track_no"] && (string)n["CustomerName"] == shopId
                    && !(bool)(n["Cancelled"] ?? false));
                if (number == null)
                {
                    errors.Add(new JObject { ["track_no"] = apply["track_no"], ["err_code"] = "105", ["err_msg"] = "运单号不存在或已取消" });
                    continue;
                }
                infos.Add(new JObject
                {
                    ["order_id"] = number["OrderCode"],
                    ["track_no"] = number["LogisticCode"],
                    ["print_data"] = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(number.ToString(Newtonsoft.Json.Formatting.None))),
                    ["sign"] = call.Form["access_token"] + "-" + number["LogisticCode"]
                });
            }
            return Success(new JObject { ["waybill_infos"] = infos, ["err_infos"] = errors });
        }

        private static string CancelOrder(DataStore data, Couriers couriers, MarketCall call)
        {
            string shopId = ShopId(data, call);
            JObject p = Params(call);
            string code = (string)p["logistics_code"];
            couriers.Accounts(code, shopId);
            couriers.Cancel(code, (string)p["track_no"]);
            return Success(new JObject { ["cancel_result"] = new JObject { ["success"] = true } });
        }
    }
}
