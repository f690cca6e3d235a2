/*
 * Response to the album add call, nested three levels deep. IbankAlbum holds Status and
 * IbankAlbumResult, and IbankAlbumResult holds a message and an Ixvonex.Api.Domain.IbankResult
 * that carries the Ibank entries.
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
    /// ixvonex.ibank.album.add 响应Response对象
    /// </summary>
    [Serializable]
    public class IbankAlbum : IxvonexObject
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
        public IbankAlbumResult Result { get; set; }
    }
    /// <summary>
    /// The same IbankResult type also fills the album list response, so a change to it affects both
    /// calls.
    /// </summary>
    [Serializable]
    public class IbankAlbumResult : IxvonexObject
    {
        /// <summary>
        /// 返回的错误描述信息,Success返回: success
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }
        /// <summary>
        /// 相册添加结果
        /// </summary>
        [XmlElement("result")]
        public Ixvonex.Api.Domain.IbankResult Result { get; set; }
    }
}
