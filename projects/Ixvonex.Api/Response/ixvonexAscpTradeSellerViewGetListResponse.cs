/*
 * Describes the seller's C2M order list reply. Each Responses entry pairs a Status with a Result
 * holding a list of order entries and a total record count. Each AscpOrderListResultChild entry
 * carries paging figures, base info and product items, and the single-order detail response in
 * DalreTro.Response reuses it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DalreTro.Domain.C2M;
using Newtonsoft.Json.Linq;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// 查询C2M订单列表（卖方）业务逻辑接口
    /// </summary>
    public class ixvonexAscpTradeSellerViewGetListResponse : IxvonexResponse
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("Responses")]
        public List<AscpOrderListResponse> Responses { get; set; }
    }

    public class AscpOrderListResponse
    {
        /// <summary>
        /// Domain.Status is reached through Domain, not through the Code/Message Status class in
        /// DalreTro.Response, which this namespace does not import.
        /// </summary>
        [XmlElement("Status")]
        public Domain.Status Status { set; get; }

        [XmlElement("Result")]
        public AscpOrderListResult Result { set; get; }
    }

    public class AscpOrderListResult
    {
        /// <summary>
        /// AscpOrderListResultChild
        /// </summary>
        [XmlElement("result")]
        public IList<AscpOrderListResultChild> OrderListResultChild { get; set; }

        /// <summary>
        /// 总记录条数
        /// </summary>
        [XmlElement("totalRecord")]
        public long TotalCount { get; set; }
    }

    /// <summary>
    /// The paging figures sit on each entry rather than on the list result. RealPrePageSize and
    /// Count are longs, while LastStartRow stays text.
    /// </summary>
    public class AscpOrderListResultChild
    {
        /// <summary>
        /// 实际每页条数 
        /// </summary>
        [XmlElement("realPrePageSize")]
        public long RealPrePageSize { get; set; }

        /// <summary>
        /// 结果集数 
        /// </summary>
        [XmlElement("count")]
        public long Count { get; set; }

        /// <summary>
        /// 最后一个结果遍结的顺序 
        /// </summary>
        [XmlElement("lastStartRow")]
        public string LastStartRow { get; set; }

        /// <summary>
        ///交易基础信息
        /// </summary>
        [XmlElement("baseInfo")]
        public AscpBaseInfo baseInfo { set; get; }

        /// <summary>
        ///订单行信息，包含产品信息
        /// </summary>
        [XmlElement("productItems")]
        public IList<AscpProductItem> productItems { set; get; }
    }
}
