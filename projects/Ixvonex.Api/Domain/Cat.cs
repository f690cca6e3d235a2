using Ixvonex.Api.Domain;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// Cat Data Structure.
    /// </summary>
    [Serializable]
    public class Cat : IxvonexObject
    {

        /// <summary>
        /// 暂时不关注
        /// </summary>
        [XmlElement("supportMixWholesale")]
        public bool SupportMixWholesale { get; set; }

        /// <summary>
        /// 类目所支持的交易方式,可选值：
        /// cash：cash,=推荐代表在线支付
        /// BuyNow：cod：cod,=推荐代表货到付款
        /// RFQ：inquiry：inquiry,=推荐代表询价
        /// FOB：coo：coo,=推荐代表线下安排大货
        /// TP：pertrial：pertrial,=推荐代表先看货再付款
        /// 易分销:ecommerce:ecommerce:电子交易
        /// 品牌折扣:branddiscount:branddiscount:品牌折扣
        /// 集采:jicai:jicai:集采订购
        /// </summary>
        [XmlElement("tradeType")]
        public string TradeType { get; set; }

        /// <summary>
        /// 暂时不关注
        /// </summary>
        [XmlElement("applySpu")]
        public bool ApplySpu { get; set; }

        /// <summary>
        /// 类目名称
        /// </summary>
        [XmlElement("catsName")]
        public string CatsName { get; set; }

        /// <summary>
        /// 是否支持sku单价
        /// 
        /// true：3.0类目，要发sku价格，假：2.0类目，single价格/alone价格/报价
        /// </summary>
        [XmlElement("supportSKUPrice")]
        public bool SupportSKUPrice { get; set; }

        /// <summary>
        /// 是否为叶子类目[只有叶子类目才可以发布商品]
        /// </summary>
        [XmlElement("leaf")]
        public bool Leaf { get; set; }

        /// <summary>
        /// 父类目
        /// </summary>
        [XmlElement("parentCats")]
        public List<Ixvonex.Api.Domain.ParentCat> ParentCats { get; set; }

        /// <summary>
        /// 类目ID
        /// </summary>
        [XmlElement("catsId")]
        public long CatsId { get; set; }

        /// <summary>
        /// 类目是否支持线上交易
        /// </summary>
        [XmlElement("supportOnlineTrade")]
        public bool SupportOnlineTrade { get; set; }

        /// <summary>
        /// 是否支持实时价格
        /// 
        /// true：3.0类目，发实时价格，假：2.0类目，单价
        /// </summary>
        [XmlElement("applyRealPrice")]
        public bool ApplyRealPrice { get; set; }

        /// <summary>
        /// 类目描述
        /// </summary>
        [XmlElement("catsDescription")]
        public string CatsDescription { get; set; }

    }
}
