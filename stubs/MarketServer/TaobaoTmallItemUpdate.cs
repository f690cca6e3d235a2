// Stand-in for the Taobao open platform: the Tmall item calls of the Tmall overwrite upload (an item's update rules,
// updating an item by them).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (taobao/): the update rules of an item are the item rules of its category (itemrules.json "add_item_rule"); an update
    /// writes the sent values into the seller's item of items.json as tmall.item.schema.add does.
    /// </summary>
    public partial class Taobao
    {
        private void AddTmallItemUpdateHandlers()
        {
            Handlers["tmall.item.update.schema.get"] = call => Answer(call, new JObject { ["update_item_result"] = ItemRules(SellersItem(call), call)["add_item_rule"] });
            Handlers["tmall.item.schema.update"] = TmallItemSchemaUpdate;
        }

        /// <summary>
        /// The seller's item (item_id) of items.json; another seller's or an unknown item answers the platform's error.
        /// </summary>
        private JObject SellersItem(MarketCall call)
        {
            JObject shop = Seller(call);
            JObject item;
            lock (Data.Sync)
            {
                item = Data.Load<JArray>(P, "items").OfType<JObject>().FirstOrDefault(i => (string)i["num_iid"] == call.Form["item_id"] && (string)i["nick"] == (string)shop["nick"]);
            }
            if (item == null)
            {
                throw new MarketError("15|isv.item-not-exist", "商品" + call.Form["item_id"] + "不存在");
            }
            return item;
        }

        /// <summary>
        /// The item rules of the category sent (category_id), else of the item's own category.
        /// </summary>
        private JObject ItemRules(JObject item, MarketCall call)
        {
            if (string.IsNullOrEmpty(call.Form["category_id"]))
            {
                call.Form["category_id"] = (string)item["cid"];
            }
            return ItemRules(call);
        }

        /// <summary>
        /// Writes the sent values (xml_data) into the seller's item (item_id) by the rules of its category.
        /// </summary>
        private string TmallItemSchemaUpdate(MarketCall call)
        {
            ItemRules(SellersItem(call), call);
            JObject values = ParamValues(call.Form["xml_data"]);
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = items.OfType<JObject>().First(i => (string)i["num_iid"] == call.Form["item_id"]);
                foreach (JProperty value in values.Properties())
                {
                    item[value.Name == "quantity" ? "num" : value.Name == "description" ? "desc" : value.Name] = value.Value;
                }
                if (values["quantity"] != null)
                {
                    item["num"] = ParseLong((string)values["quantity"], 0);
                }
                string picture = (values["item_images"] as JObject)?.Properties().Select(p => (string)p.Value).FirstOrDefault();
                if (picture != null)
                {
                    item["pic_url"] = picture;
                }
                item["modified"] = Now;
                Data.Save(P, "items", items);
                return Answer(call, new JObject { ["update_item_result"] = item["num_iid"].ToString(), ["gmt_modified"] = item["modified"] });
            }
        }
    }
}
