using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.Ibank;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.ibank.image.upload response.
    /// </summary>
	public class IbankImageUploadResponse : IxvonexResponse
	{
		/// <summary>
		/// 上传图片接口返回完整的图片URL信息
		/// </summary>
		[XmlElement("Responses")]
		public List<IbankImageUpload> Responses { get; set; }


	}
}
