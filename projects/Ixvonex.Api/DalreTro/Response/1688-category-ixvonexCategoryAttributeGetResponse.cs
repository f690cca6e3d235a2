/*
 * XML-mapped types for the category attribute reply. The top response holds repeated Responses
 * elements, each with a Result carrying the attribute list and a level map kept as raw text. Each
 * attribute lists its values as AttrValue items, and every scalar is read as a string.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace DalreTro.Response
{
    public class ixvonexCategoryAttributeGetResponse : Ixvonex.Api.IxvonexResponse
    {
        /// <summary>
        /// With XmlElement on a list, each item appears as its own Responses element, with no
        /// wrapping element around them.
        /// </summary>
        [XmlElement("Responses")]
        public List<CategoryAttributeGetResponse> Responses { get; set; }
    }

    public class CategoryAttributeGetResponse
    {
        [XmlElement("Result")]
        public CategoryAttributeGetResult Result { get; set; }
    }

    public class CategoryAttributeGetResult
    {
        [XmlElement("attributes")]
        public IList<Attributes> attributes { get; set; }
        /// <summary>
        /// Kept as a string; nothing in these types parses it.
        /// </summary>
        [XmlElement("attributeLevelMapStr")]
        public string attributeLevelMapStr { get; set; }
    }
    /// <summary>
    /// subFids is a single string rather than a list, so any splitting falls to the code that reads
    /// it.
    /// </summary>
    public class LevelAttrRel
    {
        [XmlElement("fid")]
        public string fid { get; set; }
        [XmlElement("subFids")]
        public string subFids { get; set; }
        [XmlElement("attrType")]
        public string attrType { get; set; }
    }

    /// <summary>
    /// Flags such as required, isSKUAttribute, isSpecPicAttr and firstLevel are strings, not
    /// booleans, so callers compare text values.
    /// </summary>
    public class Attributes
    {
        [XmlElement("attrID")]
        public string attrID { get; set; }
        [XmlElement("name")]
        public string name { get; set; }
        [XmlElement("required")]
        public string required { get; set; }
        [XmlElement("units")]
        public string units { get; set; }
        [XmlElement("fieldType")]
        public string fieldType { get; set; }
        [XmlElement("isSKUAttribute")]
        public string isSKUAttribute { get; set; }
        [XmlElement("inputType")]
        public string inputType { get; set; }
        [XmlElement("parentAttrID")]
        public string parentAttrID { get; set; }
        [XmlElement("parentAttrValueID")]
        public string parentAttrValueID { get; set; }
        [XmlElement("aspect")]
        public string aspect { get; set; }
        [XmlElement("isSpecPicAttr")]
        public string isSpecPicAttr { get; set; }
        [XmlElement("firstLevel")]
        public string firstLevel { get; set; }

        /// <summary>
        /// Response.AttrValue resolves to the AttrValue class below, because Response here names
        /// the DalreTro.Response namespace.
        /// </summary>
        [XmlElement("attrValues")]
        public IList<Response.AttrValue> attrValues { get; set; }
    }

    public class AttrValue
    {
        [XmlElement("attrValueID")]
        public string attrValueID { get; set; }
        [XmlElement("name")]
        public string name { get; set; }
    }
}
