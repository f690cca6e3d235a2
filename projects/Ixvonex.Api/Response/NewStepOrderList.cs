namespace Ixvonex.Api.Response{
    using System;
	using System.Xml.Serialization;
/// <summary>
/// NewStepOrderList Data Structure.
/// </summary>
[Serializable]

public class newStepOrderList{
        /// <summary>
        /// 此阶段开始时间
        /// </summary>
        [XmlElement("gmtStart")]
        public string gmtStart { get; set; }

        /// <summary>
        /// 未使用属性
        /// </summary>
        [XmlElement("gmtPay")]
        public string gmtPay { get; set; }

        /// <summary>
        /// 阶段序列号
        /// </summary>
        [XmlElement("stepNo")]
        public string stepNo { get; set; }

        /// <summary>
        /// 是否是最后阶段
        /// </summary>
        [XmlElement("lastStep")]
        public string lastStep { get; set; }

        /// <summary>
        /// 阶段名称
        /// </summary>
        [XmlElement("stepName")]
        public string stepName { get; set; }

        /// <summary>
        /// 阶段状态
        /// </summary>
        [XmlElement("activeStatus")]
        public string activeStatus { get; set; }

        /// <summary>
        /// 支付状态
        /// </summary>
        [XmlElement("payStatus")]
        public string payStatus { get; set; }

        /// <summary>
        /// 物流状态
        /// </summary>
        [XmlElement("logisticsStatus")]
        public string logisticsStatus { get; set; }

        /// <summary>
        /// 应支付金额
        /// </summary>
        [XmlElement("payFee")]
        public string payFee { get; set; }

        /// <summary>
        /// 实际支付金额
        /// </summary>
        [XmlElement("paidFee")]
        public string paidFee { get; set; }

        /// <summary>
        /// 调整金额
        /// </summary>
        [XmlElement("adjustFee")]
        public string adjustFee { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        [XmlElement("discountFee")]
        public string discountFee { get; set; }

        /// <summary>
        /// 应支付物流费
        /// </summary>
        [XmlElement("postFee")]
        public string postFee { get; set; }

        /// <summary>
        /// 实际支付物流费
        /// </summary>
        [XmlElement("paidPostFee")]
        public string paidPostFee { get; set; }

}
}
