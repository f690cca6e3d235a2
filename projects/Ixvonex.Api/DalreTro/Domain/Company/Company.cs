using System;
using System.Xml.Serialization;
using System.Xml;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Parser;
using Ixvonex.Api.Request;

namespace DalreTro.Domain.Company
{
    /// <summary>
    /// 基本信息
    /// </summary>
    [Serializable]
    public class Company : IxvonexObject
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        [XmlElement("companyId")]
        public long CompanyId { get; set; }
        /// <summary>
        /// 公司名称(中文)
        /// </summary>
        [XmlElement("companyName")]
        public string CompanyName { get; set; }
        /// <summary>
        /// 公司名称(英文)
        /// </summary>
        [XmlElement("companyNameEN")]
        public string CompanyNameEN { get; set; }
        /// <summary>
        /// 注册资本(USD)
        /// </summary>
        [XmlElement("regCapital")]
        public string RegCapital { get; set; }
        /// <summary>
        /// 年进口金额
        /// </summary>
        [XmlElement("annualImportAmount")]
        public string AnnualImportAmount { get; set; }
        /// <summary>
        /// 年出口金额(USD)
        /// </summary>
        [XmlElement("annualExportAmount")]
        public string AnnualExportAmount { get; set; }
        /// <summary>
        /// 建立年份
        /// </summary>
        [XmlElement("establishedYear")]
        public string EstablishedYear { get; set; }
        /// <summary>
        /// 产能
        /// </summary>
        [XmlElement("productionCapacity")]
        public string ProductionCapacity { get; set; }
        /// <summary>
        /// 公司所在地
        /// </summary>
        [XmlElement("bizPlace")]
        public string BizPlace { get; set; }
        /// <summary>
        /// 认证情况
        /// </summary>
        [XmlElement("certification")]
        public string Certification { get; set; }
        /// <summary>
        /// 工厂(平方米)
        /// </summary>
        [XmlElement("factorySize")]
        public string FactorySize { get; set; }
        /// <summary>
        /// 公司简介
        /// </summary>
        [XmlElement("profile")]
        public string Profile { get; set; }
        /// <summary>
        /// 法人性质
        /// </summary>
        [XmlElement("legalStatus")]
        public string LegalStatus { get; set; }
        /// <summary>
        /// 商标(英文)
        /// </summary>
        [XmlElement("brandName")]
        public string BrandName { get; set; }
        /// <summary>
        /// 公司主页地址
        /// </summary>
        [XmlElement("homepageUrl")]
        public string HomepageUrl { get; set; }
        /// <summary>
        /// 总部地点
        /// </summary>
        [XmlElement("foundedPlace")]
        public string FoundedPlace { get; set; }
        /// <summary>
        /// 员工人数
        /// </summary>
        [XmlElement("employeesCount")]
        public string EmployeesCount { get; set; }
        /// <summary>
        /// 商业模式
        /// </summary>
        [XmlElement("bizModel")]
        public string BizModel { get; set; }
        /// <summary>
        /// 公司分类
        /// </summary>
        [XmlElement("companyCategoryInfo")]
        public string CompanyCategoryInfo { get; set; }
        /// <summary>
        /// 生产许可使用证
        /// </summary>
        [XmlElement("productionService")]
        public string ProductionService { get; set; }
    }
    /// <summary>
    /// ixvonex.company.get 响应Response对象
    /// </summary>
    [Serializable]
    public class CompanyResponse : IxvonexObject
    {
        /// <summary>
        /// Result对象的返回
        /// </summary>
        [XmlElement("Status")]
        public Status Status { get; set; }
        /// <summary>
        /// Result结果
        /// </summary>
        [XmlElement("Result")]
        public CompanyResult Result { get; set; }
    }
}
