/*
 * Holds two photo album replies: the album-add reply returns the new albumID and the album-list
 * reply returns albumInfos, each nesting a Result inside every Responses element.
 */
using Ixvonex.Api;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DalreTro.Response
{
	public class ixvonexPhotobankAlbumAddResponse : IxvonexResponse
	{
		[XmlElement("Responses")]
		public List<PhotobankAlbumAddResponse> Responses { get; set; }
	}

	public class PhotobankAlbumAddResponse
	{
		[XmlElement("Result")]
        public PhotobankAlbumAddResult Result { get; set; }
	}

	public class PhotobankAlbumAddResult
	{
        [XmlElement("albumID")]
        public string albumID { get; set; }
	}

	/// <summary>
	/// Separate outer type for listing albums, with the same Responses-then-Result nesting as the
	/// add reply above.
	/// </summary>
	public class ixvonexPhotobankAlbumGetListResponse : IxvonexResponse
	{
		[XmlElement("Responses")]
		public List<PhotobankAlbumGetListResponse> Responses { get; set; }
	}

	public class PhotobankAlbumGetListResponse
	{
		[XmlElement("Result")]
        public PhotobankAlbumGetListResult Result { get; set; }
	}

	public class PhotobankAlbumGetListResult
	{
        // 相册列表
        [XmlElement("albumInfos")]
		public IList<AlbumInfo> albumInfos { get; set; }
	}
}
