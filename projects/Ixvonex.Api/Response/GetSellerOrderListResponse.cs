using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Response;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.trade.seller.order.list.get response.
    /// </summary>
    public class GetSellerOrderListResponse : IxvonexResponse
    {
        /// <summary>
        /// Each repeated "Responses" element becomes one item; the list has no wrapper element, so
        /// the element name must match the reply exactly.
        /// </summary>
        [XmlElement("Responses")]
        public List<GetSellerOrderListResponses> Responses { get; set; }
    }

    /// <summary>
    /// Holds one "Result" element; has no status field of its own, so errors are read from
    /// GetSellerOrderListResult.
    /// </summary>
    public class GetSellerOrderListResponses
    {
        /// <summary>
        /// The property name differs from the element name; serialization goes by the attribute, so
        /// renaming the property does not change the XML mapping.
        /// </summary>
        [XmlElement("Result")]
        public GetSellerOrderListResult GetSellerOrderListResult { get; set; }
    }

    /// <summary>
    /// Page of seller orders. success and totalRecord stay strings as received, so callers must
    /// parse them; a missing element leaves them null rather than false or zero. totalRecord is the
    /// server's count and can be larger than DetailResults when results are paged.
    /// </summary>
    public class GetSellerOrderListResult
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [XmlElement("errorCode")]
        public string errorCode { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("errorMessage")]
        public string errorMessage { get; set; }
        /// <summary>
        /// 是否查询成功
        /// </summary>
        [XmlElement("success")]
        public string success { get; set; }
        /// <summary>
        /// 记录条数
        /// </summary>
        [XmlElement("totalRecord")]
        public string totalRecord { get; set; }
        /// <summary>
        /// 订单信息
        /// </summary>
        [XmlElement("result")]
        public IList<OrderDetail> DetailResults { get; set; }
    }

    /// <summary>
    /// One product line of an order. All amounts, quantities and times are raw strings with no
    /// parsing, so an empty or malformed value is kept as is and shows up only when the caller
    /// converts it. entryDiscount is absent when there is no member discount, so null there means
    /// no discount. subItemIDString follows the count and order of the SKU IDs, so index by
    /// position when matching them.
    /// </summary>
    public class productItem
    {
        /// <summary>
        /// 货号
        /// </summary>
        [XmlElement("cargoNumber")]
        public string cargoNumber { get; set; }

        /// <summary>
        /// 商品总金额
        /// </summary>
        [XmlElement("itemAmount")]
        public string itemAmount { get; set; }

        /// <summary>
        /// 商品标题
        /// </summary>
        [XmlElement("name")]
        public string name { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        [XmlElement("price")]
        public string price { get; set; }
        /// <summary>
        /// 商品id
        /// </summary>
        [XmlElement("productID")]
        public string productID { get; set; }
        /// <summary>
        /// 商品快照链接
        /// </summary>
        [XmlElement("productSnapshotUrl")]
        public string productSnapshotUrl { get; set; }
        /// <summary>
        /// 购买数量
        /// </summary>
        [XmlElement("quantity")]
        public string quantity { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [XmlElement("refund")]
        public string refund { get; set; }
        /// <summary>
        /// SKU ID
        /// </summary>
        [XmlElement("skuID")]
        public string skuID { get; set; }
        /// <summary>
        /// 商品状态
        /// </summary>
        [XmlElement("status")]
        public string status { get; set; }
        /// <summary>
        /// 子订单id
        /// </summary>
        [XmlElement("subItemID")]
        public string subItemID { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
        [XmlElement("type")]
        public string type { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        [XmlElement("unit")]
        public string unit { get; set; }
        /// <summary>
        /// 商品货号
        /// </summary>
        [XmlElement("productCargoNumber")]
        public string productCargoNumber { get; set; }
        /// <summary>
        /// 会员折扣，如果没会员折扣则不会返回这个字段
        /// </summary>
        [XmlElement("entryDiscount")]
        public string entryDiscount { get; set; }
        /// <summary>
        /// 属性id
        /// </summary>
        [XmlElement("specId")]
        public string specId { get; set; }
        /// <summary>
        /// 数量因子
        /// </summary>
        [XmlElement("quantityFactor")]
        public string quantityFactor { get; set; }
        /// <summary>
        /// 用户看到的状态
        /// </summary>
        [XmlElement("statusStr")]
        public string statusStr { get; set; }
        /// <summary>
        /// 物流状态
        /// </summary>
        [XmlElement("logisticsStatus")]
        public string logisticsStatus { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("gmtCreate")]
        public string gmtCreate { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [XmlElement("gmtModified")]
        public string gmtModified { get; set; }
        /// <summary>
        /// 子订单id的字符串，与skuId的个数，及顺序一致
        /// </summary>
        [XmlElement("subItemIDString")]
        public string subItemIDString { get; set; }
        /// <summary>
        /// 商品图片
        /// </summary>
        [XmlElement("productImgUrl")]
        public IList<string> productImgUrl { get; set; }
        /// <summary>
        /// 商品的规格属性
        /// </summary>
        [XmlElement("skuInfos")]
        public IList<skuInfo> skuInfos { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [XmlElement("refundActualFee")]
        public string refundActualFee { get; set; }
        /// <summary>
        /// 退款状态
        /// </summary>
        [XmlElement("refundStatus")]
        public string refundStatus { get; set; }
        /// <summary>
        /// 描述字段，用于返回商品的状态等
        /// </summary>
        [XmlElement("description")]
        public string description { get; set; }
        /// <summary>
        /// 跨店满减优惠总金额
        /// </summary>
        [XmlElement("crossPromotionFee")]
        public string crossPromotionFee { get; set; }
        /// <summary>
        /// 订单级别优惠总金额
        /// </summary>
        [XmlElement("orderSharedPromotionFee")]
        public string orderSharedPromotionFee { get; set; }
        /// <summary>
        /// 单品活动优惠总金额
        /// </summary>
        [XmlElement("promotionsFee")]
        public string promotionsFee { get; set; }
        /// <summary>
        /// 配件优惠
        /// </summary>
        [XmlElement("itemDiscountFee")]
        public string itemDiscountFee { get; set; }

        /// <summary>
        /// 该商品行是否可以发货
        /// </summary>
        [XmlElement("canSendGoods")]
        public string canSendGoods { get; set; }

        /// <summary>
        /// 该商品行不可发货原因
        /// </summary>
        [XmlElement("cantSendReason")]
        public string cantSendReason { get; set; }

    }

    /// <summary>
    /// One spec name and value pair of a product line's SKU, taken from the repeated "skuInfos"
    /// elements; a line with several specs has several entries, in the order they appear in the
    /// reply.
    /// </summary>
    public class skuInfo
    {
        /// <summary>
        /// 属性名
        /// </summary>
        [XmlElement("name")]
        public string name { get; set; }
        /// <summary>
        /// 属性值
        /// </summary>
        [XmlElement("value")]
        public string value { get; set; }
    }
}
