using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalreTro.Domain.C2M;
using Ixvonex.Api.Domain;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// 订单买家联系人（字段同 AscpBuyerContact）。
    /// </summary>
    public class buyerContact : AscpBuyerContact
    {
    }

    /// <summary>
    /// 订单卖家联系人（字段同 AscpBuyerContact）。
    /// </summary>
    public class sellerContact : AscpBuyerContact
    {
    }

    /// <summary>
    /// 获取自定义分类列表的响应。
    /// </summary>
    public class CategoryGetSelfCatlistResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<SelfCatResponse> Responses { get; set; }
    }
}

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// 商品查询的一个响应。
    /// </summary>
    [Serializable]
    public class OfferResponse : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }

        [XmlElement("Result")]
        public OfferResult Result { get; set; }
    }

    [Serializable]
    public class OfferResult : IxvonexObject
    {
        [XmlElement("message")]
        public string Message { get; set; }

        [XmlElement("result")]
        public OfferResultChild Result { get; set; }
    }

    [Serializable]
    public class OfferResultChild : IxvonexObject
    {
        [XmlElement("total")]
        public int Total { get; set; }

        [XmlElement("toReturn")]
        public List<Offer> Offers { get; set; }

        [XmlElement("success")]
        public bool Success { get; set; }
    }

    /// <summary>
    /// 商品图片（Offer.ImageList 的一项；刷新商品列表时按文本拼入商品图片）。
    /// </summary>
    [Serializable]
    public class ProductImage : IxvonexObject
    {
        [XmlElement("originalImageURI")]
        public string OriginalImageURI { get; set; }
    }

    /// <summary>
    /// 商品（字段名同请求中的 ReturnFields）。
    /// </summary>
    [Serializable]
    public class Offer : IxvonexObject
    {
        [XmlElement("offerId")]
        public long offerId { get; set; }

        [XmlElement("detailsUrl")]
        public string DetailsUrl { get; set; }

        [XmlElement("postCategryId")]
        public long PostCategryId { get; set; }

        [XmlElement("offerStatus")]
        public string OfferStatus { get; set; }

        [XmlElement("subject")]
        public string Subject { get; set; }

        [XmlArray("imageList"), XmlArrayItem("productImage")]
        public List<ProductImage> ImageList { get; set; }

        [XmlElement("details")]
        public string Details { get; set; }

        [XmlElement("isOfferSupportOnlineTrade")]
        public bool IsOfferSupportOnlineTrade { get; set; }

        [XmlElement("tradingType")]
        public string TradingType { get; set; }

        [XmlElement("isSupportMix")]
        public bool IsSupportMix { get; set; }

        [XmlElement("unit")]
        public string Unit { get; set; }

        [XmlElement("amount")]
        public long Amount { get; set; }

        [XmlElement("amountOnSale")]
        public long AmountOnSale { get; set; }

        [XmlElement("retailPrice")]
        public string RetailPrice { get; set; }

        [XmlElement("unitPrice")]
        public UnitPrice UnitPrice { get; set; }

        [XmlArray("priceRanges"), XmlArrayItem("priceRange")]
        public List<PriceRange> PriceRanges { get; set; }

        [XmlArray("productFeatureList"), XmlArrayItem("productFeature")]
        public List<ProductFeature> ProductFeatureList { get; set; }

        [XmlElement("termOfferProcess")]
        public string TermOfferProcess { get; set; }

        [XmlElement("sendGoodsId")]
        public string SendGoodsId { get; set; }

        [XmlElement("productUnitWeight")]
        public string ProductUnitWeight { get; set; }

        [XmlElement("freightType")]
        public string FreightType { get; set; }

        [XmlElement("isSkuOffer")]
        public bool IsSkuOffer { get; set; }

        [XmlElement("isSkuTradeSupported")]
        public bool IsSkuTradeSupported { get; set; }

        [XmlElement("skuArray")]
        public List<SkuChild> Skus { get; set; }

        [XmlElement("isPicAuthOffer")]
        public bool IsPicAuthOffer { get; set; }

        [XmlElement("isPriceAuthOffer")]
        public bool IsPriceAuthOffer { get; set; }

        [XmlElement("isProcessingOffer")]
        public bool IsProcessingOffer { get; set; }
    }

    /// <summary>
    /// 修改商品的一个响应。
    /// </summary>
    [Serializable]
    public class OfferModifyResponses : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }

        [XmlElement("Result")]
        public OfferModifyResult Result { get; set; }
    }

    [Serializable]
    public class OfferModifyResult : IxvonexObject
    {
        [XmlElement("success")]
        public bool Success { get; set; }

        [XmlElement("message")]
        public List<string> Message { get; set; }

        [XmlElement("result")]
        public OfferModifyResultChild Result { get; set; }
    }

    /// <summary>
    /// 发布商品的一个响应。
    /// </summary>
    [Serializable]
    public class OfferNewResponses : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }

        [XmlElement("Result")]
        public OfferNewResult Result { get; set; }
    }

    [Serializable]
    public class OfferNewResult : IxvonexObject
    {
        [XmlElement("message")]
        public List<string> Message { get; set; }

        [XmlElement("result")]
        public OfferNewResultChild ResultChild { get; set; }
    }

    [Serializable]
    public class OfferNewResultChild : IxvonexObject
    {
        [XmlElement("total")]
        public int Total { get; set; }

        [XmlElement("toReturn")]
        public List<string> ToReturn { get; set; }

        [XmlElement("success")]
        public bool Success { get; set; }
    }

    /// <summary>
    /// 删除商品的结果。
    /// </summary>
    [Serializable]
    public class OfferDeleteResult : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }

        [XmlElement("Result")]
        public OfferModifyResult Result { get; set; }
    }

    /// <summary>
    /// 发货地址列表查询的一个响应。
    /// </summary>
    [Serializable]
    public class TradeFreightSendGoodsAddressResponse : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }

        [XmlElement("Result")]
        public TradeFreightSendGoodsAddressResult Result { get; set; }
    }

    [Serializable]
    public class TradeFreightSendGoodsAddressResult : IxvonexObject
    {
        [XmlElement("message")]
        public string Message { get; set; }

        [XmlElement("result")]
        public TradeFreightSendGoodsAddressResultChild Result { get; set; }
    }

    [Serializable]
    public class TradeFreightSendGoodsAddressResultChild : IxvonexObject
    {
        [XmlElement("total")]
        public int Total { get; set; }

        [XmlElement("toReturn")]
        public List<TradeFreightSendGoodsAddress> AddressList { get; set; }

        [XmlElement("success")]
        public bool Success { get; set; }
    }

    /// <summary>
    /// 发货地址（字段名同请求中的 ReturnFields；location 为 "省,市,区"）。
    /// </summary>
    [Serializable]
    public class TradeFreightSendGoodsAddress : IxvonexObject
    {
        [XmlElement("deliveryAddressId")]
        public long DeliveryAddressId { get; set; }

        [XmlElement("updateTime")]
        public string UpdateTime { get; set; }

        [XmlElement("isCommonUse")]
        public bool IsCommonUse { get; set; }

        [XmlElement("contactName")]
        public string ContactName { get; set; }

        [XmlElement("location")]
        public string Location { get; set; }

        [XmlElement("address")]
        public string Address { get; set; }

        [XmlElement("postcode")]
        public string Postcode { get; set; }

        [XmlElement("telephone")]
        public string Telephone { get; set; }

        [XmlElement("mobilephone")]
        public string Mobilephone { get; set; }
    }
}

