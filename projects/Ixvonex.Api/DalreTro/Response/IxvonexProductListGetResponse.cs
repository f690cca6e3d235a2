/*
 * Maps a product list reply that puts result, success, code and message directly on the outer
 * response, unlike the Responses-wrapped replies beside it. The page data sits at
 * result.pageResult, whose resultList holds one ResultList per product with its attributes,
 * images, SKU, sale, shipping and extended details. OrderAttributes and ProductImage are the
 * nested types each product uses.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvonex.Api;

namespace DalreTro.Response
{
    public class IxvonexProductListGetResponse : IxvonexResponse
    {
        [XmlElement("result")]
        public Res_Result result { get; set; }
        /// <summary>
        /// A real bool, so the success element must read as a boolean value such as true or false,
        /// or reading fails.
        /// </summary>
        [XmlElement("success")]
        public bool success { get; set; }
        [XmlElement("code")]
        public string code { get; set; }
        [XmlElement("message")]
        public string message { get; set; }
    }
    public class Res_Result
    {
        [XmlElement("pageResult")]
        public Result_pageResult pageResult { get; set; }
    }
    public class Result_pageResult
    {
        /// <summary>
        /// Paging counters stay 0 when their element is absent. A caller deriving a page count
        /// rounds up: 45 totalRecords at 20 sizePerPage gives 3 pages.
        /// </summary>
        [XmlElement("sizePerPage")]
        public int sizePerPage { get; set; }
        [XmlElement("totalRecords")]
        public int totalRecords { get; set; }
        [XmlElement("pageIndex")]
        public int pageIndex { get; set; }
        /// <summary>
        /// Each resultList element becomes one product entry for this page.
        /// </summary>
        [XmlElement("resultList")]
        public List<ResultList> resultList { get; set; }
    }
    public class ResultList
    {
        /// <summary>
        /// productID and categoryID are long, so non-numeric text in these elements fails the read.
        /// </summary>
        [XmlElement("productID")]
        public long productID { get; set; }

        [XmlElement("productType")]
        public string productType { get; set; }

        [XmlElement("categoryID")]
        public long categoryID { get; set; }

        [XmlElement("attributes")]
        public List<OrderAttributes> attributes { get; set; }

        /// <summary>
        /// groupID repeats once per group the product is in, each read as a long.
        /// </summary>
        [XmlElement("groupID")]
        public List<long> groupID { get; set; }

        [XmlElement("status")]
        public string status { get; set; }

        [XmlElement("subject")]
        public string subject { get; set; }

        [XmlElement("description")]
        public string description { get; set; }

        [XmlElement("image")]
        public ProductImage image { get; set; }

        [XmlElement("language")]
        public string language { get; set; }

        /// <summary>
        /// periodOfValidity, bizType and qualityLevel are int and read as 0 when absent, so 0 can't
        /// be told apart from a missing value.
        /// </summary>
        [XmlElement("periodOfValidity")]
        public int periodOfValidity { get; set; }

        [XmlElement("bizType")]
        public int bizType { get; set; }

        [XmlElement("pictureAuth")]
        public bool pictureAuth { get; set; }

        [XmlElement("skuInfos")]
        public List<ProductSKUInfos> skuInfos { get; set; }

        [XmlElement("saleInfo")]
        public ProductSaleInfo saleInfo { get; set; }

        [XmlElement("shippingInfo")]
        public ProductShippingInfo shippingInfo { get; set; }

        [XmlElement("extendInfos")]
        public List<ProductExtendInfo> extendInfos { get; set; }

        [XmlElement("supplierUserId")]
        public string supplierUserId { get; set; }
        [XmlElement("qualityLevel")]
        public int qualityLevel { get; set; }
        [XmlElement("supplierLoginId")]
        public string supplierLoginId { get; set; }
        [XmlElement("categoryName")]
        public string categoryName { get; set; }
        /// <summary>
        /// mainVedio and detailVedio match the element spelling in the reply; changing the element
        /// string would stop them filling.
        /// </summary>
        [XmlElement("mainVedio")]
        public string mainVedio { get; set; }

        [XmlElement("productCargoNumber")]
        public string productCargoNumber { get; set; }
        [XmlElement("crossBorderOffer")]
        public bool crossBorderOffer { get; set; }
        [XmlElement("referencePrice")]
        public string referencePrice { get; set; }

        /// <summary>
        /// Every time field here is kept as a raw string; no date parsing happens on read, so
        /// callers pick the format when they convert.
        /// </summary>
        [XmlElement("createTime")]
        public string createTime { get; set; }

        // 标准产品最后修改时间，如果是非标准产品，则取值的是商品的lastModifyTime
        [XmlElement("lastUpdateTime")]
        public string lastUpdateTime { get; set; }

        [XmlElement("expireTime")]
        public string expireTime { get; set; }

        // 最近一次商品发生变化的时间
        [XmlElement("modifyTime")]
        public string modifyTime { get; set; }

        [XmlElement("approvedTime")]
        public string approvedTime { get; set; }

        [XmlElement("lastRepostTime")]
        public string lastRepostTime { get; set; }

        /// <summary>
        /// bookedCount is text, not a number, so callers parse it before any arithmetic.
        /// </summary>
        [XmlElement("bookedCount")]
        public string bookedCount { get; set; }

        // 商品的线路属性，对应商品管理页面的“品牌”
        [XmlElement("productLine")]
        public string productLine { get; set; }
        [XmlElement("detailVedio")]
        public string detailVedio { get; set; }

        [XmlElement("sellerLoginId")]
        public string sellerLoginId { get; set; }
    }

    /// <summary>
    /// One attribute on a product: the attribute id and name paired with the chosen value id and
    /// text, with isCustom flagging a custom value.
    /// </summary>
    public class OrderAttributes
    {
        [XmlElement("attributeID")]
        public long attributeID { get; set; }
        [XmlElement("attributeName")]
        public string attributeName { get; set; }
        [XmlElement("valueID")]
        public long valueID { get; set; }
        [XmlElement("value")]
        public string value { get; set; }
        [XmlElement("isCustom")]
        public bool isCustom { get; set; }
    }

    public class ProductImage
    {
        /// <summary>
        /// Each images element adds one entry, in reply order.
        /// </summary>
        [XmlElement("images")]
        public List<string> images { get; set; }

        // 是否需要水印
        [XmlElement("isWatermark")]
        public bool isWatermark { get; set; }

        /// <summary>
        /// Frame flag and position for the watermark, alongside isWatermark.
        /// </summary>
        [XmlElement("isWatermarkFrame")]
        public bool isWatermarkFrame { get; set; }

        [XmlElement("watermarkPosition")]
        public string watermarkPosition { get; set; }
    }
}
