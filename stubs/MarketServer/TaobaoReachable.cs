// Stand-in for the Taobao open platform: the courier reachability check of the order tool's express-slip print (cainiao.reachable.batchjudge).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// unreachable.json [{"province","city"}]: the places no courier reaches (no city, or an empty one: the whole province).
    /// Every other address is reachable.
    /// </summary>
    public partial class Taobao
    {
        /// <summary>
        /// One result per address of data.address_and_service_list, in its order; an address in unreachable.json
        /// is answered interrupt_apply_waybill_code with the reason.
        /// </summary>
        private string ReachableBatchjudge(MarketCall call)
        {
            Seller(call);
            JObject data = JObject.Parse(call.Form["data"] ?? "{}");
            JArray unreachable = Data.Load<JArray>(P, "unreachable");
            JArray results = new JArray();
            foreach (JObject item in (data["address_and_service_list"] as JArray ?? new JArray()).OfType<JObject>())
            {
                string province = (string)item["receive_address"]?["province_name"] ?? string.Empty;
                string city = (string)item["receive_address"]?["city_name"] ?? string.Empty;
                bool stop = unreachable.OfType<JObject>().Any(u => (string)u["province"] == province
                    && (string.IsNullOrEmpty((string)u["city"]) || (string)u["city"] == city));
                results.Add(new JObject
                {
                    ["object_id"] = item["object_id"],
                    ["module"] = new JObject
                    {
                        ["interrupt_apply_waybill_code"] = stop,
                        ["interrupt_reason"] = stop ? province + city + "不在" + (string)data["cp_code"] + "的派送范围" : null
                    }
                });
            }
            return Answer(call, new JObject { ["result"] = new JObject { ["success"] = true, ["module"] = new JObject { ["result_list"] = results } } });
        }
    }
}
