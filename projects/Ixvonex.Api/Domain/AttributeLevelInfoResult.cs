using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// AttributeLevelInfoResult Data Structure.
    /// </summary>
    [Serializable]
    public class AttributeLevelInfoResult : IxvonexObject
    {
    

		/// <summary>
		/// 错误信息，如果success为true则为空
		/// </summary>
        [XmlElement("message")]
        public string Message { get; set; }
        /// <summary>
        /// 返回的{@object}数据结构,，请根据message返回结果决定此字段是否返回
        /// </summary>
        [XmlElement("result")]
        public AttributeLevelInfoResultChild Result { get; set; }
    }
}
