using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.IbankAlbumList;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.ibank.album.list response.
    /// </summary>
	public class IbankAlbumListResponse : IxvonexResponse
	{
		/// <summary>
		/// 返回多个相册和相册的分类列表
		/// </summary>
		[XmlElement("Responses")]
		public List<IbankAlbumList> Responses { get; set; }


	}
}
