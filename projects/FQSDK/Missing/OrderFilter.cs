// The FQ order-filter call's request and answer (筛单: whether the courier delivers to an address), which the Taobao order tool's SF check
// (OrdersPrintPresenter) sends through FQClient.OrderFilter; shaped like the service's other requests and answers (WayBillGetRequest, ...).
using System.Xml.Serialization;

namespace FQSDK
{
    [XmlRoot(ElementName = "OrderFilter")]
    public class OrderFilterRequest
    {
        /// <summary>
        /// 筛单类别（1 自动）
        /// </summary>
        [XmlAttribute("filter_type")]
        public int FilterType { get; set; }

        [XmlAttribute("orderid")]
        public string Orderid { get; set; }

        /// <summary>
        /// 收件地址
        /// </summary>
        [XmlAttribute("d_address")]
        public string DAddress { get; set; }
    }

    [XmlRoot(ElementName = "Response")]
    public class OrderFilterResponseHead
    {
        [XmlElement(ElementName = "Head")]
        public string Head { get; set; }
    }

    [XmlRoot(ElementName = "Response")]
    public class OrderFilterResponseBody
    {
        [XmlElement(ElementName = "Body")]
        public OrderFilterResponse Body { get; set; }
    }

    public class OrderFilterResponse
    {
        [XmlElement(ElementName = "OrderFilterResponse")]
        public OrderFilter OrderFilter { get; set; }
    }

    public class OrderFilter
    {
        [XmlAttribute("orderid")]
        public string Orderid { get; set; }

        /// <summary>
        /// 筛单结果：1 人工确认，2 可收派，3 不可收派
        /// </summary>
        [XmlAttribute("filter_result")]
        public string FilterResult { get; set; }

        [XmlAttribute("remark")]
        public string Remark { get; set; }
    }

    [XmlRoot(ElementName = "Response")]
    public class OrderFilterResponseError
    {
        [XmlElement(ElementName = "ERROR")]
        public string Error { get; set; }
    }
}
