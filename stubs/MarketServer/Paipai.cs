// Stand-in for the Paipai open platform: the item list of a seller by state with paging, an item's state change (IS_PRE_DELETE deletes it), the shop's categories.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    /// <summary>
    /// The Open.Paipai client stand-in posts method (Item.GetSellerSearchItemList, ...), appOAuthID, uin, accessToken and the
    /// request's fields by their names; the answer is the response object itself, {"ErrCode","ErrMsg"} when refused.
    /// Data (paipai/): shops.json [{"uin","accessToken","nick"}],
    /// items.json [{"SellerUin","ItemCode","ItemName","ItemLocalCode","ItemState":"IS_FOR_SALE"|"IS_IN_STORE"|"IS_SALE_ON_TIME"|"IS_SOLD_OUT",
    /// "StateCode","CategoryId","ClassId","ItemPrice" (fen),"StockCount","PicLink","LastToSaleTime","LastToStoreTime","ValidDuration"}],
    /// shopcategories.json [{"SellerUin","CategoryId","ParentId","Desc"}], subscribes.json (the sellers' subscriptions of the app)
    /// [{"uin","ChargeItemId","Deadline"}] (none: not subscribed); deals and addresses: see PaipaiDeals.cs.
    /// </summary>
    public partial class Paipai : Platform
    {
        private const string P = "paipai";

        /// <summary>
        /// The query's state code (as the item-list download sends it) and the item state it asks for; 0 asks for every state.
        /// </summary>
        private static readonly Dictionary<string, string> StateOfCode = new Dictionary<string, string>
        {
            ["1"] = "IS_FOR_SALE",
            ["2"] = "IS_IN_STORE",
            ["6"] = "IS_SALE_ON_TIME",
            ["8"] = "IS_SOLD_OUT"
        };

        public Paipai(DataStore data) : base(data)
        {
            Handlers["Item.GetSellerSearchItemList"] = SellerSearchItemList;
            Handlers["Item.UploadEditItemState"] = UploadEditItemState;
            Handlers["Shop.GetShopCategoryList"] = ShopCategoryList;
            Handlers["Appstore.GetSubscribeList"] = SubscribeList;
            AddDealHandlers();
            Handlers["Item.GetItem"] = call => PaipaiItems.GetItem(Data, call);
            Handlers["Item.UploadEditItem"] = call => PaipaiItems.UploadEditItem(Data, call, SellerUin(call));
            Handlers["Item.UploadEditItemContent"] = call => PaipaiItems.UploadEditItemContent(Data, call, SellerUin(call));
            Handlers["Item.UploadEditItemPic"] = call => PaipaiItems.UploadEditItemPic(Data, call, SellerUin(call));
            Handlers["Item.UploadItemStockImage"] = call => PaipaiItems.UploadItemStockImage(Data, call, SellerUin(call));
        }

        public override string MethodOf(MarketCall call)
        {
            return call.Form["method"];
        }

        public override string Error(MarketCall call, string code, string message)
        {
            return new JObject { ["ErrCode"] = code, ["ErrMsg"] = message }.ToString();
        }

        /// <summary>
        /// The shop whose uin and access token the call carries; refused when there is none.
        /// </summary>
        private string SellerUin(MarketCall call)
        {
            JObject shop = Data.Load<JArray>(P, "shops").OfType<JObject>().FirstOrDefault(s =>
                (string)s["uin"] == call.Form["uin"] && !string.IsNullOrEmpty((string)s["accessToken"]) && (string)s["accessToken"] == call.Form["accessToken"]);
            if (shop == null)
            {
                throw new MarketError("1001", "授权码无效：uin " + call.Form["uin"]);
            }
            return (string)shop["uin"];
        }

        /// <summary>
        /// The seller's items of the asked state, a page of them (PageIndex from 1, PageSize), with the count of all.
        /// </summary>
        private string SellerSearchItemList(MarketCall call)
        {
            string uin = SellerUin(call);
            string code = call.Form["ItemState"] ?? "0";
            string state;
            StateOfCode.TryGetValue(code, out state);
            List<JObject> items = Data.Load<JArray>(P, "items").OfType<JObject>()
                .Where(i => (string)i["SellerUin"] == uin && (code == "0" || (state != null && (string)i["ItemState"] == state))).ToList();
            int pageIndex = (int)Taobao.ParseLong(call.Form["PageIndex"], 1);
            int pageSize = (int)Taobao.ParseLong(call.Form["PageSize"], 20);
            if (pageIndex < 1 || pageSize < 1)
            {
                throw new MarketError("1002", "PageIndex 和 PageSize 必须大于 0");
            }
            return new JObject
            {
                ["ErrCode"] = "0",
                ["CountTotal"] = items.Count,
                ["ItemList"] = new JArray(items.Skip((pageIndex - 1) * pageSize).Take(pageSize).Select(i => i.DeepClone()))
            }.ToString();
        }

        /// <summary>
        /// Sets the state of the seller's item; IS_PRE_DELETE removes it.
        /// </summary>
        private string UploadEditItemState(MarketCall call)
        {
            string uin = SellerUin(call);
            string itemCode = call.Form["ItemCode"];
            string state = call.Form["ItemState"];
            if (string.IsNullOrEmpty(state))
            {
                throw new MarketError("1002", "ItemState 不能为空");
            }
            lock (Data.Sync)
            {
                JArray items = Data.Load<JArray>(P, "items");
                JObject item = items.OfType<JObject>().FirstOrDefault(i => (string)i["ItemCode"] == itemCode && (string)i["SellerUin"] == uin);
                if (item == null)
                {
                    throw new MarketError("1003", "商品不存在：" + itemCode);
                }
                if (state == "IS_PRE_DELETE")
                {
                    item.Remove();
                }
                else
                {
                    item["ItemState"] = state;
                }
                Data.Save(P, "items", items);
            }
            return new JObject { ["ErrCode"] = "0", ["ErrMsg"] = string.Empty }.ToString();
        }

        /// <summary>
        /// The seller's subscriptions of the app; a seller without one is answered 1008 (not subscribed).
        /// </summary>
        private string SubscribeList(MarketCall call)
        {
            string uin = SellerUin(call);
            JArray subscriptions = new JArray(Data.Load<JArray>(P, "subscribes").OfType<JObject>().Where(s => (string)s["uin"] == uin)
                .Select(s => new JObject { ["ChargeItemId"] = s["ChargeItemId"], ["Deadline"] = s["Deadline"] }));
            if (subscriptions.Count == 0)
            {
                throw new MarketError("1008", "未订购本应用");
            }
            return new JObject { ["ErrCode"] = "0", ["AppUserSubscribeList"] = subscriptions }.ToString();
        }

        private string ShopCategoryList(MarketCall call)
        {
            string uin = SellerUin(call);
            string asked = call.Form["SellerUin"] ?? uin;
            return new JObject
            {
                ["ErrCode"] = "0",
                ["ShopCategoryList"] = new JArray(Data.Load<JArray>(P, "shopcategories").OfType<JObject>().Where(c => (string)c["SellerUin"] == asked).Select(c => c.DeepClone()))
            }.ToString();
        }
    }
}
