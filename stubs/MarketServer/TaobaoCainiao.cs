// Stand-in for the Taobao open platform: the cainiao e-waybill of a Taobao shop (cainiao.waybill.ii.search, .get, .cancel, .product).
using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The seller's cainiao subscriptions are courier accounts named by the shop's nick, in taobao/accounts.json:
    /// [{"ShipperCode":"YTO","CustomerName":"&lt;nick&gt;","CpType":2,"BranchCode":"..","BranchName":"..","Balance":100,
    ///   "Address":{"province","city","district","detail"}}] (a missing Balance is no limit; CpType 1 direct, 2 franchised);
    /// the numbers handed out and recycled are kept in taobao/waybills.json (see Couriers).
    /// </summary>
    public partial class Taobao
    {
        private void AddCainiaoHandlers()
        {
            Handlers["cainiao.waybill.ii.search"] = WaybillSearch;
            Handlers["cainiao.waybill.ii.get"] = WaybillGet;
            Handlers["cainiao.waybill.ii.cancel"] = WaybillCancel;
            Handlers["cainiao.waybill.ii.product"] = call => ProductTypes(call, call.Form["cp_code"]);
        }

        /// <summary>
        /// The seller's subscriptions (of the courier cp_code, or all): one per courier, its branches with their remaining numbers and address.
        /// </summary>
        private string WaybillSearch(MarketCall call)
        {
            string nick = (string)Seller(call)["nick"];
            string cpCode = call.Form["cp_code"];
            JArray subscriptions = new JArray();
            foreach (var courier in Data.Load<JArray>(P, "accounts").OfType<JObject>()
                .Where(a => Same(a, "CustomerName", nick) && (string.IsNullOrEmpty(cpCode) || Same(a, "ShipperCode", cpCode)))
                .GroupBy(a => ((string)a["ShipperCode"]).ToUpperInvariant()))
            {
                JArray branches = new JArray();
                foreach (JObject account in courier)
                {
                    JObject address = account["Address"] as JObject ?? new JObject();
                    branches.Add(new JObject
                    {
                        ["branch_code"] = account["BranchCode"],
                        ["branch_name"] = account["BranchName"],
                        ["quantity"] = account["Balance"] ?? 100000,
                        ["shipp_address_cols"] = new JArray(new JObject
                        {
                            ["province"] = address["province"],
                            ["city"] = address["city"],
                            ["district"] = address["district"],
                            ["detail"] = address["detail"]
                        })
                    });
                }
                subscriptions.Add(new JObject
                {
                    ["cp_code"] = courier.Key,
                    ["cp_type"] = courier.First()["CpType"] ?? 2,
                    ["branch_account_cols"] = branches
                });
            }
            return Answer(call, new JObject { ["waybill_apply_subscription_cols"] = subscriptions });
        }

        /// <summary>
        /// One number of the seller's account of cp_code for each order of param_waybill_cloud_print_apply_new_request
        /// (the same order, its order_info's trade_order_list, else its object_id, keeps its number until it is recycled: each parcel of a
        /// split order names its own); the print data is the waybill's fields as the cloud print takes them.
        /// </summary>
        private string WaybillGet(MarketCall call)
        {
            string nick = (string)Seller(call)["nick"];
            JObject request = JObject.Parse(call.Form["param_waybill_cloud_print_apply_new_request"] ?? "{}");
            string cpCode = (string)request["cp_code"];
            Couriers couriers = new Couriers(Data, P);
            JArray modules = new JArray();
            foreach (JObject dto in (request["trade_order_info_dtos"] as JArray ?? new JArray()).OfType<JObject>())
            {
                string orders = string.Join(",", (dto["order_info"]?["trade_order_list"] as JArray ?? new JArray()).Select(o => (string)o));
                JObject number = couriers.Next(cpCode, nick, null, orders.Length > 0 ? orders : (string)dto["object_id"], dto["recipient"]);
                JObject data = new JObject
                {
                    ["cpCode"] = cpCode,
                    ["waybillCode"] = number["LogisticCode"],
                    ["sender"] = request["sender"],
                    ["recipient"] = dto["recipient"]
                };
                modules.Add(new JObject
                {
                    ["object_id"] = dto["object_id"],
                    ["waybill_code"] = number["LogisticCode"],
                    ["print_data"] = new JObject
                    {
                        ["encryptedData"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(data.ToString(Newtonsoft.Json.Formatting.None))),
                        ["signature"] = nick,
                        ["templateURL"] = dto["template_url"],
                        ["ver"] = "waybill_print_secret_version_1"
                    }.ToString(Newtonsoft.Json.Formatting.None)
                });
            }
            return Answer(call, new JObject { ["modules"] = modules });
        }

        /// <summary>
        /// Recycles a number of cp_code that the seller was handed out: it is marked cancelled.
        /// </summary>
        private string WaybillCancel(MarketCall call)
        {
            string nick = (string)Seller(call)["nick"];
            string cpCode = call.Form["cp_code"];
            string waybillCode = call.Form["waybill_code"];
            JObject kept = (Data.Load<JObject>(P, "waybills")["numbers"] as JArray ?? new JArray()).OfType<JObject>()
                .FirstOrDefault(n => Same(n, "ShipperCode", cpCode) && Same(n, "LogisticCode", waybillCode));
            if (kept == null || !Same(kept, "CustomerName", nick))
            {
                throw new MarketError("15|isv.waybill-not-exist", "面单号" + waybillCode + "不存在");
            }
            new Couriers(Data, P).Cancel(cpCode, waybillCode);
            return Answer(call, new JObject { ["cancel_result"] = true });
        }

        private static bool Same(JObject item, string key, string value)
        {
            return string.Equals((string)item[key] ?? string.Empty, value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }
    }
}
