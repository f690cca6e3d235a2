// Stand-in for the Taobao open platform: the Tmall product-library calls of the Tmall upload (the product publishing and
// matching rules of a category, matching an item's key properties to a product, adding and updating a product).
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Data (taobao/): productrules.json [{"category_id", "add_product_rule", "match_product_rule"}] (schema XML; a category
    /// without match_product_rule needs no product); written by the calls: products.json [{"product_id", "nick", "category_id",
    /// "brand_id", "props": {field id: value}, "created", "modified"}].
    /// </summary>
    public partial class Taobao
    {
        private void AddTmallProductHandlers()
        {
            Handlers["tmall.product.add.schema.get"] = call => Answer(call, new JObject { ["add_product_rule"] = ProductRules(call)["add_product_rule"] });
            Handlers["tmall.product.match.schema.get"] = call => Answer(call, new JObject { ["match_result"] = (string)ProductRules(call)["match_product_rule"] ?? string.Empty });
            Handlers["tmall.product.schema.match"] = TmallProductSchemaMatch;
            Handlers["tmall.product.schema.add"] = TmallProductSchemaAdd;
            Handlers["tmall.product.schema.update"] = TmallProductSchemaUpdate;
            AddTmallItemHandlers();
        }

        /// <summary>
        /// The rules of the category (category_id) that productrules.json holds; a category without rules answers the platform's error.
        /// </summary>
        private JObject ProductRules(MarketCall call)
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
            return rules;
        }

        /// <summary>
        /// The ids (comma separated, none: empty) of the category's products whose values hold every key property sent (propvalues).
        /// </summary>
        private string TmallProductSchemaMatch(MarketCall call)
        {
            ProductRules(call);
            JObject sent = ParamValues(call.Form["propvalues"]);
            IEnumerable<string> ids;
            lock (Data.Sync)
            {
                ids = Data.Load<JArray>(P, "products").OfType<JObject>()
                    .Where(p => (string)p["category_id"] == call.Form["category_id"] && sent.Properties().All(v => JToken.DeepEquals(p["props"]?[v.Name], v.Value)))
                    .Select(p => (string)p["product_id"]).ToList();
            }
            return Answer(call, new JObject { ["match_result"] = string.Join(",", ids) });
        }

        /// <summary>
        /// Adds a product of the category (category_id, brand_id) with the sent values (xml_data) under the next product id.
        /// </summary>
        private string TmallProductSchemaAdd(MarketCall call)
        {
            JObject shop = Seller(call);
            ProductRules(call);
            JObject props = ParamValues(call.Form["xml_data"]);
            JObject product;
            lock (Data.Sync)
            {
                JArray products = Data.Load<JArray>(P, "products");
                long productId = products.OfType<JObject>().Select(p => ParseLong((string)p["product_id"], 0)).DefaultIfEmpty(0).Max() + 1;
                product = new JObject { ["product_id"] = productId, ["nick"] = shop["nick"], ["category_id"] = call.Form["category_id"], ["brand_id"] = call.Form["brand_id"], ["props"] = props, ["created"] = Now };
                products.Add(product);
                Data.Save(P, "products", products);
            }
            return Answer(call, new JObject { ["add_product_result"] = ProductIdResult(product) });
        }

        /// <summary>
        /// Writes the sent values (xml_data) into the product (product_id).
        /// </summary>
        private string TmallProductSchemaUpdate(MarketCall call)
        {
            Seller(call);
            JObject props = ParamValues(call.Form["xml_data"]);
            lock (Data.Sync)
            {
                JArray products = Data.Load<JArray>(P, "products");
                JObject product = products.OfType<JObject>().FirstOrDefault(p => (string)p["product_id"] == call.Form["product_id"]);
                if (product == null)
                {
                    throw new MarketError("15|isv.product-not-exist", "产品" + call.Form["product_id"] + "不存在");
                }
                ((JObject)product["props"]).Merge(props);
                product["modified"] = Now;
                Data.Save(P, "products", products);
                return Answer(call, new JObject { ["update_product_result"] = ProductIdResult(product) });
            }
        }

        private static string ProductIdResult(JObject product)
        {
            return "<itemRule><field id=\"product_id\" name=\"产品ID\" type=\"input\"><value>" + product["product_id"] + "</value></field></itemRule>";
        }

        /// <summary>
        /// The field values of a parameter XML (&lt;itemParam&gt;&lt;field id&gt;&lt;value|values|complex-value&gt;): id → text, list of texts, or object.
        /// </summary>
        internal static JObject ParamValues(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                throw new MarketError("40|missing-parameter", "Missing required arguments: xml");
            }
            XElement root;
            try
            {
                root = XDocument.Parse(xml).Root;
            }
            catch (System.Xml.XmlException e)
            {
                throw new MarketError("15|isv.invalid-parameter:xml", "入参数据字段无法被转换识别: " + SecurityElement.Escape(e.Message));
            }
            return FieldValues(root);
        }

        private static JObject FieldValues(XElement parent)
        {
            JObject result = new JObject();
            foreach (XElement field in parent.Elements("field"))
            {
                XElement values = field.Element("values");
                XElement complex = field.Element("complex-value");
                List<XElement> complexes = field.Elements("complex-values").ToList();
                result[(string)field.Attribute("id")] = values != null ? new JArray(values.Elements("value").Select(v => v.Value))
                    : complex != null ? FieldValues(complex)
                    : complexes.Count > 0 ? new JArray(complexes.Select(FieldValues))
                    : (JToken)(string)field.Element("value");
            }
            return result;
        }
    }
}
