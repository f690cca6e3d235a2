using Newtonsoft.Json;

namespace OBLALIA.Response
{
   /// <summary>
   /// One SKU of a product. Quantities and prices stay as raw strings.
   /// </summary>
   public class SkuItem
    {
       #region 拼多多SKU参数
       /// <summary>
       /// 规格
       /// </summary>
       [JsonProperty("spec")]
       public string Spec { get; set; }

       /// <summary>
       /// Sku标识
       /// </summary>
       [JsonProperty("sku_id")]
       public string Sku_Id { get; set; }

       /// <summary>
       /// Sku库存
       /// </summary>
       [JsonProperty("sku_quantity")]
       public string Sku_Quantity { get; set; }

       /// <summary>
       /// 商家SKU 编码
       /// </summary>
       [JsonProperty("outer_id")]
       public string Outer_Id { get; set; }

       /// <summary>
       /// 商家商品编码，用于关联拼多多商品和商家SKU编码
       /// </summary>
       [JsonProperty("outer_goods_id")]
       public string Outer_Goods_Id { get; set; }

       /// <summary>
       /// Sku图片链接
       /// </summary>
       [JsonProperty("sku_img")]
       public string SkuImg { get; set; }

       /// <summary>
       /// 多人拼团团购价 单位 厘
       /// </summary>
       [JsonProperty("group_price")]
       public string GroupPrice { get; set; }

       /// <summary>
       /// 单人购买价 单位 厘
       /// </summary>
       [JsonProperty("single_price")]
       public string SinglePrice { get; set; }

       /// <summary>
       /// 是否上架
       /// </summary>
       [JsonProperty("is_sku_onsale")]
       public string IsSkuOnsale { get; set; }
       #endregion
    }
}
