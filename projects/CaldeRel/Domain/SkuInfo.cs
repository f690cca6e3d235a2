using Newtonsoft.Json;

namespace CaldeRel.Domain
{
    /// <summary>
    /// Every field is kept as a string, dates included, so values are passed on as the service
    /// sends them and not converted.
    /// </summary>
    public class SgoodSkuInfo
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        [JsonProperty("sgoodsid")]
        public string SgoodsId { get; set; }

        /// <summary>
        /// 商品主图片
        /// </summary>
        [JsonProperty("pic_url")]
        public string PicUrl { get; set; }

        /// <summary>
        /// 商品创建时间
        /// </summary>
        [JsonProperty("add_time")]
        public string AddTime { get; set; }

        /// <summary>
        /// 商品可售卖开始时间(yyyy-mm-dd hh:mm:ss,空字符则不做限制)
        /// </summary>
        [JsonProperty("start_time")]
        public string StartTime { get; set; }

        /// <summary>
        /// 商品可售卖结束时间（同上）
        /// </summary>
        [JsonProperty("end_time")]
        public string EndTime { get; set; }

        /// <summary>
        /// 商品最后修改时间
        /// </summary>
        [JsonProperty("last_modified")]
        public string LastModified { get; set; }

        /// <summary>
        /// 商品状态
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// 商品所属三级类目名称
        /// </summary>
        [JsonProperty("cname")]
        public string Cname { get; set; }
    }

    /// <summary>
    /// Inventory is the only int here. Json.NET reads a number or numeric text into it. A missing
    /// inventory field leaves it 0, and a null value throws. The other numbers, such as price and
    /// his_inventory, stay as text.
    /// </summary>
    public class SkuInfo
    {
        /// <summary>
        /// SKU编号
        /// </summary>
        [JsonProperty("skuid")]
        public string SkuId { get; set; }

        /// <summary>
        /// 销售属性
        /// </summary>
        [JsonProperty("sales")]
        public string Sales { get; set; }

        /// <summary>
        /// 展示属性
        /// </summary>
        [JsonProperty("zid")]
        public string Zid { get; set; }

        /// <summary>
        /// 辅助属性
        /// </summary>
        [JsonProperty("fid")]
        public string Fid { get; set; }

        /// <summary>
        /// SKU可售库存
        /// </summary>
        [JsonProperty("inventory")]
        public int Inventory { get; set; }

        /// <summary>
        /// 历史库存
        /// </summary>
        [JsonProperty("his_inventory")]
        public string HisInventory { get; set; }

        /// <summary>
        /// sku商家条码
        /// </summary>
        [JsonProperty("sgoodsno")]
        public string SgoodsNo { get; set; }

        /// <summary>
        /// SKU销售价
        /// </summary>
        [JsonProperty("price")]
        public string Price { get; set; }

        /// <summary>
        /// sku进销价
        /// </summary>
        [JsonProperty("cprice")]
        public string Cprice { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        [JsonProperty("add_time")]
        public string AddTime { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [JsonProperty("last_modified")]
        public string LastModified { get; set; }
    }
}
