using RenrafenCommonUtil;
using System.Xml.Serialization;

namespace FQSDK
{
    /// <summary>
    /// 订单错误
    /// </summary>
    [XmlRoot(ElementName = "Response")]
    public class CancelErrorResponse
    {
        /// <summary>
        /// 错误信息
        /// </summary>
        [XmlElement(ElementName = "ERROR")]
        public string Error { get; set; }
    }
}
