// Stand-in for the AN (Anneng) courier e-waybill service: waybill get (normal and must-accept) and cancel on the shared courier data.
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The client posts the request as JSON to anneng/&lt;method&gt;; the account is the AN account whose CustomerName is the
    /// request's customerCode (anneng/accounts.json, ShipperCode "AN").
    /// </summary>
    public class Anneng : Platform
    {
        private readonly Couriers _couriers;

        public Anneng(DataStore data) : base(data)
        {
            _couriers = new Couriers(data, "anneng");
            Handlers["submit"] = WaybillGet;
            Handlers["mustSubmit"] = WaybillGet;
            Handlers["cancel"] = WaybillCancel;
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Path;
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["result"] = false, ["resultCode"] = code, ["resultInfo"] = message }.ToString();
        }

        /// <summary>
        /// resultInfo is the number's JSON as text: ewbNo and the destination (the province the receiver's address starts with).
        /// </summary>
        private string WaybillGet(MarketCall call)
        {
            JObject vo = Body(call);
            string address = (string)vo["dispatchAddress"] ?? string.Empty;
            JObject receiver = new JObject { ["name"] = vo["dispatchLinkMan"], ["phone"] = vo["dispatchPhoneSms"], ["address"] = address };
            JObject number = _couriers.Next("AN", (string)vo["customerCode"], null, (string)vo["orderNo"], receiver);
            int end = address.IndexOfAny(new[] { '省', '市' });
            JObject info = new JObject
            {
                ["ewbNo"] = number["LogisticCode"],
                ["destProvinceName"] = end < 0 ? string.Empty : address.Substring(0, end + 1)
            };
            return new JObject { ["result"] = true, ["resultInfo"] = info.ToString(Newtonsoft.Json.Formatting.None) }.ToString();
        }

        private string WaybillCancel(MarketCall call)
        {
            _couriers.Cancel("AN", (string)Body(call)["ewbNo"]);
            return new JObject { ["result"] = true, ["resultInfo"] = "成功" }.ToString();
        }

        private static JObject Body(MarketCall call)
        {
            try
            {
                return JObject.Parse(call.Body);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                throw new MarketError("400", "the request is no JSON object");
            }
        }
    }
}
