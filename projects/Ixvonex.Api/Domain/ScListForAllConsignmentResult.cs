using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// ixvonex.scenter.syndication.listforall.consignment 响应Response对象
    /// </summary>
    [Serializable]
    public class listForAllConsignmentResult : IxvonexObject
    {
        /// <summary>
        /// Result对象的返回
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }
        /// <summary>
        /// Result结果
        /// </summary>
        [XmlElement("Result")]
        public ConsignmentResultList Result { get; set; }
    }
    /// <summary>
    /// One page of consignment products. Count, PageSize and CurrentPage arrive as strings and must
    /// be parsed before doing paging math; for example a count of "45" at page size "20" gives 3
    /// pages. productInfo is null, not empty, when no product element is present.
    /// </summary>
    [Serializable]
    public class ConsignmentResultList : IxvonexObject
    {
        /// <summary>
        /// 商品总条数
        /// </summary>
        [XmlElement("count")]
        public string Count { get; set; }
        /// <summary>
        /// 每页行数
        /// </summary>
        [XmlElement("pageSize")]
        public string PageSize { get; set; }
        /// <summary>
        /// 当前页
        /// </summary>
        [XmlElement("currentPage")]
        public string CurrentPage { get; set; }
        /// <summary>
        /// 分销商品信息
        /// </summary>
        [XmlElement("productInfo")]
        public List<ProductInfo> productInfo { get; set; }
    }
    /// <summary>
    /// 分销商品信息
    /// </summary>
    [Serializable]
    public class ProductInfo : IxvonexObject
    {
        /// <summary>
        /// 主商品ID
        /// </summary>
        [XmlElement("productId")]
        public string productId { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        [XmlElement("productTitle")]
        public string productTitle { get; set; }
        /// <summary>
        /// 图片
        /// </summary>
        [XmlElement("picURI")]
        public string picURI { get; set; }
        /// <summary>
        /// 类目ID
        /// </summary>
        [XmlElement("catId")]
        public string catId { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        [XmlElement("skuModelStr")]
        public string skuModelStr { get; set; }
        /// <summary>
        /// 高级规格
        /// </summary>
        [XmlElement("needSync")]
        public string needSync { get; set; }
        /// <summary>
        /// 虚拟发布时间
        /// </summary>
        [XmlElement("publishTime")]
        public string publishTime { get; set; }
        /// <summary>
        /// 1688最小批发价（分销含佣金）
        /// </summary>
        [XmlElement("minPurchasePrice")]
        public string minPurchasePrice { get; set; }
        /// <summary>
        /// 1688最大批发价（分销含佣金）
        /// </summary>
        [XmlElement("maxPurchasePrice")]
        public string maxPurchasePrice { get; set; }
        /// <summary>
        /// 建议零售价
        /// </summary>
        [XmlElement("sellPrice")]
        public string sellPrice { get; set; }
        /// <summary>
        /// 商家供货数
        /// </summary>
        [XmlElement("supplyStock")]
        public string supplyStock { get; set; }
        /// <summary>
        /// 1688代销 0 1688分销 1
        /// </summary>
        [XmlElement("isDistribute")]
        public string isDistribute { get; set; }
        /// <summary>
        /// 放置渠道（PC，WAP即mobile，空间super）
        /// </summary>
        [XmlElement("channel")]
        public string channel {get; set; }
        /// <summary>
        /// 虚拟发布ItemId
        /// </summary>
        [XmlElement("itemId")]
        public string itemId { get; set; }
        /// <summary>
        /// 分销玩家采购时间
        /// </summary>
        [XmlElement("distributeTime")]
        public string distributeTime { get; set; }
        /// <summary>
        /// 淘宝最小零售价
        /// </summary>
        [XmlElement("minTbSellPrice")]
        public string minTbSellPrice { get; set; }
        /// <summary>
        /// 淘宝最大零售价
        /// </summary>
        [XmlElement("maxTbSellPrice")]
        public string maxTbSellPrice { get; set; }
        /// <summary>
        /// 淘宝放置状态
        /// </summary>
        [XmlElement("tbStatus")]
        public string tbStatus { get; set; }
        /// <summary>
        /// 淘宝商品url
        /// </summary>
        [XmlElement("tbDetail")]
        public string tbDetail { get; set; }
        /// <summary>
        /// 商在该品售渠道状态
        /// </summary>
        [XmlElement("offerStatus")]
        public string offerStatus { get; set; }
        /// <summary>
        /// 如果发生错误,这个字段会放回错误的msg
        /// </summary>
        [XmlElement("tips")]
        public string tips { get; set; }
        /// <summary>
        /// SKU型号列表
        /// </summary>
        [XmlElement("skuModelList")]
        public List<skuModelList> skuModelList { get; set; }
    }

    /// <summary>
    /// One SKU of a distributed product. Every price and the stock figure are strings, so comparing
    /// or summing them needs a parse first. attributes is null when the SKU sends no attribute
    /// elements, so guard it before iterating.
    /// </summary>
    [Serializable]
    public class skuModelList : IxvonexObject 
    {
        /// <summary>
        /// 商品SKUID
        /// </summary>
        [XmlElement("skuId")]
        public string skuId { get; set; }
        /// <summary>
        /// 规格ID
        /// </summary>
        [XmlElement("specId")]
        public string specId { get; set; }
        /// <summary>
        /// 图片地址
        /// </summary>
        [XmlElement("picUrl")]
        public string picUrl { get; set; }
        /// <summary>
        /// 1688价格
        /// </summary>
        [XmlElement("price")]
        public string price { get; set; }
        /// <summary>
        /// 建议零售价
        /// </summary>
        [XmlElement("retailPrice")]
        public string retailPrice { get; set; }
        /// <summary>
        /// 最小建议零售价
        /// </summary>
        [XmlElement("minRetailPrice")]
        public string minRetailPrice { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        [XmlElement("amountOnSale")]
        public string amountOnSale { get; set; }
        /// <summary>
        /// SKU属性列表
        /// </summary>
        [XmlElement("attributes")]
        public List<attributes> attributes { get; set; }
        
    }

    /// <summary>
    /// SKU属性列表
    /// </summary>
    [Serializable]
    public class attributes : IxvonexObject 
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
