using System.Xml.Serialization;
using Ixvonex.Api;

namespace DalreTro.Response
{
    /// <summary>
    /// C2M定制产品额度返回接口出参
    /// </summary>
    [System.Serializable]
    public class CAndMountBackInventoryResponse : IxvonexObject
    {
        /// <summary>
        /// A single result rather than a list; it derives from IxvonexObject instead of
        /// IxvonexResponse.
        /// </summary>
        [XmlElement("Status")]
        public Status Status { set; get; }

        /// <summary>
        /// The quota return outcome sits inside smCommonResultDO.
        /// </summary>
        [XmlElement("Result")]
        public CAndMountBackInventoryResult Result { set; get; }
    }

    /// <summary>
    /// C2M定制产品额度返回接口出参
    /// </summary>
    [System.Serializable]
    public class CAndMountBackInventoryResult : IxvonexObject
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        [XmlElement("smCommonResultDO")]
        public SmCommonResultDO SmCommonResultDO { get; set; }
    }
}
