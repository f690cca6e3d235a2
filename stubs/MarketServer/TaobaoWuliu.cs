// Stand-in for the Taobao open platform: the older e-waybill of a Taobao shop (taobao.wlb.waybill.i.search, .get, .fullupdate, .print, .cancel, .product, .distributeinfo) and the package code (taobao.ma.packcode.create).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The same seller's courier accounts (taobao/accounts.json, see TaobaoCainiao.cs) and numbers (taobao/waybills.json, see Couriers);
    /// each request is one JSON text parameter (waybill_apply_request, waybill_apply_new_request, ...).
    /// A courier's product types are in taobao/waybillproducts.json [{"cp_code","code","name"}]; package codes made are kept in taobao/packcodes.json.
    /// </summary>
    public partial class Taobao
    {
        private void AddWuliuHandlers()
        {
            Handlers["taobao.wlb.waybill.i.search"] = WlbWaybillSearch;
            Handlers["taobao.wlb.waybill.i.get"] = WlbWaybillGet;
            Handlers["taobao.wlb.waybill.i.fullupdate"] = WlbWaybillFullupdate;
            Handlers["taobao.wlb.waybill.i.print"] = WlbWaybillPrint;
            Handlers["taobao.wlb.waybill.i.cancel"] = WlbWaybillCancel;
            Handlers["taobao.wlb.waybill.i.product"] = WlbWaybillProduct;
            Handlers["taobao.wlb.waybill.i.distributeinfo"] = WlbWaybillDistributeinfo;
            Handlers["taobao.ma.packcode.create"] = MaPackcodeCreate;
        }

        /// <summary>
        /// The seller's subscription of cp_code: its branches with the numbers left and their shipping addresses (numbered 1.. in the account's order).
        /// </summary>
        private string WlbWaybillSearch(MarketCall call)
        {
            string nick = (string)Seller(call)["nick"];
            string cpCode = (string)Json(call, "waybill_apply_request")["cp_code"];
            JObject[] accounts = Data.Load<JArray>(P, "accounts").OfType<JObject>()
                .Where(a => Same(a, "CustomerName", nick) && Same(a, "ShipperCode", cpCode)).ToArray();
            JArray subscriptions = new JArray();
            if (accounts.Length > 0)
            {
                int addressId = 0;
                subscriptions.Add(new JObject
                {
                    ["cp_code"] = cpCode,
                    ["cp_type"] = accounts[0]["CpType"] ?? 2,
                    ["branch_account_cols"] = new JArray(accounts.Select(a => new JObject
                    {
                        ["branch_code"] = a["BranchCode"],
                        ["branch_name"] = a["BranchName"],
                        ["quantity"] = a["Balance"] ?? 100000,
                        ["shipp_address_cols"] = new JArray(Address(a["Address"] as JObject ?? new JObject(), ++addressId))
                    }))
                });
            }
            return Answer(call, new JObject { ["subscribtions"] = subscriptions });
        }

        /// <summary>
        /// One number of the seller's cp_code account for each entry of trade_order_info_cols (its trade_order_list keeps its number until it is cancelled).
        /// </summary>
        private string WlbWaybillGet(MarketCall call)
        {
            string nick = (string)Seller(call)["nick"];
            JObject request = Json(call, "waybill_apply_new_request");
            string cpCode = (string)request["cp_code"];
            JObject account = new Couriers(Data, P).Accounts(cpCode, nick)[0];
            JArray cols = new JArray();
            foreach (JObject info in (request["trade_order_info_cols"] as JArray ?? new JArray()).OfType<JObject>())
            {
                JObject number = new Couriers(Data, P).Next(cpCode, nick, null, Orders(info), info["consignee_address"]);
                JObject tradeOrder = TradeOrderInfo(info);
                cols.Add(new JObject
                {
                    ["waybill_code"] = number["LogisticCode"],
                    ["short_address"] = tradeOrder["short_address"],
                    ["package_center_code"] = cpCode + "-" + info["consignee_address"]?["province"],
                    ["package_center_name"] = info["consignee_address"]?["province"],
                    ["shipping_branch_code"] = account["BranchCode"],
                    ["shipping_branch_name"] = account["BranchName"],
                    ["trade_order_info"] = tradeOrder
                });
            }
            return Answer(call, new JObject { ["waybill_apply_new_cols"] = cols });
        }

        /// <summary>
        /// The number that the trade_order_list holds takes the new receiver.
        /// </summary>
        private string WlbWaybillFullupdate(MarketCall call)
        {
            JObject request = Json(call, "waybill_apply_full_update_request");
            JObject number = Number(call, (string)request["cp_code"], "OrderCode", Orders(request));
            lock (Data.Sync)
            {
                JObject waybills = Data.Load<JObject>(P, "waybills");
                JObject kept = ((JArray)waybills["numbers"]).OfType<JObject>().First(n => Same(n, "LogisticCode", (string)number["LogisticCode"]) && Same(n, "ShipperCode", (string)number["ShipperCode"]));
                kept["Receiver"] = request["consignee_address"];
                Data.Save(P, "waybills", waybills);
            }
            return Answer(call, new JObject
            {
                ["waybill_apply_update_info"] = new JObject { ["waybill_code"] = number["LogisticCode"], ["trade_order_info"] = TradeOrderInfo(request) }
            });
        }

        /// <summary>
        /// A notice for each waybill of print_check_info_cols that the seller was not handed out, or that is cancelled; none for the others.
        /// </summary>
        private string WlbWaybillPrint(MarketCall call)
        {
            JObject request = Json(call, "waybill_apply_print_check_request");
            JArray infos = new JArray();
            foreach (JObject info in (request["print_check_info_cols"] as JArray ?? new JArray()).OfType<JObject>())
            {
                JObject check = new JObject { ["waybill_code"] = info["waybill_code"] };
                try
                {
                    Number(call, (string)request["cp_code"], "LogisticCode", (string)info["waybill_code"]);
                }
                catch (MarketError ex)
                {
                    check["notice_message"] = ex.Message;
                }
                infos.Add(check);
            }
            return Answer(call, new JObject { ["waybill_apply_print_check_infos"] = infos });
        }

        private string WlbWaybillCancel(MarketCall call)
        {
            JObject request = Json(call, "waybill_apply_cancel_request");
            JObject number = Number(call, (string)request["cp_code"], "LogisticCode", (string)request["waybill_code"]);
            new Couriers(Data, P).Cancel((string)number["ShipperCode"], (string)number["LogisticCode"]);
            return Answer(call, new JObject { ["cancel_result"] = true });
        }

        private string WlbWaybillProduct(MarketCall call)
        {
            return ProductTypes(call, (string)Json(call, "waybill_product_type_request")["cp_code"]);
        }

        /// <summary>
        /// The courier's product types (taobao/waybillproducts.json), as this call and cainiao.waybill.ii.product answer them.
        /// </summary>
        private string ProductTypes(MarketCall call, string cpCode)
        {
            return Answer(call, new JObject
            {
                ["product_types"] = new JArray(Data.Load<JArray>(P, "waybillproducts").OfType<JObject>().Where(p => Same(p, "cp_code", cpCode))
                    .Select(p => new JObject { ["code"] = p["code"], ["name"] = p["name"] }))
            });
        }

        /// <summary>
        /// The sorting of each waybill of address_pairs (the seller's, not cancelled): package centre by the consignee's province, short address its city and area.
        /// </summary>
        private string WlbWaybillDistributeinfo(MarketCall call)
        {
            JObject request = Json(call, "waybill_distribute_info_request");
            JArray infos = new JArray();
            foreach (JObject pair in (request["address_pairs"] as JArray ?? new JArray()).OfType<JObject>())
            {
                JObject info = new JObject { ["waybill_code"] = pair["waybill_code"] };
                try
                {
                    Number(call, (string)request["cp_code"], "LogisticCode", (string)pair["waybill_code"]);
                    JToken to = pair["consignee_address"] ?? new JObject();
                    info["package_center_code"] = request["cp_code"] + "-" + to["province"];
                    info["package_center_name"] = to["province"];
                    info["short_address"] = to["city"] + " " + to["area"];
                }
                catch (MarketError ex)
                {
                    info["error_msg"] = ex.Message;
                }
                infos.Add(info);
            }
            return Answer(call, new JObject { ["waybill_distribute_info_response"] = new JObject { ["waybill_distribute_infos"] = infos } });
        }

        /// <summary>
        /// A new package code of the seller, kept, and the link to its QR code picture.
        /// </summary>
        private string MaPackcodeCreate(MarketCall call)
        {
            string nick = (string)Seller(call)["nick"];
            lock (Data.Sync)
            {
                JArray codes = Data.Load<JArray>(P, "packcodes");
                string code = "PC" + (codes.Count + 1).ToString("D8");
                codes.Add(new JObject { ["nick"] = nick, ["code"] = code, ["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                Data.Save(P, "packcodes", codes);
                return Answer(call, new JObject { ["qrcodeurl"] = "http://" + call.Host + "/taobao/packcode/" + code + ".png" });
            }
        }

        private static JObject Json(MarketCall call, string name)
        {
            try
            {
                return JObject.Parse(call.Form[name] ?? "{}");
            }
            catch (Newtonsoft.Json.JsonException)
            {
                throw new MarketError("41|isv.invalid-parameter", name + " is no JSON object");
            }
        }

        private static string Orders(JObject info)
        {
            return string.Join(",", (info["trade_order_list"] as JArray ?? new JArray()).Select(o => (string)o));
        }

        /// <summary>
        /// The seller's number of cp_code, not cancelled, whose field has this value; refused when there is none.
        /// </summary>
        private JObject Number(MarketCall call, string cpCode, string field, string value)
        {
            string nick = (string)Seller(call)["nick"];
            JObject kept = (Data.Load<JObject>(P, "waybills")["numbers"] as JArray ?? new JArray()).OfType<JObject>()
                .FirstOrDefault(n => Same(n, "ShipperCode", cpCode) && Same(n, field, value) && Same(n, "CustomerName", nick) && !(bool)(n["Cancelled"] ?? false));
            if (kept == null)
            {
                throw new MarketError("15|isv.waybill-not-exist", "面单号" + value + "不存在或已取消");
            }
            return kept;
        }

        private static JObject TradeOrderInfo(JObject info)
        {
            JToken to = info["consignee_address"] ?? new JObject();
            return new JObject
            {
                ["trade_order_list"] = info["trade_order_list"],
                ["consignee_name"] = info["consignee_name"],
                ["consignee_address"] = to,
                ["short_address"] = to["city"] + " " + to["area"]
            };
        }

        private static JObject Address(JObject address, int id)
        {
            return new JObject
            {
                ["waybill_address_id"] = id,
                ["province"] = address["province"],
                ["city"] = address["city"],
                ["area"] = address["district"],
                ["address_detail"] = address["detail"]
            };
        }
    }
}
