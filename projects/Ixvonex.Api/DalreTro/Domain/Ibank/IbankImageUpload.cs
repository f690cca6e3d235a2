/*
 * Response to the image upload call. IbankImageUpload wraps Status and IbankImageUploadListResult,
 * which carries a message, a string code and an IbankUploadResult that lists the uploaded images
 * as IbankUploadResultChild entries.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.Ibank
{
    /// <summary>
    /// ixvonex.ibank.image.upload 响应Response对象
    /// </summary>
    [Serializable]
    public class IbankImageUpload : IxvonexObject
    {
        /// <summary>
        /// Result对象的返回
        /// </summary>
        [XmlElement("Status")]
        public Ixvonex.Api.Domain.Status Status { get; set; }
        /// <summary>
        /// Result结果
        /// </summary>
        [XmlElement("Result")]
        public IbankImageUploadListResult Result { get; set; }
    }
    /// <summary>
    /// Code is a string, so success shows up as the text "0", not as a number. Unlike the album
    /// results, this payload also has a code element.
    /// </summary>
    [Serializable]
    public class IbankImageUploadListResult : IxvonexObject
    {
        /// <summary>
        /// 返回的错误描述信息,Success返回: success
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }
        /// <summary>
        /// 上传图片的结果信息
        /// </summary>
        [XmlElement("result")]
        public Ixvonex.Api.Domain.IbankUploadResult Result { get; set; }
        /// <summary>
        /// 0-返回成功；非0-标识错误码
        /// </summary>
        [XmlElement("code")]
        public string Code { get; set; }
    }
}
