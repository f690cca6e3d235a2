/*
 * Carries the reply to a classify-list request, with its payload held in a
 * GetItemClassifyListResult that is read from the XML element "result".
 */
using System.Xml.Serialization;
using NORDANEX.Domain.Item;

using Newtonsoft.Json;
namespace NORDANEX.Response.Shop
{
	public class GetItemClassifyListResponse : MResponse
	{
		private GetItemClassifyListResult result;

		[XmlElement("result")]
		public GetItemClassifyListResult GetItemClassifyListResult
		{
			get
			{
				return this.result;
			}
			set
			{
				this.result = value;
			}
		}

		public GetItemClassifyListResponse()
		{
		}
	}
}
