// The old order list's result (OldOrderListResponse.Result): written from the 1688 order tool's download service, the one caller (its result's order list).
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// 旧版订单列表查询的结果。
    /// </summary>
    [Serializable]
    public class OldOrderListResult : IxvonexObject
    {
        [XmlElement("result")]
        public OldOrderListResultChild Result { get; set; }
    }

    /// <summary>
    /// 旧版订单列表查询结果中的订单列表。
    /// </summary>
    [Serializable]
    public class OldOrderListResultChild : IxvonexObject
    {
        [XmlArray("orderModels")]
        [XmlArrayItem("orderModel")]
        public List<OrderModel> OrderModels { get; set; }
    }

    /// <summary>
    /// 旧版订单列表中的一个订单。
    /// </summary>
    [Serializable]
    public class OrderModel : IxvonexObject
    {
    }
}
