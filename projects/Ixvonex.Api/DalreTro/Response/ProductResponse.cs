/*
 * Covers two product calls. The add reply gives per entry a Result with productID or errorMsg plus
 * a Status; the get reply gives per entry a Result whose productInfo holds the product, its
 * attributes and SKU list. ProductGetskuInfos and skuInfosattributes describe each SKU and the
 * attribute values that define it.
 */
using Ixvonex.Api;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DalreTro.Response
{
	public class ixvonexProductAddResponse : IxvonexResponse
	{
		[XmlElement("Responses")]
		public List<ProductAddResponse> Responses { get; set; }
	}

	/// <summary>
	/// Result and Status are read from sibling elements of the same entry.
	/// </summary>
	public class ProductAddResponse
	{
        [XmlElement("Result")]
		public  ProductAddResult Result{ get; set; }

        [XmlElement("Status")]
        public Status Status { get; set; }
	}

	public class ProductAddResult
	{
        // 错误信息
        [XmlElement("errorMsg")]
        public string errorMsg { get; set; }

        // 发布商品之后后台返回成功后生成的值。返回Productid表示发布成功。
        [XmlElement("productID")]
        public string productID { get; set; }
	}

    /// <summary>
    /// Unlike the add reply, the Responses items here are ProductGetResult, which wraps Result and
    /// Status.
    /// </summary>
    public class ixvonexProductGetResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<ProductGetResult> Responses { get; set; }
    }

    public class ProductGetResult
    {
        [XmlElement("Result")]
        public ixvonexProductGetResult Result { get; set; }

        [XmlElement("Status")]
        public Status Status { get; set; }
    }

    public class ixvonexProductGetResult
    {
        [XmlElement("productInfo")]
        public ProductGetproductInfo productInfo { get; set; }
    }

    public class ProductGetproductInfo
    {
        /// <summary>
        /// productID and categoryID are long, so a non-numeric value fails the read.
        /// </summary>
        [XmlElement("productID")]
        public long productID { get; set; }

        [XmlElement("productType")]
        public string productType { get; set; }

        [XmlElement("categoryID")]
        public long categoryID { get; set; }

        [XmlElement("attributes")]
        public List<ProductGetattributes> attributes { get; set; }

        [XmlElement("groupID")]
        public List<object> groupID { get; set; }

        [XmlElement("status")]
        public string status { get; set; }

        [XmlElement("subject")]
        public string subject { get; set; }

        [XmlElement("description")]
        public string description { get; set; }

        [XmlElement("language")]
        public string language { get; set; }

        /// <summary>
        /// periodOfValidity and bizType read as 0 when absent, so 0 can't be told apart from a
        /// missing value.
        /// </summary>
        [XmlElement("periodOfValidity")]
        public int periodOfValidity { get; set; }

        [XmlElement("bizType")]
        public int bizType { get; set; }

        [XmlElement("pictureAuth")]
        public bool pictureAuth { get; set; }

        /// <summary>
        /// One skuInfos element per SKU, each listing the attribute values that pick out that SKU.
        /// </summary>
        [XmlElement("skuInfos")]
        public List<ProductGetskuInfos> skuInfos { get; set; }

        [XmlElement("productCargoNumber")]
        public string productCargoNumber { get; set; }
    }

    public class ProductGetattributes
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

    /// <summary>
    /// skuId and skuCode are both text; cargoNumber is the SKU's own number, next to
    /// productCargoNumber on the product.
    /// </summary>
    public class ProductGetskuInfos
    {
        [XmlElement("attributes")]
        public List<skuInfosattributes> attributes { get; set; }

        [XmlElement("cargoNumber")]
        public string cargoNumber { get; set; }

        [XmlElement("skuId")]
        public string skuId { get; set; }

        [XmlElement("skuCode")]
        public string skuCode { get; set; }
    }

    /// <summary>
    /// One attribute value of a SKU: attributeID with attValueID identify it, attributeValue and
    /// customValueName give its text, and skuImageUrl an image for that value.
    /// </summary>
    public class skuInfosattributes
    {
        [XmlElement("attributeID")]
        public long attributeID { get; set; }

        [XmlElement("attValueID")]
        public long attValueID { get; set; }

        [XmlElement("attributeValue")]
        public string attributeValue { get; set; }

        [XmlElement("customValueName")]
        public string customValueName { get; set; }

        [XmlElement("skuImageUrl")]
        public string skuImageUrl { get; set; }

        [XmlElement("attributeDisplayName")]
        public string attributeDisplayName { get; set; }

        [XmlElement("attributeName")]
        public string attributeName { get; set; }

        [XmlElement("attrType")]
        public string attrType { get; set; }
    }
}
