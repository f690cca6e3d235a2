using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Domain;
using DalreTro.Domain.AgentProduct;

namespace DalreTro.Domain.ProductInfoPushTao
{
    /// <summary>
    /// PushTaoProductInfo Data Structure.
    /// </summary>
    [Serializable]
    public class PushTaoProductInfo : IxvonexObject
    {

        /// <summary>
        /// 产品ID
        /// </summary>
        [XmlElement("productID")]
        public long ProductID { get; set; }

        /// <summary>
        /// 产品类型
        /// NEW：新产品
        /// CUSTOMIZED：定制产品
        /// AVAILABLE：流通现货
        /// LIMITS：限量产品
        /// </summary>
        [XmlElement("productType")]
        public string ProductType { get; set; }

        /// <summary>
        /// 产品类目ID
        /// </summary>
        [XmlElement("categoryID")]
        public long CategoryID { get; set; }

        /// <summary>
        /// 产品属性列表
        /// </summary>
        [XmlElement("attributes")]
        public List<DalreTro.Domain.AgentProduct.Attributes> Attributes { get; set; }

        /// <summary>
        /// 产品分组ID列表
        /// </summary>
        [XmlElement("groupID")]
        public List<string> GroupID { get; set; }

        /// <summary>
        /// 产品状态描述
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// 产品标题
        /// </summary>
        [XmlElement("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// 产品描述
        /// </summary>
        [XmlElement("description")]
        public string Description { get; set; }

        /// <summary>
        /// 语言种类
        /// </summary>
        [XmlElement("language")]
        public string Language { get; set; }

        /// <summary>
        /// 单位：天,30天~90天
        /// -1:不限时间
        /// </summary>
        [XmlElement("periodOfValidity")]
        public long PeriodOfValidity { get; set; }

        /// <summary>
        /// 起批量
        /// </summary>
        [XmlElement("bizType")]
        public long BizType { get; set; }

        /// <summary>
        /// 图片是否授权到公共图片库
        /// </summary>
        [XmlElement("pictureAuth")]
        public bool PictureAuth { get; set; }

        /// <summary>
        /// 图片操作
        /// </summary>
        [XmlElement("image")]
        public DalreTro.Domain.AgentProduct.ProductImageInfo Image { get; set; }

        /// <summary>
        /// SKU列表
        /// </summary>
        [XmlElement("skuInfos")]
        public List<DalreTro.Domain.AgentProduct.ProductSKUInfo> SkuInfos { get; set; }

        /// <summary>
        /// 销售信息
        /// </summary>
        [XmlElement("saleInfo")]
        public DalreTro.Domain.AgentProduct.ProductSaleInfo SaleInfo { get; set; }

        /// <summary>
        /// 物流信息
        /// </summary>
        [XmlElement("shippingInfo")]
        public DalreTro.Domain.AgentProduct.ProductShippingInfo ShippingInfo { get; set; }

        /// <summary>
        /// 扩展信息
        /// </summary>
        [XmlElement("extendInfos")]
        public List<DalreTro.Domain.AgentProduct.ProductExtendInfo> ExtendInfos { get; set; }

        /// <summary>
        /// 供应商账号的长id
        /// 
        /// 此字段比较特殊，如果是原创商品填写国际站会员ID，如果是自营商品填写淘宝用户ID
        /// </summary>
        [XmlElement("supplierUserId")]
        public string SupplierUserId { get; set; }

        /// <summary>
        /// 商品质量等级。商品质量等级显示在前台。
        /// </summary>
        [XmlElement("qualityLevel")]
        public string QualityLevel { get; set; }

        /// <summary>
        /// 供应商账号的短id
        /// </summary>
        [XmlElement("supplierLoginId")]
        public string SupplierLoginId { get; set; }

        /// <summary>
        /// 产品分类名称
        /// </summary>
        [XmlElement("categoryName")]
        public string CategoryName { get; set; }

        /// <summary>
        /// 主营视频
        /// 
        /// {"name":"忙碌的蜜蜂工作重复动作.wmv","size":150684,"url":"http://cbu01.alicdn.com/xxx.flv"}
        /// </summary>
        [XmlElement("mainVedio")]
        public string MainVedio { get; set; }

    }
}
