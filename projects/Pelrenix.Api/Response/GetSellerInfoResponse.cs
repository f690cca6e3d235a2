using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    /// <summary>
    /// 获取卖家信息响应类
    /// </summary>
    public class GetSellerInfoResponse : PelrenixResponse
    {
        /// <summary>
        /// 数据数量
        /// </summary>
        [XmlElement("totalResults")]
        public int TotalResults { get; set; }
        /// <summary>
        /// 返回数据
        /// </summary>
        [XmlElement("result")]
        public SellerSimpleInfo Result { get; set; }
    }

    /// <summary>
    /// 卖家简略信息
    /// </summary>
    public class SellerSimpleInfo
    {
        /// <summary>
        /// 平台卖家id
        /// </summary>
        [XmlElement("id")]
        public string id { get; set; }
        /// <summary>
        /// 卖家账户名称
        /// </summary>
        [XmlElement("sellerName")]
        public string SellerName { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        [XmlElement("shopName")]
        public string ShopName { get; set; }
        /// <summary>
        /// 公司名称
        /// </summary>
        [XmlElement("companyName")]
        public string CompanyName { get; set; }
    }
}
