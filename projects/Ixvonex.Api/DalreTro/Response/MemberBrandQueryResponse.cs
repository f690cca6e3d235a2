/*
 * Models a brand query reply as Responses, each with a Result whose result elements become
 * BrandQueryResult items. Each item pairs a categoryId with its brandInfoList, and each BrandInfo
 * gives a brand id, names in several forms, and optional custom-feature, logo and declaration
 * fields.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using Ixvonex.Api;

namespace DalreTro.Response
{
    public class ixvonexMemberBrandQueryResponse : IxvonexResponse
    {
        [XmlElement("Responses")]
        public List<MemberBrandQueryResponse> Responses { get; set; }
    }

    public class MemberBrandQueryResponse
    {
        [XmlElement("Result")]
        public MemberBrandQueryResult Result { get; set; }
    }

    /// <summary>
    /// The property is named Result but binds to the lower-case result element, so the XML name,
    /// not the C# name, decides what is read.
    /// </summary>
    public class MemberBrandQueryResult
    {
        // 品牌查询结果
        [XmlElement("result")]
        public IList<BrandQueryResult> Result { get; set; }
    }

    public class BrandQueryResult
    {
        // 品牌清单
        [XmlElement("brandInfoList")]
        public IList<BrandInfo> brandInfoList { get; set; }

        // 类目
        [XmlElement("categoryId")]
        public string categoryId { get; set; }
    }

    public class BrandInfo
    {
        // 品牌ID
        [XmlElement("id")]
        public string id { get; set; }

        // 品牌名称，各语种自行输入
        [XmlElement("name")]
        public string name { get; set; }

        // 中文名称
        [XmlElement("chineseName")]
        public string chineseName { get; set; }

        // 英文名称
        [XmlElement("englishName")]
        public string englishName { get; set; }

        /// <summary>
        /// catIds is one string, not a list, so any category ids arrive as a single text value for
        /// the caller to split.
        /// </summary>
        [XmlElement("catIds")]
        public string catIds { get; set; }

        // 自定义品牌特征属性ID，在品牌字典类目规则为自定义属性时返回
        [XmlElement("defineFeatureId")]
        public string defineFeatureId { get; set; }

        // 自定义品牌特征属性值，在品牌字典类目规则为自定义属性时返回
        [XmlElement("defineFeatureValue")]
        public string defineFeatureValue { get; set; }

        // 品牌图片，在品牌字典类目规则为自定义属性时可能返回图片，如有图片则返回图片url
        [XmlElement("logo")]
        public string logo { get; set; }

        // 品牌注册声明，在品牌字典类目规则为自定义属性时可能返回文本声明文案
        [XmlElement("declaration")]
        public string declaration { get; set; }

        // 品牌信息/品牌名
        [XmlElement("info")]
        public string info { get; set; }
    }
}
