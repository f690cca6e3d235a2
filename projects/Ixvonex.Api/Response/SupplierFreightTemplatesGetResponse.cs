using Ixvonex.Api;
using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Response
{
    /// <summary>
    /// ixvonex.supplier.freightTemplates.get response.
    /// </summary>
    public class SupplierFreightTemplatesGetResponse : IxvonexResponse
    {
        /// <summary>
        /// 运费模板信息
        /// </summary>
        [XmlElement("Responses")]
        public List<SupplierFreightTemplatesResponse> Responses { get; set; }


    }
    /// <summary>
    /// SupplierFreightTemplatesResponse Data Structure.
    /// </summary>
    [Serializable]
    public class SupplierFreightTemplatesResponse : IxvonexObject
    {

        /// <summary>
        /// Status
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }

        /// <summary>
        /// Result
        /// </summary>
        [XmlElement("Result")]
        public SupplierFreightTemplatesResult Result { get; set; }

    }

    /// <summary>
    /// SupplierFreightTemplatesResult Data Structure.
    /// </summary>
    [Serializable]
    public class SupplierFreightTemplatesResult : IxvonexObject
    {

        /// <summary>
        /// 运费模板结果
        /// </summary>
        [XmlElement("result")]
        public List<TemplatesInfo> Result { get; set; }

        /// <summary>
        /// 错误编号
        /// </summary>
        [XmlElement("errorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// 错误描述
        /// </summary>
        [XmlElement("errorMsg")]
        public string ErrorMsg { get; set; }

    }
    /// <summary>
    /// TemplatesInfo Data Structure.
    /// </summary>
    [Serializable]
    public class TemplatesInfo : IxvonexObject
    {

        /// <summary>
        /// 始发中文说明
        /// </summary>
        [XmlElement("addressCodeText")]
        public string AddressCodeText { get; set; }

        /// <summary>
        /// 始发地区域编码，例如330100代表始发杭州
        /// </summary>
        [XmlElement("fromAreaCode")]
        public string FromAreaCode { get; set; }

        /// <summary>
        /// 运费模版ID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// 运费模版创建者的会员ID属性
        /// </summary>
        [XmlElement("memberId")]
        public string MemberId { get; set; }

        /// <summary>
        /// 运费模版名称
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// 运费模版备注
        /// </summary>
        [XmlElement("remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 运费模版状态属性,一般情况下是active,如果会员创建超过限额之后会有一个deleted的模板
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// 运费模板核心数据
        /// </summary>
        [XmlElement("expressSubTemplate")]
        public ExpressSubTemplate ExpressSubTemplate { get; set; }

    }

    /// <summary>
    /// ExpressSubTemplate Data Structure.
    /// </summary>
    [Serializable]
    public class ExpressSubTemplate : IxvonexObject
    {

        /// <summary>
        /// 操作类型，一般情况下不返回此属性。系统操作时会返回此属性，如add代表新增，update代表修改，delete代表删除。
        /// </summary>
        [XmlElement("operateType")]
        public string OperateType { get; set; }

        /// <summary>
        /// 子模板数据
        /// </summary>
        [XmlElement("subTemplateDTO")]
        public SubTemplateDTO SubTemplateDTO { get; set; }

        /// <summary>
        /// 目的地和运费的数据。
        /// </summary>
        [XmlElement("rateList")]
        public List<Rate> RateList { get; set; }

    }

    /// <summary>
    /// SubTemplateDTO Data Structure.
    /// </summary>
    [Serializable]
    public class SubTemplateDTO : IxvonexObject
    {

        /// <summary>
        /// 计费方式：1：件，2：重量
        /// </summary>
        [XmlElement("chargeType")]
        public string ChargeType { get; set; }

        /// <summary>
        /// 创建者
        /// </summary>
        [XmlElement("creator")]
        public string Creator { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("gmtCreate")]
        public string GmtCreate { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("gmtModified")]
        public string GmtModified { get; set; }

        /// <summary>
        /// 运费模版ID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// 是否是系统运费模版：0：否，1：是
        /// </summary>
        [XmlElement("isSysTemplate")]
        public string IsSysTemplate { get; set; }

        /// <summary>
        /// 会员Id
        /// </summary>
        [XmlElement("memberId")]
        public string MemberId { get; set; }

        /// <summary>
        /// 修改者
        /// </summary>
        [XmlElement("modifier")]
        public string Modifier { get; set; }

        /// <summary>
        /// 支持的服务（保险、代收货款）计费方式，0：件，1：重量
        /// </summary>
        [XmlElement("serviceChargeType")]
        public string ServiceChargeType { get; set; }

        /// <summary>
        /// 物流服务（保险、代收货款）
        /// </summary>
        [XmlElement("serviceType")]
        public string ServiceType { get; set; }

        /// <summary>
        /// 运费模版ID
        /// </summary>
        [XmlElement("templateId")]
        public string TemplateId { get; set; }

        /// <summary>
        /// 发货方式,目前仅可设置为物流发货
        /// </summary>
        [XmlElement("type")]
        public string Type { get; set; }

        /// <summary>
        /// 操作类型，一般不返回此属性，系统操作需要时会返回此属性，包括：add（新增）、update（修改）、delete（删除）
        /// </summary>
        [XmlElement("operateType")]
        public string OperateType { get; set; }

    }

    /// <summary>
    /// Rate Data Structure.
    /// </summary>
    [Serializable]
    public class Rate : IxvonexObject
    {

        /// <summary>
        /// 操作类型，一般情况下不返回此属性。系统操作时会返回此属性，如add代表新增，update代表修改，delete代表删除。
        /// </summary>
        [XmlElement("operateType")]
        public string OperateType { get; set; }

        /// <summary>
        /// 是否是系统运费模版：0：否，1：是
        /// </summary>
        [XmlElement("isSysRate")]
        public string IsSysRate { get; set; }

        /// <summary>
        /// 目的地中文说明
        /// </summary>
        [XmlElement("toAreaCodeText")]
        public string ToAreaCodeText { get; set; }

        /// <summary>
        /// 用户自定义的运费模版运费数据
        /// </summary>
        [XmlElement("rateDTO")]
        public RateDTO RateDTO { get; set; }

        /// <summary>
        /// 系统自动生成的运费模版
        /// </summary>
        [XmlElement("sysRateDTO")]
        public SysRateDTO SysRateDTO { get; set; }

    }

    /// <summary>
    /// RateDTO Data Structure.
    /// </summary>
    [Serializable]
    public class RateDTO : IxvonexObject
    {

        /// <summary>
        /// 创建者
        /// </summary>
        [XmlElement("creator")]
        public string Creator { get; set; }

        /// <summary>
        /// 首单位：如果会员模版的计费方式是个，单位为“个”；如果会员模版的计费方式是重量则是“公斤”。
        /// </summary>
        [XmlElement("firstUnit")]
        public string FirstUnit { get; set; }

        /// <summary>
        /// 首单位的值
        /// </summary>
        [XmlElement("firstUnitFee")]
        public string FirstUnitFee { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("gmtCreate")]
        public string GmtCreate { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("gmtModified")]
        public string GmtModified { get; set; }

        /// <summary>
        /// 运费模版ID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// 首单位费用
        /// </summary>
        [XmlElement("leastExpenses")]
        public string LeastExpenses { get; set; }

        /// <summary>
        /// 会员ID
        /// </summary>
        [XmlElement("memberId")]
        public string MemberId { get; set; }

        /// <summary>
        /// 修改者
        /// </summary>
        [XmlElement("modifier")]
        public string Modifier { get; set; }

        /// <summary>
        /// 下一个单位
        /// </summary>
        [XmlElement("nextUnit")]
        public string NextUnit { get; set; }

        /// <summary>
        /// 下一个单位的费用
        /// </summary>
        [XmlElement("nextUnitFee")]
        public string NextUnitFee { get; set; }

        /// <summary>
        /// 运费模版ID
        /// </summary>
        [XmlElement("subTemplateId")]
        public string SubTemplateId { get; set; }

        /// <summary>
        /// 目的地地址数据
        /// </summary>
        [XmlElement("toAreaCodeList")]
        public List<string> ToAreaCodeList { get; set; }

    }

    /// <summary>
    /// SysRateDTO Data Structure.
    /// </summary>
    [Serializable]
    public class SysRateDTO : IxvonexObject
    {

        /// <summary>
        /// 创建者
        /// </summary>
        [XmlElement("creator")]
        public string Creator { get; set; }

        /// <summary>
        /// 首单位：如果会员模版的计费方式是个，单位为“个”；如果会员模版的计费方式是重量则是“公斤”
        /// </summary>
        [XmlElement("firstUnit")]
        public string FirstUnit { get; set; }

        /// <summary>
        /// 首单位的费用
        /// </summary>
        [XmlElement("firstUnitFee")]
        public string FirstUnitFee { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("gmtCreate")]
        public string GmtCreate { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("gmtModified")]
        public string GmtModified { get; set; }

        /// <summary>
        /// 运费模版ID
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// 首单位费用
        /// </summary>
        [XmlElement("leastExpenses")]
        public string LeastExpenses { get; set; }

        /// <summary>
        /// 修改者
        /// </summary>
        [XmlElement("modifier")]
        public string Modifier { get; set; }

        /// <summary>
        /// 下一个单位
        /// </summary>
        [XmlElement("nextUnit")]
        public string NextUnit { get; set; }

        /// <summary>
        /// 下一个单位的费用
        /// </summary>
        [XmlElement("nextUnitFee")]
        public string NextUnitFee { get; set; }

        /// <summary>
        /// 运费模版ID
        /// </summary>
        [XmlElement("sysTemplateId")]
        public string SysTemplateId { get; set; }

        /// <summary>
        /// 目的地数组ID，目的地地址数据
        /// </summary>
        [XmlElement("toAreaCodeList")]
        public List<string> ToAreaCodeList { get; set; }

    }
}
