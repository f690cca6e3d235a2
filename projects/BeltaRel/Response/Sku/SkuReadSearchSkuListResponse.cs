using System;
using System.Collections.Generic;
using BeltaRel.Domain;
using Newtonsoft.Json;

namespace BeltaRel.Response.Sku
{
    /// <summary>
    /// Only this response class is marked Serializable; the nested page and item classes are not,
    /// so binary serialization of a filled response fails once page is non-null.
    /// </summary>
    [Serializable]
    public class SkuReadSearchSkuListResponse : JdResponse
    {
        /// <summary>
        /// 商品信息
        /// </summary>
        [JsonProperty("page")]
        public ReadSearchSkuListPage page { get; set; }
    }
    /// <summary>
    /// 返回集
    /// </summary>
    public class ReadSearchSkuListPage
    {
        /// <summary>
        /// 返回值
        /// </summary>
        [JsonProperty("data")]
        public List<ReadSearchSkuListResult> SkuList { get; set; }
        /// <summary>
        /// 当前页数
        /// </summary>
        [JsonProperty("pageNo")]
        public int pageNo { get; set; }
        /// <summary>
        /// 每页返回数量
        /// </summary>
        [JsonProperty("pageSize")]
        public int pageSize { get; set; }
        /// <summary>
        /// 总数
        /// </summary>
        [JsonProperty("totalItem")]
        public int totalItem { get; set; }
    }
    /// <summary>
    /// 返回值
    /// </summary>
    public class ReadSearchSkuListResult
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        [JsonProperty("wareId")]
        public long wareId { get; set; }
        /// <summary>
        /// 商品规格ID
        /// </summary>
        [JsonProperty("skuId")]
        public long skuId { get; set; }
        /// <summary>
        /// 商品规格状态
        /// </summary>
        [JsonProperty("status")]
        public int status { get; set; }
        /// <summary>
        /// 销售属性
        /// </summary>
        [JsonProperty("saleAttrs")]
        public List<ReadSearchSkuListSaleAttrs> saleAttrs { get; set; }
        /// <summary>
        /// 类目属性
        /// </summary>
        [JsonProperty("features")]
        public List<ReadSearchSkuListFeatures> features { get; set; }
        /// <summary>
        /// 多值属性
        /// </summary>
        [JsonProperty("multiCateProps")]
        public List<ReadSearchSkuListMultiCateProps> multiCateProps { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        [JsonProperty("jdPrice")]
        public int jdPrice { get; set; }
        /// <summary>
        /// 外部编码
        /// </summary>
        [JsonProperty("outerId")]
        public string outerId { get; set; }
        /// <summary>
        /// 条形码
        /// </summary>
        [JsonProperty("barCode")]
        public string barCode { get; set; }
        /// <summary>
        /// 类目ID
        /// </summary>
        [JsonProperty("categoryId")]
        public long categoryId { get; set; }
        /// <summary>
        /// 商品规格名称
        /// </summary>
        [JsonProperty("skuName")]
        public string skuName { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonProperty("wareTitle")]
        public string wareTitle { get; set; }
    }
    /// <summary>
    /// 销售属性
    /// </summary>
    public class ReadSearchSkuListSaleAttrs
    {
        /// <summary>
        /// 属性ID
        /// </summary>
        [JsonProperty("attrId")]
        public string attrId { get; set; }
        /// <summary>
        /// 属性值自定义名称
        /// </summary>
        [JsonProperty("attrValueAlias")]
        public List<string> attrValueAlias { get; set; }
        /// <summary>
        /// 属性值名称
        /// </summary>
        [JsonProperty("attrValues")]
        public List<string> attrValues { get; set; }
        /// <summary>
        /// 规格属性显示顺序
        /// </summary>
        [JsonProperty("index")]
        public int index { get; set; }
    }
    /// <summary>
    /// 类目属性
    /// </summary>
    public class ReadSearchSkuListFeatures
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        [JsonProperty("featureCn")]
        public string featureCn { get; set; }
        /// <summary>
        /// 属性ID
        /// </summary>
        [JsonProperty("featureKey")]
        public string featureKey { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        [JsonProperty("featureValue")]
        public string featureValue { get; set; }
    }
    /// <summary>
    /// 多值属性
    /// </summary>
    public class ReadSearchSkuListMultiCateProps
    {
        /// <summary>
        /// 属性ID
        /// </summary>
        [JsonProperty("attrId")]
        public string attrId { get; set; }
        /// <summary>
        /// 属性自定义名称
        /// </summary>
        [JsonProperty("attrValueAlias")]
        public List<string> attrValueAlias { get; set; }
        /// <summary>
        /// 属性名称
        /// </summary>
        [JsonProperty("attrValues")]
        public List<string> attrValues { get; set; }
    }
}
