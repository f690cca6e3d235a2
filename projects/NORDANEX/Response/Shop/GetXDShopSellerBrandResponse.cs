/*
 * Maps the response of a seller brand lookup. The result element splits into a data part holding
 * the brand list and a status part holding a code and a message. A caller reads the status to
 * judge the outcome and data.BrandList for the brands. Each is a separate property, so each needs
 * its own null check.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NORDANEX.Response.Shop
{
    /// <summary>
    /// Adds only the result element to the members inherited from MResponse.
    /// </summary>
    public class GetXDShopSellerBrandResponse : MResponse
    {
        /// <summary>
        /// 获取叶子类目品牌及特征值（只限小店卖家）结果
        /// </summary>
        private GetXDShopSellerBrandResult _getXDShopSallerBrandResult;
        /// <summary>
        /// 获取叶子类目品牌及特征值（只限小店卖家）结果
        /// </summary>
        [XmlElement("result")]
        public GetXDShopSellerBrandResult GetXDShopSellerBrandResult
        {
            get { return _getXDShopSallerBrandResult; }
            set { _getXDShopSallerBrandResult = value; }
        }
    }

    /// <summary>
    /// Data and status sit side by side under result, and nothing here ties one to the other.
    /// </summary>
    public class GetXDShopSellerBrandResult
    {
        /// <summary>
        /// 小店卖家品牌
        /// </summary>
        private XDShopSellerBrandData _xdShopSallerBrandData;
        /// <summary>
        /// 小店卖家品牌
        /// </summary>
        [XmlElement("data")]
        public XDShopSellerBrandData XDShopSellerBrandData
        {
            get { return _xdShopSallerBrandData; }
            set { _xdShopSallerBrandData = value; }
        }

        /// <summary>
        /// 小店卖家品牌状态
        /// </summary>
        private XDShopSellerBrandStatus _xdShopSallerBrandStatus;
        /// <summary>
        /// 小店卖家品牌状态
        /// </summary>
        [XmlElement("status")]
        public XDShopSellerBrandStatus XDShopSellerBrandStatus
        {
            get { return _xdShopSallerBrandStatus; }
            set { _xdShopSallerBrandStatus = value; }
        }
    }

    /// <summary>
    /// brandList names both the wrapper and the items, so the list is read from a brandList element
    /// holding one brandList child per Brand.
    /// </summary>
    public class XDShopSellerBrandData
    {
       /// <summary>
       /// 小店卖家品牌集合
       /// </summary>
        private List<Brand> _brandList;
        /// <summary>
        /// 小店卖家品牌集合
        /// </summary>
        [XmlArray("brandList")]
        [XmlArrayItem("brandList")]
        public List<Brand> BrandList
        {
            get { return _brandList; }
            set { _brandList = value; }
        }
    }

    /// <summary>
    /// Brand id and name are both strings. The id is not parsed, so ids with leading zeros keep
    /// them.
    /// </summary>
    public class Brand
    {
        /// <summary>
        /// 品牌id
        /// </summary>
        private string _brandId;
        /// <summary>
        /// 品牌名称
        /// </summary>
        private string _brandName;

        /// <summary>
        /// 品牌id
        /// </summary>
        [XmlElement("brandId")]
        public string BrandId
        {
            get { return _brandId; }
            set { _brandId = value; }
        }

        /// <summary>
        /// 品牌名称
        /// </summary>
        [XmlElement("brandName")]
        public string BrandName
        {
            get { return _brandName; }
            set { _brandName = value; }
        }
    }

    /// <summary>
    /// Code and Msg are plain strings, and no code value is interpreted here, so the caller decides
    /// success or failure by its own comparison.
    /// </summary>
    public class XDShopSellerBrandStatus
    {
        /// <summary>
        /// 错误码
        /// </summary>
        private string _code;
        /// <summary>
        /// 错误信息
        /// </summary>
        private string _msg;

        /// <summary>
        /// 错误码
        /// </summary>
        [XmlElement("code")]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement("msg")]
        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
    }
}
