using System.Collections.Generic;
using ELVIVEL.Common;
using Newtonsoft.Json;

namespace ELVIVEL.Response
{
    /// <summary>
    /// 订单列表
    /// </summary>
    public class orderInfo
    {
        /// <summary>
        /// poi门店信息
        /// </summary>
        [JsonProperty("poi_info")]
        public poi_info PoiInfo { get; set; }

        /// <summary>
        /// 是否有下一页
        /// </summary>
        [JsonProperty("has_next")]
        public bool HasNext { get; set; }

        /// <summary>
        /// 分页游标 以\"\"做首次游标
        /// </summary>
        [JsonProperty("cursor")]
        public string Cursor { get; set; }

        /// <summary>
        /// orderList订单列表
        /// </summary>
        [JsonProperty("order_list")]
        public List<orderData> OrderList { get; set; }
    }

    /// <summary>
    /// poi门店信息
    /// </summary>
     public  class poi_info
     {
         /// <summary>
         /// 门店poiID
         /// </summary>
         [JsonProperty("poi_id")]
         public string PoiId { get; set; }

         /// <summary>
         /// 门店名称
         /// </summary>
         [JsonProperty("poi_name")]
         public string PoiName { get; set; }
     }

     /// <summary>
     /// 订单数据 orderData
     /// </summary>
     public class orderData
     {
         /// <summary>
         /// 订单查看id字符串，可以通过订单详情接口获取完整的数据
         /// </summary>
         [JsonProperty("order_view_id")]
         public string OrderViewId { get; set; }

         /// <summary>
         /// 订单状态，2:订单已提交(用户已下单); 3:订单已确认; 5:妥投无needRetransFlag; 8:妥投有needRetransFlag; 9:订单完成(用户已确认); 11:订单已取消;  (以中间状态为准，中间状态不一致时采用结束状态)
         /// </summary>
         [JsonProperty("status")]
         public int Status { get; set; }

         /// <summary>
         /// 订单创建时间(时间戳)
         /// </summary>
         [JsonProperty("ctime")]
         public string Ctime { get; set; }

         /// <summary>
         /// 订单更新时间(时间戳)
         /// </summary>
         [JsonProperty("utime")]
         public string Utime { get; set; }

         /// <summary>
         /// 收货人姓名[处理前]
         /// </summary>
         [JsonProperty("recipient_name")]
         public string RecipientName { get; set; }

         /// <summary>
         /// 收货人电话[处理前]
         /// </summary>
         [JsonProperty("recipient_phone")]
         public string RecipientPhone { get; set; }

         /// <summary>
         /// 收货人地址[处理前]
         /// </summary>
         [JsonProperty("recipient_address")]
         public string RecipientAddress { get; set; }

         /// <summary>
         /// 收货人姓名,这需要做脱敏处理
         /// </summary>
         [JsonProperty("encrypt_recipient_name")]
         public string EncryptRecipientName { get; set; }

         /// <summary>
         /// 收货人电话,这需要做脱敏处理
         /// </summary>
         [JsonProperty("encrypt_recipient_phone")]
         public string EncryptRecipientPhone { get; set; }

         /// <summary>
         /// 地址的脱敏结果,保留前12个字符
         /// </summary>
         [JsonProperty("encrypt_recipient_address")]
         public string EncryptRecipientAddress { get; set; }

         /// <summary>
         /// 地址的脱敏结果,12个字符及之后用此属性返回
         /// </summary>
         [JsonProperty("encrypt_detail_address")]
         public string EncryptDetailAddress { get; set; }

         /// <summary>
         /// 省份,如果处理失败会为空
         /// </summary>
         [JsonProperty("province")]
         public string Province { get; set; }

         /// <summary>
         /// 城市,如果处理失败会为空
         /// </summary>
         [JsonProperty("city")]
         public string City { get; set; }

         /// <summary>
         /// 村镇，如果处理失败会为空
         /// </summary>
         [JsonProperty("town")]
         public string Town { get; set; }

         /// <summary>
         /// 街道,如果处理失败会为空
         /// </summary>
         [JsonProperty("street")]
         public string Street { get; set; }


