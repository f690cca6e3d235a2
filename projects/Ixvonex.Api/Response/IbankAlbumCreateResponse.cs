/*
 * Deserialized result of creating an ibank album, with the returned albums held in a list bound to
 * repeated Responses XML elements.
 */
namespace Ixvonex.Api.Response{
	using System;
    using System.Collections.Generic;
	using System.Xml.Serialization;
    using DalreTro.Domain.Ibank;
	[Serializable]
	public class IbankAlbumCreateResponse : IxvonexResponse {
/// <summary>
/// 返回的开启ibank的相册数据结构。
/// </summary>
		[XmlElement("Responses")]
		public List<IbankAlbum> Responses{ get; set; }

	}
}