namespace Ixvonex.Api
{
    /// <summary>
    /// 订单列表查询的一个响应；结果正文见 IxvonexResponse.Body。
    /// </summary>
    [Serializable]
    public class OrderListResponse : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }
    }

    /// <summary>
    /// 订单详情查询的一个响应；结果正文见 IxvonexResponse.Body。
    /// </summary>
    [Serializable]
    public class OrderDetailResponse : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }
    }

    /// <summary>
    /// 旧版订单列表查询的一个响应；结果正文见 IxvonexResponse.Body。
    /// </summary>
    [Serializable]
    public class OldOrderListResponse : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }

        [XmlElement("result")]
        public OldOrderListResult Result { get; set; }
    }

    /// <summary>
    /// 旧版订单详情查询的响应；结果正文见 IxvonexResponse.Body。
    /// </summary>
    [Serializable]
    public class OldOrderDetailResponse : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }
    }

    /// <summary>
    /// 物流单查询的一个响应；结果正文见 IxvonexResponse.Body。
    /// </summary>
    [Serializable]
    public class LogisticsOrdersResponse : IxvonexObject
    {
        [XmlElement("Status")]
        public Status Status { get; set; }
    }
}

namespace Ixvonex.Api
{
    /// <summary>
    /// 开放平台客户端的异常。
    /// </summary>
    [Serializable]
    public class IxvonexException : Exception
    {
        public IxvonexException(string message)
            : base(message)
        {
        }
    }
}
