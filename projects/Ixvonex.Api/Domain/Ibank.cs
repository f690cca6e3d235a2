using System;
using System.Xml.Serialization;
using System.Xml;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// One album. AlbumId and Id both carry an album id from separate elements, so a change must
    /// keep them paired. Authority is 1 for public and 32 for private; Type is a string code from 1
    /// to 3.
    /// </summary>
    [Serializable]
    public class Ibank : IxvonexObject
    {
        /// <summary>
        /// 相册Id
        /// </summary>
        [XmlElement("albumId")]
        public long AlbumId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("createTime")]
        public string CreateTime { get; set; }
        /// <summary>
        /// 相册Id
        /// </summary>
        [XmlElement("id")]
        public long Id { get; set; }
        /// <summary>
        /// 公共级别：1-公共，32-私有
        /// </summary>
        [XmlElement("authority")]
        public int Authority { get; set; }
        /// <summary>
        /// 封面图
        /// </summary>
        [XmlElement("coverPicUrl")]
        public string CoverPicUrl { get; set; }
        /// <summary>
        /// memberid
        /// </summary>
        [XmlElement("accountId")]
        public string AccountId { get; set; }
        /// <summary>
        /// 封面图片Id
        /// </summary>
        [XmlElement("coverPicId")]
        public long CoverPicId { get; set; }
        /// <summary>
        /// 图片数量
        /// </summary>
        [XmlElement("imageCount")]
        public int ImageCount { get; set; }
        /// <summary>
        /// 相册描述
        /// </summary>
        [XmlElement("description")]
        public string description { get; set; }
        /// <summary>
        /// 相册名字
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }
        /// <summary>
        /// The creation date string comes from its own element, separate from CreateTime, and
        /// either one may be missing.
        /// </summary>
        [XmlElement("createDate")]
        public string CreateDate { get; set; }
        /// <summary>
        /// 1:买家秀;2:卖家秀;3:阿里巴巴官方图片库
        /// </summary>
        [XmlElement("type")]
        public string Type { get; set; }
    }
}
