// Stand-in for the Taobao open platform: the Tmall product-library call that the Tmall upload's product conversion makes (the
// product publishing rules of a category).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    public partial class Taobao
    {
        private void AddTmallProductHandlers()
        {
            Handlers["tmall.product.add.schema.get"] = TmallProductAddSchemaGet;
        }

        /// <summary>
        /// The product publishing rules (schema XML) of the category (category_id) that the data folder's productrules.json
        /// holds: [{"category_id", "add_product_rule"}]; a category without rules answers the platform's error.
        /// </summary>
        private string TmallProductAddSchemaGet(MarketCall call)
        {
            Seller(call);
            string categoryId = call.Form["category_id"] ?? "0";
            JObject rules;
            lock (Data.Sync)
            {
                rules = Data.Load<JArray>(P, "productrules").OfType<JObject>().FirstOrDefault(r => (string)r["category_id"] == categoryId);
            }
            if (rules == null)
            {
                throw new MarketError("15|isv.category-not-exist", "类目" + categoryId + "没有产品发布规则");
            }
            return Answer(call, new JObject { ["add_product_rule"] = rules["add_product_rule"] });
        }
    }
}
