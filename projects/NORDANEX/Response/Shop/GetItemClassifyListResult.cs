/*
 * Holds the payload inside GetItemClassifyListResponse: a single ClassifyData object, read from
 * the XML element "data", with plain get and set.
 */
using NORDANEX.Response;
using System.Xml.Serialization;

using Newtonsoft.Json;
namespace NORDANEX.Response.Shop
{
	public class GetItemClassifyListResult
	{
		private ClassifyData classifyData;

		[XmlElement("data")]
		public ClassifyData ClassifyData
		{
			get
			{
				return this.classifyData;
			}
			set
			{
				this.classifyData = value;
			}
		}

		public GetItemClassifyListResult()
		{
		}
	}
}
