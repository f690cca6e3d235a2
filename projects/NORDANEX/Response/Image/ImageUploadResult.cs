using System.Xml.Serialization;

namespace NORDANEX.Response.Image
{
    ///<summary>
    ///ImageUploadResult Data Structure.
    ///</summary>
    public class ImageUploadResult
    {

        /// <summary>
        /// 图片url
        /// </summary>
        [XmlElement("data")]
        public string url { get; set; }
    }
}
