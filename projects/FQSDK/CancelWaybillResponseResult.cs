/*
 * Deserializes a cancellation reply whose XML root is "Response", keeping only the "Head"
 * element's text.
 */
using RenrafenCommonUtil;
using System.Xml.Serialization;

namespace FQSDK
{
    /// <summary>
    /// 取消订单
    /// </summary>
    [XmlRoot(ElementName = "Response")]
    public class CancelWaybillResponseResult
    {
        [XmlElement(ElementName = "Head")]
        public string Head { get; set; }
    }
}
