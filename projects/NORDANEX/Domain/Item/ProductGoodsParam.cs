/*
 * Holds one product parameter as a pair of strings that XML serialization reads from and writes to
 * the elements "title" and "value", with no logic beyond plain get and set.
 */
using System;
using System.Xml.Serialization;

using Newtonsoft.Json;
namespace NORDANEX.Domain.Item
{
	[Serializable]
	public class ProductGoodsParam : MObject
	{
		private string title;

		private string paramValue;

		[XmlElement("title")]
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}

		[XmlElement("value")]
		public string Value
		{
			get
			{
				return this.paramValue;
			}
			set
			{
				this.paramValue = value;
			}
		}

		public ProductGoodsParam()
		{
		}
	}
}
