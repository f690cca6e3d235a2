// The ware (item) data types of this marketplace client that no part holds, written from what the item-list download (Renrafen.Tool.ComModule.RefreshItemList) and the detail download (Renrafen.Tool.ComModule.Download) read.

using System.Collections.Generic;
using Newtonsoft.Json;

namespace BeltaRel.Domain.Ware
{
    /// <summary>
    /// 商品（360buy.ware.listing.get / 360buy.ware.delisting.get 的 ware_infos 一项）
    /// </summary>
    public class Ware
    {
        [JsonProperty("ware_id")]
        public long WareId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("item_num")]
        public string ItemNum { get; set; }

        [JsonProperty("online_time")]
        public string OnlineTime { get; set; }

        [JsonProperty("offline_time")]
        public string OfflineTime { get; set; }

        [JsonProperty("ware_status")]
        public string WareStatus { get; set; }

        [JsonProperty("shop_categorys")]
        public string ShopCategorys { get; set; }

        [JsonProperty("logo")]
        public string Logo { get; set; }

        [JsonProperty("is_can_vat")]
        public string IsCanVat { get; set; }

        [JsonProperty("stock_num")]
        public long StockNum { get; set; }

        [JsonProperty("jd_price")]
        public string JdPrice { get; set; }

        [JsonProperty("category_id")]
        public long CategoryId { get; set; }

        [JsonProperty("attributes")]
        public string Attributes { get; set; }

        [JsonProperty("cubage")]
        public string Cubage { get; set; }

        [JsonProperty("weight")]
        public string Weight { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("skus")]
        public List<Sku> Skus { get; set; }
    }

    /// <summary>
    /// 商品的一个SKU（360buy.ware.get 的 skus 一项）：属性（"属性id:值id^..."）、颜色、尺码、京东价、库存
    /// </summary>
    public class Sku
    {
        [JsonProperty("sku_id")]
        public long SkuId { get; set; }

        [JsonProperty("attributes")]
        public string Attributes { get; set; }

        [JsonProperty("color_value")]
        public string ColorValue { get; set; }

        [JsonProperty("size_value")]
        public string SizeValue { get; set; }

        [JsonProperty("jd_price")]
        public string JdPrice { get; set; }

        [JsonProperty("stock_num")]
        public long StockNum { get; set; }
    }
}
