using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Response
{
    /// <summary>
    /// 商品规格（字段同 Spec）。
    /// </summary>
    public class SpecDesc : Spec
    {
    }

    /// <summary>
    /// 订单优惠券（字段同 OrderCouponInfo）。
    /// </summary>
    public class CouponInfo : OrderCouponInfo
    {
    }

    /// <summary>
    /// 物流公司列表中的一家公司。
    /// </summary>
    public class LogList
    {
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    /// <summary>
    /// 商品列表中的一个商品。
    /// </summary>
    public class ProductListDataInfo
    {
        public string product_id { get; set; }
    }

    /// <summary>
    /// 商品详情中的类目（调用方未读取其字段）。
    /// </summary>
    public class ProductDateilCategoryDetail
    {
    }

    /// <summary>
    /// 一单多包裹发货的响应（data.pack_list：发出的包裹）。
    /// </summary>
    public class OrderLogisticsAddMultiPackResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public MultiPackdata data { get; set; }
    }
}
