/*
 * Models an add-item reply whose XML result element carries the new item id.
 */
using System.Xml.Serialization;
using NORDANEX.Domain;
namespace NORDANEX.Response.Item
{
    ///<summary>
    ///创建商品
    ///</summary>
    public class AddItemResponse : MResponse
    {
        /// <summary>
        /// Stays null when the reply has no result element.
        /// </summary>
        private AddItemResult addItemResult;
		[XmlElement("result")]
		public AddItemResult AddItemResult {
			get { return this.addItemResult; }
			set { this.addItemResult = value; }
		}

    }
}
