/*
 * Holds the query result's Id, Content, Status and Desc, each filled from the JSON key named by
 * its XmlElement attribute.
 */
using System.Xml.Serialization;

namespace SmsSdk.Response.Templ
{
	///<summary>
	///创蓝短信签名和模板的审核结果查询接口返回对象
	///</summary>
	public class ZyTempAndSignQueryResponse : VResponse
	{
		[XmlElement("Id")]
		public string Id {get;set;}

		[XmlElement("Content")]
		public string Content {get;set;}

		[XmlElement("Status")]
		public string Status {get;set;}

		[XmlElement("Desc")]
		public string Desc {get;set;}

	}
}
