using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// ComplaintStatus Data Structure.
    /// </summary>
    [Serializable]
    public class ComplaintStatus : IxvonexObject
    {

        /// <summary>
        /// true代表订单异常 false代表订单正常
        /// </summary>
        [XmlElement("valid")]
        public bool Valid { get; set; }

        /// <summary>
        /// true代表处理中
        /// </summary>
        [XmlElement("refundComplaintDoing")]
        public bool RefundComplaintDoing { get; set; }

        /// <summary>
        /// true代表处理中
        /// </summary>
        [XmlElement("afterSalesComplaintDoing")]
        public bool AfterSalesComplaintDoing { get; set; }

    }
}
