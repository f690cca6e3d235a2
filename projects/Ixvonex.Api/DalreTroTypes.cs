using System.Collections.Generic;
using System.Xml.Serialization;
using DalreTro.Domain.C2M;
using Ixvonex.Api.Domain;

namespace DalreTro.Response.C2M
{
    /// <summary>
    /// 解密后的收货联系人（字段同 AscpBuyerContact）。
    /// </summary>
    public class AscpTradeContact : AscpBuyerContact
    {
    }
}

namespace DalreTro.Response
{
    /// <summary>
    /// 订单买家联系人（字段同 AscpBuyerContact）。
    /// </summary>
    public class EcBuyerContact : AscpBuyerContact
    {
    }

    /// <summary>
    /// 订单卖家联系人（字段同 AscpBuyerContact）。
    /// </summary>
    public class EcSellerContact : AscpBuyerContact
    {
    }

    /// <summary>
    /// 卖家视角订单详情中的物流信息（字段同 EcNativeLogistics）。
    /// </summary>
    public class nativeLogistics : EcNativeLogistics
    {
    }

    /// <summary>
    /// 卖家视角订单详情中的扩展字段（字段同 EcExtAttributes）。
    /// </summary>
    public class extAttributes : EcExtAttributes
    {
    }

    /// <summary>
    /// 解密后的收货人信息。
    /// </summary>
    public class LogisticsRecevierDecrypt
    {
        [XmlElement("contactPerson")]
        public string contactPerson { get; set; }

        [XmlElement("telephone")]
        public string telephone { get; set; }

        [XmlElement("mobile")]
        public string mobile { get; set; }

        [XmlElement("province")]
        public string province { get; set; }

        [XmlElement("city")]
        public string city { get; set; }

        [XmlElement("area")]
        public string area { get; set; }

        [XmlElement("town")]
        public string town { get; set; }

        [XmlElement("address")]
        public string address { get; set; }

        [XmlElement("zip")]
        public string zip { get; set; }
    }

    /// <summary>
    /// 可合并订单的查询结果。
    /// </summary>
    public class SoldOrderIdMergeResult
    {
        [XmlElement("result")]
        public List<SoldOrderIdMergeDetail> result { get; set; }

        [XmlElement("success")]
        public bool success { get; set; }

        [XmlElement("errorCode")]
        public string errorCode { get; set; }

        [XmlElement("errorMessage")]
        public string errorMessage { get; set; }
    }
}

namespace DalreTro.Domain.Logistics
{
    /// <summary>
    /// 物流跟踪信息查询的一个响应。
    /// </summary>
    public class QueryTraceResultResponse
    {
        [XmlElement("Status")]
        public Status Status { get; set; }

        [XmlElement("Result")]
        public QueryTraceResult Result { get; set; }
    }

    /// <summary>
    /// 物流跟踪信息查询结果。
    /// </summary>
    public class QueryTraceResult
    {
        [XmlElement("logisticsTrace")]
        public List<Ixvonex.Api.Domain.LogisticsTrace> DataList { get; set; }

        [XmlElement("success")]
        public bool Success { get; set; }

        [XmlElement("errorCode")]
        public string ErrorCode { get; set; }

        [XmlElement("errorMessage")]
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// 跟踪信息中的一步。
    /// </summary>
    public class LogisticsStep
    {
        [XmlElement("acceptTime")]
        public string AcceptTime { get; set; }

        [XmlElement("remark")]
        public string Remark { get; set; }
    }
}

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// 一个运单的跟踪信息（物流跟踪查询结果 QueryTraceResult 的一项，C2M 订单工具以此名读取）。
    /// </summary>
    public class LogisticsTrace
    {
        [XmlElement("logisticsBillNo")]
        public string LogisticsBillNo { get; set; }

        [XmlElement("logisticsSteps")]
        public List<DalreTro.Domain.Logistics.LogisticsStep> LogisticsSteps { get; set; }
    }
}
