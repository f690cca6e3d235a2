using System;
using System.Xml.Serialization;

namespace AmazonSDK.Request
{
    /// <summary>
    /// Feed 消息的操作类型。
    /// </summary>
    public enum MessagesMessageOperationType
    {
        Update,
        Delete,
        PartialUpdate,
    }

    /// <summary>
    /// 商品 Feed 中的一个商品（以 SKU 标识）。
    /// </summary>
    [Serializable]
    public class Product
    {
        public string SKU { get; set; }
    }

    /// <summary>
    /// 价格 Feed 中的一个 SKU 价格。
    /// </summary>
    [Serializable]
    public class Price
    {
        public string SKU { get; set; }
    }

    /// <summary>
    /// 库存改为的配送方式：MFN 卖家自行配送，AFN 亚马逊配送。
    /// </summary>
    public enum InventorySwitchFulfillmentTo
    {
        MFN,
        AFN,
    }

    /// <summary>
    /// 库存数量改由配送网络决定时的取值。
    /// </summary>
    public enum InventoryLookup
    {
        FulfillmentNetwork,
    }

    /// <summary>
    /// 库存 Feed 中的一个 SKU 库存。
    /// </summary>
    [Serializable]
    public class Inventory
    {
        public string SKU { get; set; }

        public string FulfillmentCenterID { get; set; }

        /// <summary>
        /// 数量（字符串，写为 Quantity）或 InventoryLookup（写为 Lookup），二者取一。
        /// </summary>
        [XmlElement("Lookup", typeof(InventoryLookup))]
        [XmlElement("Quantity", typeof(string), DataType = "nonNegativeInteger")]
        public object Item { get; set; }

        public DateTime RestockDate { get; set; }

        [XmlIgnore]
        public bool RestockDateSpecified { get; set; }

        public InventorySwitchFulfillmentTo SwitchFulfillmentTo { get; set; }

        [XmlIgnore]
        public bool SwitchFulfillmentToSpecified { get; set; }
    }

    /// <summary>
    /// 父子 SKU 关系的类型。
    /// </summary>
    public enum RelationshipRelationType
    {
        Variation,
        DisplaySet,
        Collection,
        Accessory,
        Customized,
        Part,
        Complements,
        Piece,
        Necessary,
        ReplacementPart,
    }

    /// <summary>
    /// 一个子 SKU 及其与父 SKU 的关系。
    /// </summary>
    [Serializable]
    public class RelationshipRelation
    {
        public string SKU { get; set; }

        public RelationshipRelationType Type { get; set; }
    }

    /// <summary>
    /// 关系 Feed：一个父 SKU 和它的子 SKU。
    /// </summary>
    [Serializable]
    public class Relationship
    {
        public string ParentSKU { get; set; }

        [XmlElement("Relation")]
        public RelationshipRelation[] Relation { get; set; }
    }

    /// <summary>
    /// 商品图片的位置类型：主图、样图和 PT1–PT8 附图。
    /// </summary>
    public enum ProductImageImageType
    {
        Main,
        Swatch,
        PT1,
        PT2,
        PT3,
        PT4,
        PT5,
        PT6,
        PT7,
        PT8,
        Search,
    }

    /// <summary>
    /// 图片 Feed 中的一张商品图片。
    /// </summary>
    [Serializable]
    public class ProductImage
    {
        public string SKU { get; set; }

        public ProductImageImageType ImageType { get; set; }

        public string ImageLocation { get; set; }
    }
}

namespace AmazonSDK.Request.Order
{
    /// <summary>
    /// 订单确认 Feed 中的一个订单：StatusCode 为 Success 或 Failure。
    /// </summary>
    [Serializable]
    public class OrderAcknowledgement
    {
        public string AmazonOrderID { get; set; }

        public string StatusCode { get; set; }
    }
}

namespace AmazonSDK.Request.OrderSendGoods
{
    /// <summary>
    /// 发货 Feed 中的承运信息：承运商代码或名称（二者取一）、配送方式和运单号。
    /// </summary>
    [Serializable]
    public class OrderFulfillmentFulfillmentData
    {
        public string CarrierCode { get; set; }

        public string CarrierName { get; set; }

        public string ShippingMethod { get; set; }

        public string ShipperTrackingNumber { get; set; }
    }

    /// <summary>
    /// 发货 Feed 中的一个订单商品及发货数量。
    /// </summary>
    [Serializable]
    public class OrderFulfillmentItem
    {
        public string AmazonOrderItemCode { get; set; }

        [XmlElement(DataType = "positiveInteger")]
        public string Quantity { get; set; }
    }

    /// <summary>
    /// 发货 Feed 中的一个订单：订单号、发货时间、承运信息和发货的商品。
    /// </summary>
    [Serializable]
    public class OrderFulfillment
    {
        public string AmazonOrderID { get; set; }

        public DateTime FulfillmentDate { get; set; }

        public OrderFulfillmentFulfillmentData FulfillmentData { get; set; }

        [XmlElement("Item")]
        public OrderFulfillmentItem[] Item { get; set; }
    }
}

namespace AmazonSDK.Response
{
    /// <summary>
    /// Feed 处理报告的统计：处理、成功、出错、警告的消息数。
    /// </summary>
    [Serializable]
    public class ProcessingReportProcessingSummary
    {
        public string MessagesProcessed { get; set; }

        public string MessagesSuccessful { get; set; }

        public string MessagesWithError { get; set; }

        public string MessagesWithWarning { get; set; }
    }

    /// <summary>
    /// 出错或警告的消息所涉及的 SKU 或订单号。
    /// </summary>
    [Serializable]
    public class ProcessingReportResultAdditionalInfo
    {
        public string SKU { get; set; }

        public string AmazonOrderID { get; set; }
    }

    /// <summary>
    /// 一条消息的处理结果（Error 或 Warning）及说明。
    /// </summary>
    [Serializable]
    public class ProcessingReportResult
    {
        public string MessageID { get; set; }

        public string ResultCode { get; set; }

        public string ResultMessageCode { get; set; }

        public string ResultDescription { get; set; }

        public ProcessingReportResultAdditionalInfo AdditionalInfo { get; set; }
    }

    /// <summary>
    /// Feed 的处理报告：GetFeedSubmissionResult 取回的 AmazonEnvelope 中唯一消息的内容。
    /// </summary>
    [Serializable]
    public class ProcessingReport
    {
        public string DocumentTransactionID { get; set; }

        public string StatusCode { get; set; }

        public ProcessingReportProcessingSummary ProcessingSummary { get; set; }

        [XmlElement("Result")]
        public ProcessingReportResult[] Result { get; set; }
    }
}
