/*
 * Response to the album list call, shaped like the album add response. It holds Status plus
 * IbankAlbumListResult, whose result element fills the shared IbankResult with Total, Success and
 * the Ibank entries.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.IbankAlbumList
{
    /// <summary>
    /// ixvonex.ibank.album.list 响应Response对象
    /// </summary>
    [Serializable]
    public class IbankAlbumList : IxvonexObject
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
        public IbankAlbumListResult Result { get; set; }
    }
    /// <summary>
    /// Declares the same two elements as IbankAlbumResult but is a separate type in a different
    /// namespace.
    /// </summary>
    [Serializable]
    public class IbankAlbumListResult : IxvonexObject
    {
        /// <summary>
        /// 返回的错误描述信息,Success返回: success
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }
        /// <summary>
        /// 列表返回的结果集合
        /// </summary>
        [XmlElement("result")]
        public Ixvonex.Api.Domain.IbankResult Result { get; set; }
    }
}
