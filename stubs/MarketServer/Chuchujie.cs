// Stand-in for the Chuchujie (楚楚街) partner API as CCJ.Api's client calls it: the same methods and answers as Chuchutong's (Chuchutong.cs) on its own data.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// CCJ.Api's client posts a form to &lt;address&gt;/&lt;method path&gt; with app_key (the shop's key) and the request's fields.
    /// Data (ccj/): shops.json [{"appKey","name"}], orders.json and goods.json as Chuchutong's.
    /// </summary>
    public class Chuchujie : Chuchutong
    {
        public Chuchujie(DataStore data) : base(data, "ccj")
        {
        }

        protected override JObject Shop(MarketCall call)
        {
            string key = call.Form["app_key"];
            JObject shop = Data.Load<JArray>("ccj", "shops").OfType<JObject>().FirstOrDefault(s => !string.IsNullOrEmpty(key) && (string)s["appKey"] == key);
            if (shop == null)
            {
                throw new MarketError("10001", "权限验证失败");
            }
            return shop;
        }
    }
}
