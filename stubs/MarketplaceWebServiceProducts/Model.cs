// Stand-in for the Amazon MWS Products client library (MarketplaceWebServiceProducts): only the types and members that this program's files use; written from its callers. Element names follow the service's XML answer, which MwsConnection reads into these classes.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MarketplaceWebServiceProducts.Model
{
    /// <summary>ASIN 列表（参数 ASINList.ASIN.n）</summary>
    public class ASINListType
    {
        /// <summary>ASIN</summary>
        public List<string> ASIN { get; set; }
    }

    /// <summary>卖家 SKU 列表（参数 SellerSKUList.SellerSKU.n）</summary>
    public class SellerSKUListType
    {
        /// <summary>卖家 SKU</summary>
        public List<string> SellerSKU { get; set; }
    }

    /// <summary>金额</summary>
    public class MoneyType
    {
        /// <summary>金额</summary>
        public decimal Amount { get; set; }

        /// <summary>币种</summary>
        public string CurrencyCode { get; set; }
    }

    /// <summary>商品属性</summary>
    public class ItemAttributes
    {
        /// <summary>标题</summary>
        public string Title { get; set; }

        /// <summary>商品类型名，图书为 ABIS_BOOK</summary>
        public string ProductTypeName { get; set; }

        /// <summary>出版社</summary>
        public string Publisher { get; set; }

        /// <summary>定价</summary>
        public MoneyType ListPrice { get; set; }
    }

    /// <summary>商品的属性集</summary>
    public class AttributeSetList
    {
        /// <summary>商品属性</summary>
        public ItemAttributes ItemAttributes { get; set; }

        /// <summary>是否有商品属性</summary>
        public bool IsSetItemAttributes()
        {
            return this.ItemAttributes != null;
        }
    }

    /// <summary>商品</summary>
    public class Product
    {
        /// <summary>属性集</summary>
        public AttributeSetList AttributeSets { get; set; }

        /// <summary>是否有属性集</summary>
        public bool IsSetAttributeSets()
        {
            return this.AttributeSets != null;
        }
    }

    /// <summary>一条结果的错误</summary>
    public class Error
    {
        /// <summary>错误码</summary>
        public string Code { get; set; }

        /// <summary>错误信息</summary>
        public string Message { get; set; }
    }

    /// <summary>一个 ASIN 的匹配结果</summary>
    public class GetMatchingProductResult
    {
        /// <summary>ASIN</summary>
        [XmlAttribute("ASIN")]
        public string ASIN { get; set; }

        /// <summary>状态（Success 或 ClientError…）</summary>
        [XmlAttribute("status")]
        public string Status { get; set; }

        /// <summary>商品</summary>
        public Product Product { get; set; }

        /// <summary>错误</summary>
        public Error Error { get; set; }

        /// <summary>是否有商品</summary>
        public bool IsSetProduct()
        {
            return this.Product != null;
        }
    }

    /// <summary>GetMatchingProduct 请求</summary>
    public class GetMatchingProductRequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>站点</summary>
        public string MarketplaceId { get; set; }

        /// <summary>ASIN 列表</summary>
        public ASINListType ASINList { get; set; }
    }

    /// <summary>GetMatchingProduct 应答：每个 ASIN 一条结果</summary>
    public class GetMatchingProductResponse
    {
        /// <summary>结果</summary>
        [XmlElement("GetMatchingProductResult")]
        public List<GetMatchingProductResult> GetMatchingProductResult { get; set; }
    }

    /// <summary>ListMatchingProducts 请求</summary>
    public class ListMatchingProductsRequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>站点</summary>
        public string MarketplaceId { get; set; }

        /// <summary>查询词</summary>
        public string Query { get; set; }

        /// <summary>查询范围</summary>
        public string QueryContextId { get; set; }
    }

    /// <summary>查到的商品</summary>
    public class ListMatchingProductsResult
    {
        /// <summary>商品</summary>
        [XmlArrayItem("Product")]
        public List<Product> Products { get; set; }
    }

    /// <summary>ListMatchingProducts 应答</summary>
    public class ListMatchingProductsResponse
    {
        /// <summary>结果</summary>
        public ListMatchingProductsResult ListMatchingProductsResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetListMatchingProductsResult()
        {
            return this.ListMatchingProductsResult != null;
        }
    }

    /// <summary>GetCompetitivePricingForSKU 请求</summary>
    public class GetCompetitivePricingForSKURequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>站点</summary>
        public string MarketplaceId { get; set; }

        /// <summary>卖家 SKU 列表</summary>
        public SellerSKUListType SellerSKUList { get; set; }
    }

    /// <summary>一个 SKU 的竞争价格结果</summary>
    public class GetCompetitivePricingForSKUResult
    {
        /// <summary>卖家 SKU</summary>
        [XmlAttribute("SellerSKU")]
        public string SellerSKU { get; set; }

        /// <summary>状态</summary>
        [XmlAttribute("status")]
        public string Status { get; set; }

        /// <summary>商品</summary>
        public Product Product { get; set; }
    }

    /// <summary>GetCompetitivePricingForSKU 应答</summary>
    public class GetCompetitivePricingForSKUResponse
    {
        /// <summary>结果</summary>
        [XmlElement("GetCompetitivePricingForSKUResult")]
        public List<GetCompetitivePricingForSKUResult> GetCompetitivePricingForSKUResult { get; set; }
    }

    /// <summary>GetCompetitivePricingForASIN 请求</summary>
    public class GetCompetitivePricingForASINRequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>站点</summary>
        public string MarketplaceId { get; set; }

        /// <summary>ASIN 列表</summary>
        public ASINListType ASINList { get; set; }
    }

    /// <summary>一个 ASIN 的竞争价格结果</summary>
    public class GetCompetitivePricingForASINResult
    {
        /// <summary>ASIN</summary>
        [XmlAttribute("ASIN")]
        public string ASIN { get; set; }

        /// <summary>状态</summary>
        [XmlAttribute("status")]
        public string Status { get; set; }

        /// <summary>商品</summary>
        public Product Product { get; set; }
    }

    /// <summary>GetCompetitivePricingForASIN 应答</summary>
    public class GetCompetitivePricingForASINResponse
    {
        /// <summary>结果</summary>
        [XmlElement("GetCompetitivePricingForASINResult")]
        public List<GetCompetitivePricingForASINResult> GetCompetitivePricingForASINResult { get; set; }
    }

    /// <summary>GetProductCategoriesForASIN 请求</summary>
    public class GetProductCategoriesForASINRequest
    {
        /// <summary>卖家编号</summary>
        public string SellerId { get; set; }

        /// <summary>站点</summary>
        public string MarketplaceId { get; set; }

        /// <summary>ASIN</summary>
        public string ASIN { get; set; }
    }

    /// <summary>一个分类（Parent 为上级）</summary>
    public class Categories
    {
        /// <summary>分类编号</summary>
        public string ProductCategoryId { get; set; }

        /// <summary>分类名</summary>
        public string ProductCategoryName { get; set; }

        /// <summary>上级分类</summary>
        public Categories Parent { get; set; }
    }

    /// <summary>ASIN 所在的分类</summary>
    public class GetProductCategoriesForASINResult
    {
        /// <summary>分类（每条自下而上带上级）</summary>
        [XmlElement("Self")]
        public List<Categories> Self { get; set; }
    }

    /// <summary>GetProductCategoriesForASIN 应答</summary>
    public class GetProductCategoriesForASINResponse
    {
        /// <summary>结果</summary>
        public GetProductCategoriesForASINResult GetProductCategoriesForASINResult { get; set; }

        /// <summary>是否有结果</summary>
        public bool IsSetGetProductCategoriesForASINResult()
        {
            return this.GetProductCategoriesForASINResult != null;
        }
    }
}
