using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NORDANEX.Domain.Logistics
{
    /// <summary>
    /// DeliveryTemplates Data Structure.
    /// </summary>
    [Serializable]
    public class DeliveryTemplates : MObject
    {
        /// <summary>
        /// 【输出参数】 模板编号
        /// 
        /// 示例值： 1
        /// </summary>
        private long _templateId;
        /// <summary>
        /// 【输出参数】 模板编号
        /// 
        /// 示例值： 1
        /// </summary>
        [XmlElement("template_id")]
        public long TemplateId
        {
            // A missing "template_id" element leaves this at 0.
            get { return this._templateId; }
            set { this._templateId = value; }
        }
        /// <summary>
        /// 【输入/输出参数】 模板名称
        /// 
        /// 示例值： 韵达快递
        /// </summary>
        private string _name;
        /// <summary>
        /// 【输入/输出参数】 模板名称
        /// 
        /// 示例值： 韵达快递
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        /// <summary>
        /// 【输入/输出参数】 是否默认模板(0：非默认 1：是默认)
        /// 
        /// 示例值： 1
        /// </summary>
        private long _isDefault;
        /// <summary>
        /// 【输入/输出参数】 是否默认模板(0：非默认 1：是默认)
        /// 
        /// 示例值： 1
        /// </summary>
        [XmlElement("is_default")]
        public long IsDefault
        {
            // This is a long rather than a bool, so the 0/1 flag maps straight from the XML.
            // Values other than 0 and 1 are not rejected here.
            get { return this._isDefault; }
            set { this._isDefault = value; }
        }
        /// <summary>
        /// 【输出参数】 默认运费
        /// 
        /// 示例值： 6.00
        /// </summary>
        private string _defaultCharge;
        /// <summary>
        /// 【输出参数】 默认运费
        /// 
        /// 示例值： 6.00
        /// </summary>
        [XmlElement("default_charge")]
        public string DefaultCharge
        {
            // The charge stays text, so formatting such as two decimal places is kept exactly as
            // received.
            get { return this._defaultCharge; }
            set { this._defaultCharge = value; }
        }
        /// <summary>
        /// 【输出参数】 创建时间
        /// 
        /// 示例值： 2014-10-09 21:25:43
        /// </summary>
        private string _created;
        /// <summary>
        /// 【输出参数】 创建时间
        /// 
        /// 示例值： 2014-10-09 21:25:43
        /// </summary>
        [XmlElement("created")]
        public string Created
        {
            // Created and modified times are strings. Nothing here parses them.
            get { return this._created; }
            set { this._created = value; }
        }
        /// <summary>
        /// 【输出参数】 修改时间
        /// 
        /// 示例值： 2014-10-09 22:17:11
        /// </summary>
        private string _modified;
        /// <summary>
        /// 【输出参数】 修改时间
        /// 
        /// 示例值： 2014-10-09 22:17:11
        /// </summary>
        [XmlElement("modified")]
        public string Modified
        {
            get { return this._modified; }
            set { this._modified = value; }
        }
        /// <summary>
        /// 【输出参数】 运费模板
        /// </summary>
        private IList<TopFee> _feeList;
        /// <summary>
        /// 【输出参数】 运费模板
        /// </summary>
        [XmlArray("fee_list")]
        [XmlArrayItem("fee_list")]
        public IList<TopFee> FeeList
        {
            // Array and item both use "fee_list", so each TopFee is read from a "fee_list" child
            // nested inside a "fee_list" element.
            get { return this._feeList; }
            set { this._feeList = value; }
        }
    }
}
