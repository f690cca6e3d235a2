using System;
using System.Xml.Serialization;

namespace DalreTro.Response
{
    /// <summary>
    /// SmCommonResultDO Data Structure.
    /// </summary>
    [Serializable]
    public class SmCommonResultDO : Ixvonex.Api.IxvonexObject
    {

        /// <summary>
        /// 是否成功
        /// </summary>
        [XmlElement("success")]
        public bool Success { get; set; }

        /// <summary>
        /// 结果码
        ///
        /// </summary>
        [XmlElement("resultCode")]
        public string ResultCode { get; set; }

        /// <summary>
        /// 结果消息
        ///
        /// </summary>
        [XmlElement("resultMsg")]
        public string ResultMsg { get; set; }

        /// <summary>
        /// 异常描述
        ///
        /// </summary>
        [XmlElement("exceptionDesc")]
        public string ExceptionDesc { get; set; }

        /// <summary>
        /// 返回对象（转成json返回）
        ///
        /// </summary>
        [XmlElement("resultObject")]
        public string ResultObject { get; set; }

    }
}
