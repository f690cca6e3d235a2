// Stand-in for the TMS e-waybill service: subscription (branch accounts) query, waybill get and discard on the shared courier data.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts msg_type, logistic_provider_id (the account's CustomerName in tms/accounts.json) and
    /// logistics_interface (JSON). An account may hold CpType, BranchCode, BranchName and Addresses
    /// ([{"Province","City","District","Detail"}]).
    /// </summary>
    public class Tms : Platform
    {
        private readonly Couriers _couriers;

        public Tms(DataStore data) : base(data)
        {
            _couriers = new Couriers(data, "tms");
            Handlers["TMS_WAYBILL_SUBSCRIPTION_QUERY"] = SubscriptionQuery;
            Handlers["TMS_WAYBILL_GET"] = WaybillGet;
            Handlers["TMS_WAYBILL_DISCARD"] = WaybillDiscard;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["msg_type"] ?? call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["success"] = false, ["errorCode"] = code, ["errorMsg"] = message }.ToString();
        }

        private string SubscriptionQuery(MarketCall call)
        {
            string cpCode = (string)Content(call)["cpCode"];
            JObject[] accounts = _couriers.Accounts(cpCode, call.Form["logistic_provider_id"]);
            JArray branches = new JArray(accounts.Select(a => new JObject
            {
                ["branchCode"] = a["BranchCode"],
                ["branchName"] = a["BranchName"],
                ["quantity"] = a["Balance"],
                ["shippAddressCols"] = a["Addresses"] ?? new JArray()
            }));
            JObject subscription = new JObject { ["cpCode"] = cpCode, ["cpType"] = accounts[0]["CpType"] ?? 1, ["branchAccountCols"] = branches };
            return new JObject { ["success"] = true, ["waybillApplySubscriptionCols"] = new JArray(subscription) }.ToString();
        }

        /// <summary>
        /// One number for each trade order of the call (objectId), with its print data (routing from the branch and the recipient).
        /// </summary>
        private string WaybillGet(MarketCall call)
        {
            JObject content = Content(call);
            string cpCode = (string)content["cpCode"];
            string provider = call.Form["logistic_provider_id"];
            JObject account = _couriers.Accounts(cpCode, provider)[0];
            JArray answers = new JArray();
            foreach (JObject trade in (content["tradeOrderInfoDtos"] as JArray ?? new JArray()).OfType<JObject>())
            {
                JObject number = _couriers.Next(cpCode, provider, null, (string)trade["objectId"], trade["recipient"]);
                JToken address = trade.SelectToken("recipient.address") ?? new JObject();
                JObject printData = new JObject
                {
                    ["data"] = new JObject
                    {
                        ["waybillCode"] = number["LogisticCode"],
                        ["recipient"] = trade["recipient"],
                        ["sender"] = content["sender"],
                        ["routingInfo"] = new JObject
                        {
                            ["consolidation"] = new JObject { ["name"] = (string)address["province"] + (string)address["city"], ["code"] = address["city"] },
                            ["origin"] = new JObject { ["name"] = account["BranchName"], ["code"] = account["BranchCode"] },
                            ["sortation"] = new JObject { ["name"] = (string)address["city"] + (string)address["district"] },
                            ["routeCode"] = address["district"]
                        },
                        ["shippingOption"] = new JObject { ["code"] = cpCode, ["title"] = cpCode }
                    },
                    ["templateURL"] = trade["templateUrl"]
                };
                answers.Add(new JObject
                {
                    ["objectId"] = trade["objectId"],
                    ["waybillCode"] = number["LogisticCode"],
                    ["printData"] = printData.ToString(Newtonsoft.Json.Formatting.None)
                });
            }
            return new JObject { ["success"] = true, ["waybillCloudPrintResponseList"] = answers }.ToString();
        }

        private string WaybillDiscard(MarketCall call)
        {
            JObject content = Content(call);
            _couriers.Accounts((string)content["cpCode"], call.Form["logistic_provider_id"]);
            _couriers.Cancel((string)content["cpCode"], (string)content["waybillCode"]);
            return new JObject { ["success"] = true, ["discardResult"] = true }.ToString();
        }

        private static JObject Content(MarketCall call)
        {
            try
            {
                return JObject.Parse(call.Form["logistics_interface"] ?? string.Empty);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                throw new MarketError("S01", "logistics_interface is no JSON object");
            }
        }
    }
}
