using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    /// <summary>
    /// 商品列表响应类
    /// </summary>
    public class ProductSearchListResponse : PelrenixResponse
    {
        /// <summary>
        /// 是否有下一页, 1有, 0无
        /// </summary>
        [XmlElement("hasNext")]
        public bool HasNext { get; set; }
        /// <summary>
        /// 搜索商品总数
        /// </summary>
        [XmlElement("totalResults")]
        public int TotalResults { get; set; }
        /// <summary>
        /// 商品项
        /// </summary>
        [XmlElement("productItems")]
        public IList<ProductItem> ProductItems { get; set; }
    }

    /// <summary>
    /// 商品项
    /// </summary>
    public class ProductItem
    {
        /// <summary>
        /// 商品编码
        /// </summary>
        [XmlElement("productCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [XmlElement("productName")]
        public string ProductName { get; set; }
        /// <summary>
        /// 商品副标题
        /// </summary>
        [XmlElement("productSubTitle")]
        public string ProductSubTitle { get; set; }
        /// <summary>
        /// 店铺分类名称
        /// </summary>
        [XmlElement("productsName")]
        public string ProductsName { get; set; }
        /// <summary>
        /// 品牌名称
        /// </summary>
        [XmlElement("brandName")]
        public string BrandName { get; set; }
        /// <summary>
        /// 分类code
        /// </summary>
        [XmlElement("categoryId")]
        public string CategoryId { get; set; }
        /// <summary>
        /// 是否支持退货, 1支持, 0不支持
        /// </summary>
        [XmlElement("supportReturn")]
        public string SupportReturn { get; set; }
        /// <summary>
        /// 是否支持发票，1支持, 0不支持
        /// </summary>
        [XmlElement("supportInvoice")]
        public string SupportInvoice { get; set; }

        /// <summary>
        /// 商品原价，单位：人民币元
        /// </summary>
        [XmlElement("originPrice")]
        public string OriginPrice { get; set; }
        /// <summary>
        /// 商品售价，单位：人民币元
        /// </summary>
        [XmlElement("sellPrice")]
        public string SellPrice { get; set; }
        /// <summary>
        /// 平台商品编码
        /// </summary>
        [XmlElement("lifanAmount")]
        public string LifanAmount { get; set; }
        /// <summary>
        /// 平台成本价，注：只有自营商品才进行验证和传值，返回条码
        /// </summary>
        [XmlElement("productEan")]
        public string ProductEan { get; set; }
        /// <summary>
        /// 商品第三方条码. 如果分销商的商品编码和平台系统的sellerEan不一致，此时在下单时就需要把平台的商品编码传给平台，平台下单前用此编码进行映射
        /// </summary>
        [XmlElement("sellerEan")]
        public string SellerEan { get; set; }

        /// <summary>
        /// skuItems
        /// </summary>
        [XmlElement("skuItems")]
        public IList<SkuItem> SkuItems { get; set; }
    }

    /// <summary>
    /// SKU项
    /// </summary>
    public class SkuItem
    {
        /// <summary>
        /// skuId SKU ID
        /// </summary>
        [XmlElement("skuId")]
        public string SkuId { get; set; }
        /// <summary>
        /// skuName SKU名称
        /// </summary>
        [XmlElement("skuName")]
        public string SkuName { get; set; }
        /// <summary>
        /// isMain SKU是否为默认，0：非默认，1：默认
        /// </summary>
        [XmlElement("isMain")]
        public string IsMain { get; set; }
        /// <summary>
        /// promotionalPrice 促销价
        /// </summary>
        [XmlElement("promotionalPrice")]
        public string PromotionalPrice { get; set; }
        /// <summary>
        /// salePrice 销售价
        /// </summary>
        [XmlElement("salePrice")]
        public string SalePrice { get; set; }
        /// <summary>
        /// marketPrice 定价（市场价）
        /// </summary>
        [XmlElement("marketPrice")]
        public string MarketPrice { get; set; }
        /// <summary>
        /// productEan 平台成本价，注：只有自营商品才进行验证和传值
        /// </summary>
        [XmlElement("productEan")]
        public string ProductEan { get; set; }
        /// <summary>
        /// sellerEan 商品第三方条码. 如果分销商的商品编码和平台系统的sellerEan不一致，此时在下单时就需要把平台的商品编码传给平台，平台下单前用此编码进行映射
        /// </summary>
        [XmlElement("sellerEan")]
        public string SellerEan { get; set; }
        /// <summary>
        /// realStockNum 实际库存（实时库存）
        /// </summary>
        [XmlElement("realStockNum")]
        public string RealStockNum { get; set; }
        /// <summary>
        /// frozenStockNum 实际库存中的不可用库存（如果有些商品设置为提货商品这些商品库存也会暂被冻结）
        /// </summary>
        [XmlElement("frozenStockNum")]
        public string FrozenStockNum { get; set; }
        /// <summary>
        /// lockStockNum 实际库存中的被购物车或订单暂时锁定的库存（被订单锁定情况下只有24小时，超过24小时未支付，该订单将自动取消，锁定的库存将恢复）
        /// </summary>
        [XmlElement("lockStockNum")]
        public string LockStockNum { get; set; }
    }
}
