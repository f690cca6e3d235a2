namespace Ixvonex.Api.Response{
    using System;
	using System.Xml.Serialization;
/// <summary>
/// TradeTerm Data Structure.
/// </summary>
[Serializable]

public class tradeTerm{
        /// <summary>
        /// 流程阶段
        /// </summary>
        [XmlElement("phase")]
        public string phase { get; set; }

        /// <summary>
        /// 支付描述列表使用说明
        /// </summary>
        [XmlElement("payWayDesc")]
        public string payWayDesc { get; set; }

        /// <summary>
        /// 支付宝快捷支付
        /// </summary>
        [XmlElement("expressPay")]
        public string expressPay { get; set; }

        /// <summary>
        /// 支付完成时间
        /// </summary>
        [XmlElement("payTime")]
        public string payTime { get; set; }

        /// <summary>
        /// 支付状态描述（未支付，已支付，支付失败）
        /// </summary>
        [XmlElement("payStatusDesc")]
        public string payStatusDesc { get; set; }

        /// <summary>
        /// 支付方式列表使用说明
        /// </summary>
        [XmlElement("payWay")]
        public string payWay { get; set; }

        /// <summary>
        /// 支付宝卡通
        /// </summary>
        [XmlElement("cardPay")]
        public string cardPay { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        [XmlElement("payStatus")]
        public string payStatus { get; set; }

        /// <summary>
        /// 实际支付金额使用说明
        /// </summary>
        [XmlElement("phasAmount")]
        public string phasAmount { get; set; }

}
}
