// Stand-in for the JD open platform's alpha (无界) e-waybill calls that the e-waybill module's WjWaybillCodeGetPresenter makes through the
// BeltaRel client: a merchant's numbers left at a courier branch, a number for an order, its routing marks (大头笔) and its unbind;
// added to the JD platform's handlers, answering in its shape ({"resultInfo":{"statusCode":0 | 1,"statusMessage",...}}), the numbers
// kept with the shared courier data (Couriers).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (jd/): accounts.json [{"ShipperCode" (the courier's alpha provider code, e.g. "YTO"),"CustomerName" (the merchant's vendor code:
    /// the shop's user id),"BranchCode","Balance"}]; numbers in waybills.json (Couriers), each with the receiver (toAddress) it was taken for.
    /// </summary>
    public static class JdAlpha
    {
        public static void AddTo(Platform jd, DataStore data)
        {
            Couriers couriers = new Couriers(data, "jd");
            jd.Handlers["jingdong.ldop.alpha.vendor.stock.query"] = call => Answer(call, () => StockQuery(couriers, Param(call)));
            jd.Handlers["jingdong.ldop.alpha.waybill.receive"] = call => Answer(call, () => Receive(couriers, Param(call)));
            jd.Handlers["jingdong.ldop.alpha.vendor.bigshot.query"] = call => Answer(call, () => BigshotQuery(data, Param(call)));
            jd.Handlers["jingdong.ldop.alpha.waybill.unbind"] = call => Answer(call, () => Unbind(couriers, Param(call)));
        }

        private static JObject Param(MarketCall call)
        {
            string json = call.Form["360buy_param_json"];
            JObject param = string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
            // the receive call sends its request as JSON text in "content"
            string content = (string)param["content"];
            return string.IsNullOrEmpty(content) ? param : JObject.Parse(content);
        }

        /// <summary>
        /// The method's answer with its resultInfo: statusCode 0 and the data, or 1 and the refusal's message.
        /// </summary>
        private static string Answer(MarketCall call, System.Func<JToken> data)
        {
            JObject result;
            try
            {
                result = new JObject { ["statusCode"] = 0, ["statusMessage"] = "成功", ["data"] = data() };
            }
            catch (MarketError e)
            {
                result = new JObject { ["statusCode"] = 1, ["statusMessage"] = e.Message };
            }
            return new JObject { [call.Form["method"].Replace('.', '_') + "_responce"] = new JObject { ["code"] = "0", ["resultInfo"] = result } }.ToString();
        }

        private static JToken StockQuery(Couriers couriers, JObject p)
        {
            return new JArray(couriers.Accounts((string)p["providerCode"], (string)p["vendorCode"])
                .Where(a => string.IsNullOrEmpty((string)p["branchCode"]) || (string)a["BranchCode"] == (string)p["branchCode"])
                .Select(a => new JObject { ["providerCode"] = a["ShipperCode"], ["branchCode"] = a["BranchCode"], ["amount"] = a["Balance"] ?? 999999 }));
        }

        private static JToken Receive(Couriers couriers, JObject p)
        {
            JObject number = couriers.Next((string)p["providerCode"], (string)p["vendorCode"], null, (string)p["vendorOrderCode"], p["toAddress"]);
            return new JObject { ["platformOrderNo"] = p["platformOrderNo"], ["waybillCodeList"] = new JArray(number["LogisticCode"]) };
        }

        /// <summary>
        /// The routing marks of a number handed out, from the receiver it was taken for.
        /// </summary>
        private static JToken BigshotQuery(DataStore data, JObject p)
        {
            string code = (string)p["waybillCode"];
            JObject number = (data.Load<JObject>("jd", "waybills")["numbers"] as JArray ?? new JArray()).OfType<JObject>()
                .FirstOrDefault(n => (string)n["LogisticCode"] == code && !(bool)(n["Cancelled"] ?? false));
            if (number == null)
            {
                throw new MarketError("1", "运单号不存在：" + code);
            }
            JToken to = number["Receiver"] ?? new JObject();
            return new JObject
            {
                ["waybillCode"] = code,
                ["bigShotName"] = (string)to["cityName"],
                ["secondSectionCode"] = (string)to["countryName"],
                ["thirdSectionCode"] = code.Substring(code.Length - 3),
                ["gatherCenterName"] = (string)to["provinceName"] + "集包",
                ["gatherCenterCode"] = (string)to["provinceName"],
                ["branchName"] = (string)to["countryName"] + "网点",
                ["branchCode"] = (string)to["countryName"]
            };
        }

        private static JToken Unbind(Couriers couriers, JObject p)
        {
            foreach (string code in (p["waybillCodeList"] as JArray ?? new JArray()).Select(c => (string)c))
            {
                couriers.Cancel((string)p["providerCode"], code);
            }
            return null;
        }
    }
}
