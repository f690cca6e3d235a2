// Stand-in for the Paipai open platform: an item's detail (Item.GetItem), public data read by its item code from paipai/items.json (its DetailInfo is the description).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Item.GetItem: the item of the asked ItemCode, whichever seller's; refused when there is none.
    /// </summary>
    public static class PaipaiItems
    {
        public static string GetItem(DataStore data, MarketCall call)
        {
            JObject item = data.Load<JArray>("paipai", "items").OfType<JObject>().FirstOrDefault(i => (string)i["ItemCode"] == call.Form["ItemCode"]);
            if (item == null)
            {
                throw new MarketError("1003", "商品不存在：" + call.Form["ItemCode"]);
            }
            JObject answer = (JObject)item.DeepClone();
            answer["ErrCode"] = "0";
            return answer.ToString();
        }
    }
}
