/*
 * Maps a paged order-list reply: result wraps data, which holds the page's order records, a
 * hasNext flag and a total count. Each order record carries status, time strings, buyer and seller
 * details, amounts, receiver address fields, shipping, payment, a card element and a list of item
 * lines. Times and flags arrive as strings, while the shop order id, the pay order id, the amounts
 * and the number are longs. OrderListGetResponseChild is a separate shape with info entries and a
 * snake_case total_num element, and nothing in this file links it to OrderListGetResponse.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NORDANEX.Response.Order
{
    public class OrderListGetResponse : MResponse
    {
        private OrderListGetresult responseResult;

        [XmlElement("result")]
        public OrderListGetresult ResponseResult { get => responseResult; set => responseResult = value; }
    }
    
    public class OrderListGetresult
    {
        private OrderListGetData responseData;
        [XmlElement("data")]
        public OrderListGetData ResponseData { get => responseData; set => responseData = value; }

    }

    public class OrderListGetData {
        private IList<OpenApiOrderDetailResDtos> openApiOrderDetailResDtos;
        private String hentNews;
        private long totalNum;

        /// <summary>
        /// Reads openApiOrderDetailResDtos with one openApiOrderDetailResDto child per order, and
        /// each child becomes one OpenApiOrderDetailResDtos despite the plural class name.
        /// </summary>
        [XmlArray("openApiOrderDetailResDtos")]
        [XmlArrayItem("openApiOrderDetailResDto")]
        public IList<OpenApiOrderDetailResDtos> OpenApiOrderDetailResDtos { get => openApiOrderDetailResDtos; set => openApiOrderDetailResDtos = value; }

        /// <summary>
        /// The hasNext element is stored in the string field hentNews, so callers compare its text
        /// rather than test a bool.
        /// </summary>
        [XmlElement("hasNext")]
        public string HasNext { get => hentNews; set => hentNews = value; }

        /// <summary>
        /// TotalNum is a long, so a missing totalNum element leaves 0 and non-numeric text makes
        /// deserialization fail.
        /// </summary>
        [XmlElement("totalNum")]
        public long TotalNum { get => totalNum; set => totalNum = value; }
    }

    /// <summary>
    /// One order as returned in the list, with element names matching the camelCase field names.
    /// </summary>
    public class OpenApiOrderDetailResDtos {
        private long shopOrderId;
        private string orderStatus;
        private string createdStr;
        private string payTimeStr;
        private string shipTimeStr;
        private string receiveTimeStr;
        private string buyerName;
        private string buyerAccountId;
        private string sellerName;
        private string sellerAccountId;
        private string shopOrderType;
        /// <summary>
        /// The underscore keeps this field apart from the lowercase shopOrderPrice property. The
        /// price and promotion amounts are longs, so they hold whole numbers only and fractional
        /// text in these elements cannot be read.
        /// </summary>
        private long _shopOrderPrice;
        private long promotionAmount;
        private long platformPromotionAmount;
        private long shopPromotionAmount;
        private long number;
        private string isRate;
        private string buyerComment;
        private string sellerComment;
        private string shipType;
        /// <summary>
        /// The receiver fields split the address into province, city, area, detail line and zip,
        /// each a separate string element.
        /// </summary>
        private string receiverName;
        private string receiverMobile;
        private string receiverProvince;
        private string receiverCity;
        private string receiverArea;
        private string receiverAddress;
        private string receiverZip;
        private string receiverPhone;
        private string shipExpressId;
        private string shipExpressName;
        private string stageStatus;
        private long payOrderId;
        private string payType;
        private CardInfo cardInfo;
        private IList<ItemOrderInfo> itemOrderInfo;

        [XmlElement("shopOrderId")]
        public long ShopOrderId { get => shopOrderId; set => shopOrderId = value; }

        [XmlElement("orderStatus")]
        public string OrderStatus { get => orderStatus; set => orderStatus = value; }

        /// <summary>
        /// The fields ending in Str keep times as raw text, with no date parsing or time zone
        /// handling here.
        /// </summary>
        [XmlElement("createdStr")]
        public string CreatedStr { get => createdStr; set => createdStr = value; }

        [XmlElement("payTimeStr")]
        public string PayTimeStr { get => payTimeStr; set => payTimeStr = value; }

        [XmlElement("shipTimeStr")]
        public string ShipTimeStr { get => shipTimeStr; set => shipTimeStr = value; }

        [XmlElement("receiveTimeStr")]
        public string ReceiveTimeStr { get => receiveTimeStr; set => receiveTimeStr = value; }

        [XmlElement("buyerName")]
        public string BuyerName { get => buyerName; set => buyerName = value; }

        [XmlElement("buyerAccountId")]
        public string BuyerAccountId { get => buyerAccountId; set => buyerAccountId = value; }

        [XmlElement("sellerName")]
        public string SellerName { get => sellerName; set => sellerName = value; }

        [XmlElement("sellerAccountId")]
        public string SellerAccountId { get => sellerAccountId; set => sellerAccountId = value; }

        [XmlElement("shopOrderType")]
        public string ShopOrderType { get => shopOrderType; set => shopOrderType = value; }

        /// <summary>
        /// The property name is lowercase, but the XmlElement attribute fixes the element name to
        /// shopOrderPrice either way.
        /// </summary>
        [XmlElement("shopOrderPrice")]
        public long shopOrderPrice { get => _shopOrderPrice; set => _shopOrderPrice = value; }

        [XmlElement("promotionAmount")]
        public long PromotionAmount { get => promotionAmount; set => promotionAmount = value; }

        [XmlElement("platformPromotionAmount")]
        public long PlatformPromotionAmount { get => platformPromotionAmount; set => platformPromotionAmount = value; }

        [XmlElement("shopPromotionAmount")]
        public long ShopPromotionAmount { get => shopPromotionAmount; set => shopPromotionAmount = value; }

        /// <summary>
        /// Number is a long, as are ShopOrderId and PayOrderId, so an empty element for any of them
        /// fails deserialization while an absent one leaves 0.
        /// </summary>
        [XmlElement("number")]
        public long Number { get => number; set => number = value; }

        [XmlElement("isRate")]
        public string IsRate { get => isRate; set => isRate = value; }

        [XmlElement("buyerComment")]
        public string BuyerComment { get => buyerComment; set => buyerComment = value; }

        [XmlElement("sellerComment")]
        public string SellerComment { get => sellerComment; set => sellerComment = value; }

        [XmlElement("shipType")]
        public string ShipType { get => shipType; set => shipType = value; }

        [XmlElement("receiverName")]
        public string ReceiverName { get => receiverName; set => receiverName = value; }

        [XmlElement("receiverMobile")]
        public string ReceiverMobile { get => receiverMobile; set => receiverMobile = value; }

        [XmlElement("receiverProvince")]
        public string ReceiverProvince { get => receiverProvince; set => receiverProvince = value; }

        [XmlElement("receiverCity")]
        public string ReceiverCity { get => receiverCity; set => receiverCity = value; }

        [XmlElement("receiverArea")]
        public string ReceiverArea { get => receiverArea; set => receiverArea = value; }

        [XmlElement("receiverAddress")]
        public string ReceiverAddress { get => receiverAddress; set => receiverAddress = value; }

        [XmlElement("receiverZip")]
        public string ReceiverZip { get => receiverZip; set => receiverZip = value; }

        [XmlElement("receiverPhone")]
        public string ReceiverPhone { get => receiverPhone; set => receiverPhone = value; }

        [XmlElement("shipExpressId")]
        public string ShipExpressId { get => shipExpressId; set => shipExpressId = value; }

        [XmlElement("shipExpressName")]
        public string ShipExpressName { get => shipExpressName; set => shipExpressName = value; }

        [XmlElement("stageStatus")]
        public string StageStatus { get => stageStatus; set => stageStatus = value; }

        [XmlElement("payOrderId")]
        public long PayOrderId { get => payOrderId; set => payOrderId = value; }

        [XmlElement("payType")]
        public string PayType { get => payType; set => payType = value; }

        /// <summary>
        /// CardInfo stays null when the reply has no cardInfo element.
        /// </summary>
        [XmlElement("cardInfo")]
        public CardInfo CardInfo { get => cardInfo; set => cardInfo = value; }

        /// <summary>
        /// The wrapper element is itemOrderInfos, plural, and each line is itemOrderInfo, so the
        /// property name matches only the items.
        /// </summary>
        [XmlArray("itemOrderInfos")]
        [XmlArrayItem("itemOrderInfo")]
        public IList<ItemOrderInfo> ItemOrderInfo { get => itemOrderInfo; set => itemOrderInfo = value; }
    }

    /// <summary>
    /// Shapes a list of order info entries plus a total, and no other type in this file refers to
    /// it.
    /// </summary>
    public class OrderListGetResponseChild
    {
        private IList<NORDANEX.Domain.Order.OrderListInfo> info;

        private long totalNum;

        /// <summary>
        /// Both the wrapper and each entry are named info, so the XML nests info elements inside an
        /// info element.
        /// </summary>
        [XmlArrayItem("info")]
        [XmlArray("info")]
        public IList<NORDANEX.Domain.Order.OrderListInfo> Info { get => info; set => info = value; }

        /// <summary>
        /// Unlike totalNum in OrderListGetData, this element uses the snake_case name total_num.
        /// </summary>
        [XmlElement("total_num")]
        public long TotalNum { get => totalNum; set => totalNum = value; }
    }
}
