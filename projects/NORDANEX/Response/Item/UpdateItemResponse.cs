/*
 * Maps the update-item reply: the result element holds a data element, whose text is exposed as
 * ItemId.
 */
using System.Xml.Serialization;

namespace NORDANEX.Response.Item
{
    public class UpdateItemResponse : MResponse
    {
        private UpdateItemResult updateItemResult;
        [XmlElement("result")]
        public UpdateItemResult UpdateItemResult { get => updateItemResult; set => updateItemResult = value; }
    }

    public class UpdateItemResult
    {
        /// <summary>
        /// This is kept as a string, so an empty data element yields an empty ItemId, not null.
        /// </summary>
        private string data;
        /// <summary>
        /// 成功新建商品的itemId
        /// </summary>
        [XmlElement("data")]
        public string ItemId { get => data; set => data = value; }
    }
}
