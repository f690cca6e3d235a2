// Stand-in for the Pinduoduo open platform's e-waybill (电子面单) calls that the e-waybill module's Pinduoduo presenter makes through the
// OBLALIA client: a shop's subscriptions, the standard templates, a number for each order of a shop or for a factory's distributed order,
// and their cancel; added to the Pinduoduo platform's handlers, answering in its shape.
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (pdd/): accounts.json, the shops' e-waybill subscriptions: [{"ShipperCode":"YTO" (the platform's wp_code),"CustomerName":"&lt;the
    /// shop's owner_id&gt;","WpType":1 (1: numbers limited by Balance; other types have no limit),"BranchCode","BranchName","Balance":100,
    /// "Address":{"province","city","district","detail"}}]; the numbers handed out and cancelled are kept in pdd/waybills.json (see Couriers);
    /// stdtemplates.json [{"wp_code","standard_templates":[{"standard_template_name","standard_template_url","standard_waybill_type"}]}].
    /// </summary>
    public static class PddWaybill
    {
        private const string P = "pdd";

        public static void AddTo(Platform pdd, DataStore data)
        {
            pdd.Handlers["pdd.waybill.search"] = call => Search(data, call);
            pdd.Handlers["pdd.cloudprint.stdtemplates.get"] = call => StdTemplates(data, call);
            pdd.Handlers["pdd.waybill.get"] = call => WaybillGet(data, call);
            pdd.Handlers["pdd.waybill.cancel"] = call => WaybillCancel(data, call);
            pdd.Handlers["pdd.fds.waybill.get"] = call => FdsWaybillGet(data, call);
            pdd.Handlers["pdd.fds.waybill.cancel"] = call => FdsWaybillCancel(data, call);
        }

        /// <summary>
        /// The shop's subscriptions (of the courier wp_code, or all): one per courier, its branches with their remaining numbers and address.
        /// </summary>
        private static string Search(DataStore data, MarketCall call)
        {
            string owner = DDDDOrderPrint.OwnerId(data, call);
            string wpCode = call.Form["wp_code"];
            JArray subscriptions = new JArray();
            foreach (var courier in data.Load<JArray>(P, "accounts").OfType<JObject>()
                .Where(a => Same(a, "CustomerName", owner) && (string.IsNullOrEmpty(wpCode) || Same(a, "ShipperCode", wpCode)))
                .GroupBy(a => ((string)a["ShipperCode"]).ToUpperInvariant()))
            {
                subscriptions.Add(new JObject
                {
                    ["wp_code"] = courier.Key,
                    ["wp_type"] = (string)(courier.First()["WpType"] ?? 1),
                    ["branch_account_cols"] = new JArray(courier.Select(account => new JObject
                    {
                        ["branch_code"] = account["BranchCode"],
                        ["branch_name"] = account["BranchName"],
                        ["quantity"] = (string)(account["Balance"] ?? 100000),
                        ["shipp_address_cols"] = new JArray(account["Address"] ?? new JObject())
                    }))
                });
            }
            return new JObject { ["pdd_waybill_search_response"] = new JObject { ["waybill_apply_subscription_cols"] = subscriptions } }.ToString();
        }

        /// <summary>
        /// The standard templates of the courier wp_code (of every courier without it); the platform serves them to any application.
        /// </summary>
        private static string StdTemplates(DataStore data, MarketCall call)
        {
            string wpCode = call.Form["wp_code"];
            JArray datas = new JArray(data.Load<JArray>(P, "stdtemplates").OfType<JObject>().Where(t => string.IsNullOrEmpty(wpCode) || Same(t, "wp_code", wpCode)));
            return new JObject { ["pdd_cloudprint_stdtemplates_get_response"] = new JObject { ["result"] = new JObject { ["datas"] = datas } } }.ToString();
        }

        /// <summary>
        /// One number of the shop's account of wp_code for each trade order of param_waybill_cloud_print_apply_new_request (the same orders keep
        /// their number until it is cancelled).
        /// </summary>
        private static string WaybillGet(DataStore data, MarketCall call)
        {
            string owner = DDDDOrderPrint.OwnerId(data, call);
            JObject request = DDDDOrderPrint.Params(call, "param_waybill_cloud_print_apply_new_request");
            JArray modules = new JArray();
            foreach (JObject dto in (request["trade_order_info_dtos"] as JArray ?? new JArray()).OfType<JObject>())
            {
                string orders = string.Join(",", (dto["order_info"]?["trade_order_list"] as JArray ?? new JArray()).Select(o => (string)o));
                modules.Add(Module(data, request, dto, owner, orders, dto["recipient"]));
            }
            return new JObject { ["pdd_waybill_get_response"] = new JObject { ["modules"] = modules } }.ToString();
        }

        /// <summary>
        /// The factory's number of wp_code for each distributed order of param_fds_waybill_get_request (mall_mask_id, order_mask_sn: one of its
        /// fds_orders); a package id (package_info.id) gets a number of its own.
        /// </summary>
        private static string FdsWaybillGet(DataStore data, MarketCall call)
        {
            string owner = DDDDOrderPrint.OwnerId(data, call);
            JObject request = DDDDOrderPrint.Params(call, "param_fds_waybill_get_request");
            JArray fdsOrders = data.Load<JArray>(P, "fds_orders");
            JArray modules = new JArray();
            foreach (JObject dto in (request["trade_order_info_dtos"] as JArray ?? new JArray()).OfType<JObject>())
            {
                JObject trade = (dto["order_info"]?["trade_order_list"] as JArray ?? new JArray()).OfType<JObject>().FirstOrDefault() ?? new JObject();
                JObject order = DDDDOrderPrint.Find(fdsOrders, owner, trade);
                string package = (string)dto["package_info"]?["id"];
                JObject receiver = new JObject { ["province"] = order["province"], ["city"] = order["city"], ["district"] = order["district"] };
                modules.Add(Module(data, request, dto, owner, (string)order["order_mask_sn"] + (string.IsNullOrEmpty(package) ? "" : "#" + package), receiver));
            }
            return new JObject { ["pdd_fds_waybill_get_response"] = new JObject { ["modules"] = modules } }.ToString();
        }

        private static JObject Module(DataStore data, JObject request, JObject dto, string owner, string orderCode, JToken receiver)
        {
            string wpCode = (string)request["wp_code"];
            JObject number = new Couriers(data, P).Next(wpCode, owner, null, orderCode, receiver);
            JObject printData = new JObject { ["wpCode"] = wpCode, ["waybillCode"] = number["LogisticCode"], ["sender"] = request["sender"], ["recipient"] = receiver };
            return new JObject
            {
                ["object_id"] = dto["object_id"],
                ["waybill_code"] = number["LogisticCode"],
                ["print_data"] = new JObject
                {
                    ["encryptedData"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(printData.ToString(Newtonsoft.Json.Formatting.None))),
                    ["signature"] = owner,
                    ["templateUrl"] = dto["template_url"],
                    ["ver"] = "3"
                }.ToString(Newtonsoft.Json.Formatting.None)
            };
        }

        /// <summary>
        /// Cancels a number of wp_code that the shop was handed out.
        /// </summary>
        private static string WaybillCancel(DataStore data, MarketCall call)
        {
            Cancel(data, DDDDOrderPrint.OwnerId(data, call), call.Form["wp_code"], call.Form["waybill_code"], null);
            return new JObject { ["pdd_waybill_cancel_response"] = new JObject { ["cancel_result"] = true } }.ToString();
        }

        /// <summary>
        /// Cancels the number that the factory was handed out for the distributed order order_mask_sn (pdd_fds_waybill_cancel_request);
        /// an order returned with it (回传) waits for a waybill again (status 1).
        /// </summary>
        private static string FdsWaybillCancel(DataStore data, MarketCall call)
        {
            string owner = DDDDOrderPrint.OwnerId(data, call);
            JObject p = DDDDOrderPrint.Params(call, "pdd_fds_waybill_cancel_request");
            lock (data.Sync)
            {
                JArray orders = data.Load<JArray>(P, "fds_orders");
                JObject order = DDDDOrderPrint.Find(orders, owner, p);
                Cancel(data, owner, (string)p["wp_code"], (string)p["waybill_code"], (string)p["order_mask_sn"]);
                if ((string)order["waybill_code"] == (string)p["waybill_code"])
                {
                    order["status"] = 1;
                    order.Remove("waybill_code");
                    order["updated_time"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                    data.Save(P, "fds_orders", orders);
                }
            }
            return new JObject { ["pdd_fds_waybill_cancel_response"] = new JObject { ["return_result"] = true } }.ToString();
        }

        private static void Cancel(DataStore data, string owner, string wpCode, string waybillCode, string orderCode)
        {
            JObject kept = (data.Load<JObject>(P, "waybills")["numbers"] as JArray ?? new JArray()).OfType<JObject>()
                .FirstOrDefault(n => Same(n, "ShipperCode", wpCode) && Same(n, "LogisticCode", waybillCode) && !(bool)(n["Cancelled"] ?? false));
            if (kept == null || !Same(kept, "CustomerName", owner) || (orderCode != null && !((string)kept["OrderCode"]).Split('#')[0].Equals(orderCode)))
            {
                throw new MarketError("50001", "面单号" + waybillCode + "不存在或已取消");
            }
            new Couriers(data, P).Cancel(wpCode, waybillCode);
        }

        private static bool Same(JObject item, string key, string value)
        {
            return string.Equals((string)item[key] ?? string.Empty, value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }
    }
}
