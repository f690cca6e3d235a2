// Stand-in for the Paipai open platform: an item's detail (Item.GetItem), public data read by its item code from paipai/items.json (its DetailInfo is the description),
// and the seller's edits of an item (Item.UploadEditItem, UploadEditItemContent, UploadEditItemPic, UploadItemStockImage) written back there; uploaded pictures are kept
// under pictures/img.paipai.com/<ItemCode>/, where the picture server answers their addresses.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// Item.GetItem: the item of the asked ItemCode, whichever seller's; refused when there is none. The edits: the seller's item of the ItemCode.
    /// </summary>
    public static class PaipaiItems
    {
        private const string PictureHost = "img.paipai.com";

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

        /// <summary>
        /// Item.UploadEditItem: the sent name, local code, shop categories and attributes; the sent stocks (prices in fen) replace the item's,
        /// its count is their sum and its price the lowest of theirs.
        /// </summary>
        public static string UploadEditItem(DataStore data, MarketCall call, string uin)
        {
            return Edit(data, call, uin, item =>
            {
                foreach (string field in new[] { "ItemName", "ItemLocalCode", "CategoryId", "Attr2" })
                {
                    if (!string.IsNullOrEmpty(call.Form[field]))
                    {
                        item[field] = call.Form[field];
                    }
                }
                JArray stocks = string.IsNullOrEmpty(call.Form["StockJsonList"]) ? new JArray() : JArray.Parse(call.Form["StockJsonList"]);
                if (stocks.Count > 0)
                {
                    item["StockList"] = new JArray(stocks.OfType<JObject>().Select(s => new JObject
                    {
                        ["SaleAttr"] = s["SaleAttr"], ["StockAttr"] = s["Attr"], ["StockPrice"] = s["Price"], ["StockCount"] = s["Num"], ["StockLocalCode"] = s["StockId"], ["StockDesc"] = s["Desc"]
                    }));
                    item["StockCount"] = stocks.Sum(s => (long)s["Num"]);
                    item["ItemPrice"] = stocks.Min(s => (long)s["Price"]);
                }
            });
        }

        /// <summary>
        /// Item.UploadEditItemContent: the item's description.
        /// </summary>
        public static string UploadEditItemContent(DataStore data, MarketCall call, string uin)
        {
            return Edit(data, call, uin, item => item["DetailInfo"] = call.Form["DetailInfo"] ?? string.Empty);
        }

        /// <summary>
        /// Item.UploadEditItemPic: the picture of the Index (0 the main one, PicLink; 1 to 4 PicLink1..4).
        /// </summary>
        public static string UploadEditItemPic(DataStore data, MarketCall call, string uin)
        {
            int index = (int)Taobao.ParseLong(call.Form["Index"], 0);
            if (index < 0 || index > 4)
            {
                throw new MarketError("1002", "Index 须为 0 到 4");
            }
            return Edit(data, call, uin, item => item[index == 0 ? "PicLink" : "PicLink" + index] = KeepPicture(data, call, "pic" + index));
        }

        /// <summary>
        /// Item.UploadItemStockImage: the picture of a stock value (StockStr "名:值"), kept in the item's extend info 3005 ("值|文件;...", beside its main picture).
        /// </summary>
        public static string UploadItemStockImage(DataStore data, MarketCall call, string uin)
        {
            string stock = call.Form["StockStr"];
            if (string.IsNullOrEmpty(stock))
            {
                throw new MarketError("1002", "StockStr 不能为空");
            }
            return Edit(data, call, uin, item =>
            {
                string file = Path.GetFileName(KeepPicture(data, call, "stock" + Guid.NewGuid().ToString("N")));
                JArray extends = item["ExtendInfoList"] as JArray ?? new JArray();
                JObject pictures = extends.OfType<JObject>().FirstOrDefault(e => (long)e["ExtendCode"] == 3005);
                if (pictures == null)
                {
                    extends.Add(pictures = new JObject { ["ExtendCode"] = 3005, ["ExtendValue"] = string.Empty });
                }
                pictures["ExtendValue"] = string.Join(";", ((string)pictures["ExtendValue"]).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Where(p => p.Split('|')[0] != stock).Concat(new[] { stock + "|" + file }));
                item["ExtendInfoList"] = extends;
            });
        }

        /// <summary>
        /// The sent picture (Pic, JSON base64) kept as the item's file of that name; answers its address.
        /// </summary>
        private static string KeepPicture(DataStore data, MarketCall call, string name)
        {
            string pic = call.Form["Pic"];
            if (string.IsNullOrEmpty(pic))
            {
                throw new MarketError("1002", "Pic 不能为空");
            }
            string itemCode = call.Form["ItemCode"];
            string folder = Path.Combine(data.Folder, "pictures", PictureHost, itemCode);
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, name + ".jpg"), JToken.Parse(pic).ToObject<byte[]>());
            return "http://" + PictureHost + "/" + Uri.EscapeDataString(itemCode) + "/" + name + ".jpg";
        }

        /// <summary>
        /// Changes the seller's item of the call's ItemCode and writes the items back; refused when the seller has no such item.
        /// </summary>
        private static string Edit(DataStore data, MarketCall call, string uin, Action<JObject> change)
        {
            string itemCode = call.Form["ItemCode"];
            lock (data.Sync)
            {
                JArray items = data.Load<JArray>("paipai", "items");
                JObject item = items.OfType<JObject>().FirstOrDefault(i => (string)i["ItemCode"] == itemCode && (string)i["SellerUin"] == uin);
                if (item == null)
                {
                    throw new MarketError("1003", "商品不存在：" + itemCode);
                }
                change(item);
                data.Save("paipai", "items", items);
            }
            return new JObject { ["ErrCode"] = "0", ["ErrMsg"] = string.Empty }.ToString();
        }
    }
}