         /// <summary>
         /// 地址的脱敏结果
         /// </summary>
         [JsonProperty("detail_address")]
         public string Detail_address { get; set; }

         /// <summary>
         /// 售后状态 0:无申请; 10:申请中; 20:同意; 40:拒绝; 100:客服介入中
         /// </summary>
         [JsonProperty("after_sale_status")]
         public int AfterSaleStatus { get; set; }

         /// <summary>
         /// 订单应付金额（单位：元）
         /// </summary>
         [JsonProperty("total_price")]
         public decimal TotalPrice { get; set; }

         /// <summary>
         /// 订单实际支付金额（单位：元）
         /// </summary>
         [JsonProperty("price")]
         public decimal Price { get; set; }

         /// <summary>
         /// 订单最后一次配送发起时间(时间戳),可能为空或为 "0" 代表为无效配送时间
         /// </summary>
         [JsonProperty("send_time")]
         public string SendTime { get; set; }

         /// <summary>
         /// 订单支付时间(时间戳),可能为空或为 "0" 代表为无效支付时间
         /// </summary>
         [JsonProperty("pay_time")]
         public string PayTime { get; set; }

         /// <summary>
         /// 订单完成时间(时间戳),可能为空或为 “0” 代表为无效完成时间
         /// </summary>
         [JsonProperty("finish_time")]
         public string FinishTime { get; set; }

         /// <summary>
         ///  商品总金额(单位为：元)
         /// </summary>
         [JsonProperty("original_price")]
         public decimal OriginalPrice { get; set; }

         /// <summary>
         /// 佣金 (单位为：元)
         /// </summary>
         [JsonProperty("platform_charge_fee")]
         public decimal PlatformChargeFee { get; set; }

         /// <summary>
         /// 订单结算金额,商家实际收到的订单金额 (单位为：元)
         /// </summary>
         [JsonProperty("settle_amount")]
         public decimal SettleAmount { get; set; }

         /// <summary>
         /// 美团平台活动优惠承担额度 (单位为：元)
         /// </summary>
         [JsonProperty("activity_meituan_amount")]
         public decimal ActivityMeituanAmount { get; set; }

         /// <summary>
         /// 商家活动优惠承担额度 (单位为：元)
         /// </summary>
         [JsonProperty("activity_poi_amount")]
         public decimal ActivityPoiAmount { get; set; }

         /// <summary>
         /// 订单备注
         /// </summary>
         [JsonProperty("poi_remark")]
         public string PoiRemark { get; set; }

         /// <summary>
         /// 订单产品信息数组 productDataArrayList
         /// </summary>
         [JsonProperty("product_list")]
         public List<productData> product_list { get; set; } 
     }

     /// <summary>
     /// 订单产品信息 productData
     /// </summary>
     public class productData
     {
         /// <summary>
         /// 系统商品Id [70000-80000)为自定义商品范围
         /// </summary>
         [JsonProperty("spu_id")]
         public string SpuId { get; set; }

         /// <summary>
         /// 商品名
         /// </summary>
         [JsonProperty("spu_name")]
         public string SpuName { get; set; }

         /// <summary>
         /// 商品规格描述
         /// </summary>
         [JsonProperty("product_spec")]
         public string ProductSpec { get; set; }

         /// <summary>
         /// 系统Spu商品规格Id
         /// </summary>
         [JsonProperty("sku_id")]
         public string SkuId { get; set; }

         /// <summary>
         /// 商品sku对应的自定义码
         /// </summary>
         [JsonProperty("sku_code")]
         public string SkuCode { get; set; }

         /// <summary>
         /// 商品数量
         /// </summary>
         [JsonProperty("product_count")]
         public int ProductCount { get; set; }

         /// <summary>
         /// 商品金额（折扣后单价×数量）
         /// </summary>
         [JsonProperty("product_price")]
         public decimal ProductPrice { get; set; }

         /// <summary>
         /// 商品sku图片url
         /// </summary>
         [JsonProperty("sku_pic")]
         public string SkuPic { get; set; }

         /// <summary>
         /// 商品原价
         /// </summary>
         [JsonProperty("unit_price")]
         public decimal UnitPrice { get; set; }

     }
}
