using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Xml;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// Album page. Total can be larger than the count in ToReturn, and Success reports whether the
    /// call worked.
    /// </summary>
    [Serializable]
    public class IbankResult : IxvonexObject
    {
        /// <summary>
        /// 总数
        /// </summary>
        [XmlElement("total")]
        public int Total { get; set; }
        /// <summary>
        /// 返回的值
        /// </summary>
        [XmlElement("toReturn")]
        public List<Ibank> ToReturn { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        [XmlElement("success")]
        public bool Success { get; set; }
    }
    /// <summary>
    /// 上传结果
    /// </summary>
    [Serializable]
    public class IbankUploadResult : IxvonexObject
    {
        /// <summary>
        /// 总数
        /// </summary>
        [XmlElement("total")]
        public int Total { get; set; }
        /// <summary>
        /// 返回的值
        /// </summary>
        [XmlElement("toReturn")]
        public List<IbankUploadResultChild> ToReturn { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        [XmlElement("success")]
        public bool Success { get; set; }
    }
    /// <summary>
    /// 返回的上传结果
    /// </summary>
    [Serializable]
    public class IbankUploadResultChild : IxvonexObject
    {
        /// <summary>
        /// 图片id
        /// </summary>
        [XmlElement("id")]
        public long Id { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("createTime")]
        public string CreateTime { get; set; }
        /// <summary>
        /// 图片描述
        /// </summary>
        [XmlElement("desc")]
        public string Desc { get; set; }
        /// <summary>
        /// 图片名称
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }
        /// <summary>
        /// 图片URL
        /// </summary>
        [XmlElement("url")]
        public string Url { get; set; }
        /// <summary>
        /// 图片渲染大小图片url(携带对应swith尾缀参数)
        /// </summary>
        [XmlElement("urlMini")]
        public string UrlMini { get; set; }
        /// <summary>
        /// 图片size
        /// </summary>
        [XmlElement("size")]
        public int Size { get; set; }
    }
}
