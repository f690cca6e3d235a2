using Newtonsoft.Json;
using System.Collections.Generic;

namespace OBLALIA.Response
{
   /// <summary>
   /// One product from a product query. Most numeric and boolean fields are kept as the raw strings
   /// from the JSON.
   /// </summary>
   public class GoodItem
    {
       #region 拼多多商品参数
       /// <summary>
       /// 拼多多商品Id
       /// </summary>
       [JsonProperty("goods_id")]
       public string GoodsId { get; set; }

       /// <summary>
       /// 商品名称
       /// </summary>
       [JsonProperty("goods_name")]
       public string GoodsName { get; set; }

       /// <summary>
       /// 是否多SKU商品，true代表多SKU，false代表单SKU
       /// </summary>
       [JsonProperty("is_more_sku")]
       public string Is_More_Sku { get; set; }

       /// <summary>
       /// 商品库存
       /// </summary>
       [JsonProperty("goods_quantity")]
       public string Goods_Quantity { get; set; }

       /// <summary>
       /// 是否上架
       /// </summary>
       [JsonProperty("is_onsale")]
       public string Is_Onsale { get; set; }

       /// <summary>
       /// 商家商品编码，用于关联拼多多商品和商家SKU编码
       /// </summary>
       [JsonProperty("goods_sn")]
       public string GoodsSn { get; set; }

       /// <summary>
       /// 优品类型：
       /// 0-普通商品
       /// 1-精品
       /// 2-精品爆款
       /// </summary>
       [JsonProperty("goods_type")]
       public int GoodsType { get; set; }

       /// <summary>
       /// 商品类目
       /// </summary>
       [JsonProperty("goods_category")]
       public string GoodsCategory { get; set; }

       /// <summary>
       /// 叶子类目名称。各商家专属品类授权由拼多多平台强校验
       /// </summary>
       [JsonProperty("last_category")]
       public string LastCategory { get; set; }

       /// <summary>
       /// 是否支持七天无理由退换货
       /// </summary>
       [JsonProperty("is_refundable")]
       public string IsrRefundable { get; set; }

       /// <summary>
       /// 最短发货时间（秒）
       /// </summary>
       [JsonProperty("shipment_limit_second")]
       public string ShipmentLimitSecond { get; set; }

       /// <summary>
       /// 商品banner主图地址
       /// </summary>
       [JsonProperty("image_url")]
       public string ImageUrl { get; set; }

        /// <summary>
        /// 拼单人数
        /// </summary>
       [JsonProperty("group_required_customer_num")]
       public string GroupRequiredCustomerNum { get; set; }

       /// <summary>
       /// 商品缩略图地址
       /// </summary>
       [JsonProperty("thumb_url")]
       public string ThumbUrl { get; set; }

       /// <summary>
       /// SKU列表
       /// </summary>
       [JsonProperty("sku_list")]
       public IList<SkuItem> SkuList { get; set; }
       #endregion


    }
}
