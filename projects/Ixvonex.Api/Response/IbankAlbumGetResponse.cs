using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.Ibank;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.ibank.album.get response.
    /// </summary>
	public class IbankAlbumGetResponse : IxvonexResponse
	{
		/// <summary>
		/// 对外获取单个相册信息的返回值
		/// </summary>
		[XmlElement("Responses")]
		public List<IbankAlbum> Responses { get; set; }


	}
}
