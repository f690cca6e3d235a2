namespace Ixvonex.Api.Response{
    using System;
	using System.Xml.Serialization;
/// <summary>
/// LogisticsItem Data Structure.
/// </summary>
[Serializable]

public class logisticsItem{
        /// <summary>
        /// 发货时间
        /// </summary>
        [XmlElement("deliveredTime")]
        public string deliveredTime { get; set; }

        /// <summary>
        /// 物流编号
        /// </summary>
        [XmlElement("logisticsCode")]
        public string logisticsCode { get; set; }

        /// <summary>
        /// 物流类型
        /// </summary>
        [XmlElement("type")]
        public string type { get; set; }

        /// <summary>
        /// 编号
        /// </summary>
        [XmlElement("id")]
        public string id { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [XmlElement("status")]
        public string status { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("gmtModified")]
        public string gmtModified { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("gmtCreate")]
        public string gmtCreate { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        [XmlElement("carriage")]
        public string carriage { get; set; }

        /// <summary>
        /// 始发地省
        /// </summary>
        [XmlElement("fromProvince")]
        public string fromProvince { get; set; }

        /// <summary>
        /// 始发地市
        /// </summary>
        [XmlElement("fromCity")]
        public string fromCity { get; set; }

        /// <summary>
        /// 始发地区
        /// </summary>
        [XmlElement("fromArea")]
        public string fromArea { get; set; }

        /// <summary>
        /// 始发地具体信息
        /// </summary>
        [XmlElement("fromAddress")]
        public string fromAddress { get; set; }

        /// <summary>
        /// 始发地电话
        /// </summary>
        [XmlElement("fromPhone")]
        public string fromPhone { get; set; }

        /// <summary>
        /// 始发地手机
        /// </summary>
        [XmlElement("fromMobile")]
        public string fromMobile { get; set; }

        /// <summary>
        /// 始发地邮编
        /// </summary>
        [XmlElement("fromPost")]
        public string fromPost { get; set; }

        /// <summary>
        /// 物流公司编号
        /// </summary>
        [XmlElement("logisticsCompanyId")]
        public string logisticsCompanyId { get; set; }

        /// <summary>
        /// 物流公司编码
        /// </summary>
        [XmlElement("logisticsCompanyNo")]
        public string logisticsCompanyNo { get; set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        [XmlElement("logisticsCompanyName")]
        public string logisticsCompanyName { get; set; }

        /// <summary>
        /// 物流公司单号
        /// </summary>
        [XmlElement("logisticsBillNo")]
        public string logisticsBillNo { get; set; }

        /// <summary>
        /// 包裹子订单自付
        /// </summary>
        [XmlElement("subItemIds")]
        public string subItemIds { get; set; }

        /// <summary>
        /// 目的地省份
        /// </summary>
        [XmlElement("toProvince")]
        public string toProvince { get; set; }

        /// <summary>
        /// 目的地城市
        /// </summary>
        [XmlElement("toCity")]
        public string toCity { get; set; }

        /// <summary>
        /// 目的地地区
        /// </summary>
        [XmlElement("toArea")]
        public string toArea { get; set; }

        /// <summary>
        /// 目的地具体信息
        /// </summary>
        [XmlElement("toAddress")]
        public string toAddress { get; set; }

        /// <summary>
        /// 目的地电话
        /// </summary>
        [XmlElement("toPhone")]
        public string toPhone { get; set; }

        /// <summary>
        /// 目的地手机
        /// </summary>
        [XmlElement("toMobile")]
        public string toMobile { get; set; }

        /// <summary>
        /// 目的地邮编
        /// </summary>
        [XmlElement("toPost")]
        public string toPost { get; set; }

        /// <summary>
        /// 无物流类型的条件
        /// </summary>
        [XmlElement("noLogisticsCondition")]
        public string noLogisticsCondition { get; set; }

        /// <summary>
        /// 无物流名称
        /// </summary>
        [XmlElement("noLogisticsName")]
        public string noLogisticsName { get; set; }

        /// <summary>
        /// 无物流电话
        /// </summary>
        [XmlElement("noLogisticsTel")]
        public string noLogisticsTel { get; set; }

        /// <summary>
        /// 无物流订单号
        /// </summary>
        [XmlElement("noLogisticsBillNo")]
        public string noLogisticsBillNo { get; set; }

        /// <summary>
        /// 是否准时达
        /// </summary>
        [XmlElement("isTimePromise")]
        public string isTimePromise { get; set; }

        /// <summary>
        /// 到达时间
        /// </summary>
        [XmlElement("arriveTime")]
        public string arriveTime { get; set; }

}
}
