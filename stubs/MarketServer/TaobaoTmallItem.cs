// Stand-in for the Taobao open platform: the Tmall item calls of the Tmall upload (the item publishing rules of a category,
// publishing an item by them).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (taobao/): itemrules.json [{"category_id", "add_item_rule"}] (schema XML); a published item goes into items.json
    /// with its sent values (title, price, quantity as num, outer_id, description as desc, the first of item_images as pic_url, the
    /// rest under their field ids).
    /// </summary>
    public partial class Taobao
    {
        private void AddTmallItemHandlers()
        {
            Handlers["tmall.item.add.schema.get"] = call => Answer(call, new JObject { ["add_item_result"] = ItemRules(call)["add_item_rule"] });
            Handlers["tmall.item.schema.add"] = TmallItemSchemaAdd;
            AddTmallItemUpdateHandlers();
        }

        /// <summary>
        /// The item rules of the category (category_id) that itemrules.json holds; a category without rules answers the platform's error.
        /// </summary>
        private JObject ItemRules(MarketCall call)
        {
            Seller(call);
            string categoryId = call.Form["category_id"] ?? "0";
            JObject rules;
            lock (Data.Sync)
            {
                rules = Data.Load<JArray>(P, "itemrules").OfType<JObject>().FirstOrDefault(r => (string)r["category_id"] == categoryId);
            }
            if (rules == null)
            {
                throw new MarketError("15|isv.category-not-exist", "类目" + categoryId + "没有商品发布规则");
            }
            return rules;
        }

        /// <summary>
        /// Publishes an item of the category (category_id) and product (product_id, one of products.json when given) with the sent
        /// values (xml_data; title and price are required) under the next num_iid, on sale.
        /// </summary>
        private string TmallItemSchemaAdd(MarketCall call)
        {
            JObject shop = Seller(call);
            ItemRules(call);
            JObject values = ParamValues(call.Form["xml_data"]);
            string[] missing = new[] { "title", "price" }.Where(k => string.IsNullOrEmpty((string)values[k])).ToArray();
            if (missing.Length > 0)
            {
                throw new MarketError("15|isv.invalid-parameter:" + string.Join(",", missing), "缺少必填字段:" + string.Join(",", missing));
            }
            string productId = call.Form["product_id"];
            JObject item;
            lock (Data.Sync)
            {
                if (ParseLong(productId, 0) > 0 && !Data.Load<JArray>(P, "products").OfType<JObject>().Any(p => (string)p["product_id"] == productId))
                {
                    throw new MarketError("15|isv.product-not-exist", "产品" + productId + "不存在");
                }
                JArray items = Data.Load<JArray>(P, "items");
                long numIid = items.OfType<JObject>().Select(i => ParseLong((string)i["num_iid"], 0)).DefaultIfEmpty(0).Max() + 1;
                item = new JObject { ["num_iid"] = numIid, ["nick"] = shop["nick"], ["approve_status"] = "onsale", ["cid"] = ParseLong(call.Form["category_id"], 0), ["product_id"] = ParseLong(productId, 0) };
                foreach (JProperty value in values.Properties())
                {
                    item[value.Name == "quantity" ? "num" : value.Name == "description" ? "desc" : value.Name] = value.Value;
                }
                item["num"] = ParseLong((string)values["quantity"], 0);
                item["pic_url"] = (values["item_images"] as JObject)?.Properties().Select(p => (string)p.Value).FirstOrDefault();
                item["created"] = item["list_time"] = item["modified"] = Now;
                items.Add(item);
                Data.Save(P, "items", items);
            }
            return Answer(call, new JObject { ["add_item_result"] = item["num_iid"].ToString(), ["gmt_modified"] = item["modified"] });
        }
    }
}
