// Stand-in for the Taobao open platform: the increment schema calls through which the mobile-description tool (jalrero.WirelessDesc) saves an item's mobile description.
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    public partial class Taobao
    {
        /// <summary>
        /// The update rules: the mobile description (descForMobile: shortDesc, content of type text|image and value) and update_fields.
        /// </summary>
        private const string WirelessDescRules =
            "<itemRule>" +
            "<field id=\"descForMobile\" name=\"无线商品描述\" type=\"complex\"><fields>" +
            "<field id=\"shortDesc\" name=\"摘要\" type=\"input\"/>" +
            "<field id=\"content\" name=\"内容\" type=\"multiComplex\"><fields>" +
            "<field id=\"type\" name=\"类型\" type=\"singleCheck\"><options><option displayName=\"文字\" value=\"text\"/><option displayName=\"图片\" value=\"image\"/></options></field>" +
            "<field id=\"value\" name=\"值\" type=\"input\"/>" +
            "</fields></field>" +
            "</fields></field>" +
            "<field id=\"update_fields\" name=\"更新字段\" type=\"multiCheck\"><options><option displayName=\"无线商品描述\" value=\"descForMobile\"/></options></field>" +
            "</itemRule>";

        private void AddWirelessDescHandlers()
        {
            Handlers["taobao.item.increment.update.schema.get"] = ItemIncrementUpdateSchemaGet;
            Handlers["taobao.item.schema.increment.update"] = ItemSchemaIncrementUpdate;
        }

        /// <summary>
        /// The update rules of the seller's item (item_id).
        /// </summary>
        private string ItemIncrementUpdateSchemaGet(MarketCall call)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                OwnItem(Data.Load<JArray>(P, "items"), shop, call.Form["item_id"]);
            }
            return Answer(call, new JObject { ["update_rules"] = WirelessDescRules });
        }

        /// <summary>
        /// Writes the sent descForMobile (parameters, the item-param XML) onto the seller's item (item_id) as its
        /// wireless_desc: &lt;wapDesc&gt;&lt;shortDesc&gt;..&lt;/shortDesc&gt;&lt;txt&gt;..&lt;/txt&gt;&lt;img&gt;..&lt;/img&gt;&lt;/wapDesc&gt;, parts in the order sent.
        /// </summary>
        private string ItemSchemaIncrementUpdate(MarketCall call)
        {
            JObject shop = Seller(call);
            XElement root = XDocument.Parse(call.Form["parameters"] ?? "<itemParam/>").Root;
            XElement desc = root.Elements("field").FirstOrDefault(f => (string)f.Attribute("id") == "descForMobile");
            if (desc == null)
            {
                throw new MarketError("15|isv.invalid-parameter:descForMobile", "缺少无线描述");
            }
            StringBuilder text = new StringBuilder("<wapDesc>");
            XElement value = desc.Element("complex-value") ?? new XElement("complex-value");
            string shortDesc = value.Elements("field").Where(f => (string)f.Attribute("id") == "shortDesc").Select(f => (string)f.Element("value")).FirstOrDefault();
            if (!string.IsNullOrEmpty(shortDesc))
            {
                text.Append("<shortDesc>").Append(SecurityElement.Escape(shortDesc)).Append("</shortDesc>");
            }
            foreach (XElement part in value.Elements("field").Where(f => (string)f.Attribute("id") == "content").SelectMany(f => f.Elements("complex-values")))
            {
                string type = part.Elements("field").Where(f => (string)f.Attribute("id") == "type").Select(f => (string)f.Element("value")).FirstOrDefault();
                string content = part.Elements("field").Where(f => (string)f.Attribute("id") == "value").Select(f => (string)f.Element("value")).FirstOrDefault();
                string tag = type == "image" ? "img" : "txt";
                text.Append("<" + tag + ">").Append(SecurityElement.Escape(content ?? "")).Append("</" + tag + ">");
            }
            text.Append("</wapDesc>");
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = OwnItem(items, shop, call.Form["item_id"]);
                item["wireless_desc"] = text.ToString();
                item["modified"] = Now;
                Data.Save(P, "items", items);
                return Answer(call, new JObject { ["num_iid"] = item["num_iid"], ["modified"] = item["modified"] });
            }
        }
    }
}
