// Stand-in for the ZTO courier e-waybill service: waybill get and cancel on the shared courier data.
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts partner (the account's CustomerName in zto/accounts.json, ShipperCode "ZTO"), func (the method),
    /// content (JSON) and verify = Base64(MD5(content + CustomerPwd)).
    /// </summary>
    public partial class Zto : Platform
    {
        private readonly Couriers _couriers;

        public Zto(DataStore data) : base(data)
        {
            _couriers = new Couriers(data, "zto");
            Handlers["order.submit"] = WaybillGet;
            Handlers["order.cancel"] = WaybillCancel;
            Handlers["order.marke"] = Mark;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["func"] ?? call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["result"] = "false", ["code"] = code, ["remark"] = message }.ToString();
        }

        /// <summary>
        /// keys: the number and its mark (the receiver's city and district from "province,city,district").
        /// </summary>
        private string WaybillGet(MarketCall call)
        {
            JObject order = Content(call);
            JToken receiver = order["Receiver"] ?? new JObject();
            JObject number = _couriers.Next("ZTO", call.Form["partner"], null, (string)order["ID"], receiver);
            string[] city = ((string)receiver["City"] ?? string.Empty).Split(',');
            return new JObject
            {
                ["result"] = "true",
                ["keys"] = new JObject
                {
                    ["orderid"] = order["ID"],
                    ["mailno"] = number["LogisticCode"],
                    ["mark"] = string.Join(" ", city, System.Math.Min(1, city.Length - 1), city.Length - System.Math.Min(1, city.Length - 1))
                }
            }.ToString();
        }

        private string WaybillCancel(MarketCall call)
        {
            _couriers.Cancel("ZTO", "OrderCode", (string)Content(call)["id"]);
            return new JObject { ["result"] = "true" }.ToString();
        }

        private JObject Content(MarketCall call)
        {
            string content = call.Form["content"] ?? string.Empty;
            _couriers.Signed("ZTO", call.Form["partner"], content, call.Form["verify"]);
            try
            {
                return JObject.Parse(content);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                throw new MarketError("S03", "content is no JSON object");
            }
        }
    }
}
