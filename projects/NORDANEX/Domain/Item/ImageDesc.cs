/*
 * Holds one image's path and description, which XmlSerializer maps to the child elements path and
 * desc.
 */
using System.Xml.Serialization;

namespace NORDANEX.Domain.Item
{
    /// <summary>
    /// 图片详情描述
    /// </summary>
    public class ImageDesc
    {
        private string path;
        private string desc;

        [XmlElement("path")]
        public string Path { get => path; set => path = value; }

        [XmlElement("desc")]
        public string Desc { get => desc; set => desc = value; }
    }
}
