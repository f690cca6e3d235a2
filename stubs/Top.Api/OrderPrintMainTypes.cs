// Stand-in for the Taobao open-platform client SDK (Top.Api): the request/response members that the Taobao order tool's order list and
// printing call (OrderListPresenter: receiver address update, full trade with OAID, OAID decrypt; ShipTmpAndLogisticNoPresenter: OAID merge;
// OrdersPrintPresenter: the couriers of a route, the print trace messages).
using System.Collections.Generic;

namespace Top.Api.Request
{
    public partial class TradeShippingaddressUpdateRequest
    {
        public long? Tid { get; set; }
        public string ReceiverName { get; set; }
        public string ReceiverMobile { get; set; }
        public string ReceiverPhone { get; set; }
        public string ReceiverState { get; set; }
        public string ReceiverCity { get; set; }
        public string ReceiverDistrict { get; set; }
        public string ReceiverAddress { get; set; }
    }

    public partial class TradeFullinfoGetRequest
    {
        public string IncludeOaid { get; set; }
    }

    public partial class LogisticsPartnersGetRequest
    {
        public string ServiceType { get; set; }
        public string SourceId { get; set; }
        public string TargetId { get; set; }
    }

    public partial class QimenEventProduceRequest
    {
        public string Tid { get; set; }
        public string Status { get; set; }
    }

    public partial class TmcMessageProduceRequest
    {
        public string Topic { get; set; }
        public string Content { get; set; }
    }

    public partial class TopOaidMergeRequest
    {
        public class OrderMergeDomain { public string Oaid { get; set; } public string Tid { get; set; } }
        public List<OrderMergeDomain> MergeList_ { get; set; }
    }
}

namespace Top.Api.Domain
{
    /// <summary>
    /// A courier serving a route (logistics.partners.get): where it delivers and where not.
    /// </summary>
    public partial class LogisticsPartner
    {
        public string CoverRemark { get; set; }
        public string UncoverRemark { get; set; }
        public PartnerDetail Partner { get; set; }
    }

    public class PartnerDetail
    {
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
    }
}

namespace Top.Api.Response
{
    public partial class LogisticsPartnersGetResponse
    {
        public List<Top.Api.Domain.LogisticsPartner> LogisticsPartners { get; set; }
    }

    public partial class QimenEventProduceResponse
    {
        public bool IsSuccess { get; set; }
    }

    public partial class TmcMessageProduceResponse
    {
        public bool IsSuccess { get; set; }
    }

    public partial class TopOaidDecryptResponse
    {
        /// <summary>
        /// One decrypted receiver, as the order list reads the answer's receivers (ReceiverList).
        /// </summary>
        public class ReceiverDomain
        {
            public string Oaid { get; set; }
            public string Name { get; set; }
            public string Phone { get; set; }
            public string Mobile { get; set; }
            public string Town { get; set; }
            public string AddressDetail { get; set; }

            public static explicit operator ReceiverDomain(Top.Api.Domain.Receiver r)
            {
                return r == null ? null : new ReceiverDomain { Oaid = r.Oaid, Name = r.Name, Phone = r.Phone, Mobile = r.Mobile, Town = r.Town, AddressDetail = r.AddressDetail };
            }
        }
    }

    public partial class TopOaidMergeResponse
    {
        /// <summary>
        /// The orders that can ship together: each entry the comma-separated tids of one group.
        /// </summary>
        public List<string> TidList { get; set; }
    }
}
