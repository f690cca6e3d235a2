// Stand-in for the Taobao open platform: the item calls of the batch-edit tool (jalrero.BatchEdit) that the item handlers lack (a SKU or a picture taken off an item).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    public partial class Taobao
    {
        private void AddBatchEditHandlers()
        {
            Handlers["taobao.item.sku.delete"] = ItemSkuDelete;
            Handlers["taobao.item.img.delete"] = ItemImgDelete;
        }

        /// <summary>
        /// Takes the SKU of these sale properties (properties "pid:vid;...") off the seller's item (num_iid).
        /// </summary>
        private string ItemSkuDelete(MarketCall call)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = OwnItem(items, shop, call.Form["num_iid"]);
                JArray skus = item["skus"] as JArray ?? new JArray();
                JToken sku = skus.FirstOrDefault(s => (string)s["properties"] == call.Form["properties"]);
                if (sku == null)
                {
                    throw new MarketError("15|isv.item-sku-not-exist:invalid-properties", "该SKU不存在");
                }
                sku.Remove();
                Data.Save(P, "items", items);
                return Answer(call, new JObject { ["sku"] = new JObject { ["num_iid"] = item["num_iid"], ["properties"] = call.Form["properties"] } });
            }
        }

        /// <summary>
        /// Takes the picture (id) off the seller's item (num_iid).
        /// </summary>
        private string ItemImgDelete(MarketCall call)
        {
            JObject shop = Seller(call);
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = OwnItem(items, shop, call.Form["num_iid"]);
                JArray imgs = item["item_imgs"] as JArray ?? new JArray();
                JToken img = imgs.FirstOrDefault(i => (string)i["id"] == call.Form["id"]);
                if (img == null)
                {
                    throw new MarketError("15|isv.item-img-not-exist:invalid-id", "该图片不存在");
                }
                img.Remove();
                Data.Save(P, "items", items);
                return Answer(call, new JObject { ["item_img"] = new JObject { ["id"] = img["id"] } });
            }
        }
    }
}
