using Ixvonex.Api.Domain;
using System;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// LogisticsOrderModel Data Structure.
    /// </summary>
    [Serializable]
    public class LogisticsOrderModel : IxvonexObject
    {

        /// <summary>
        /// 用户类型
        /// </summary>
        [XmlElement("type")]
        public string Type { get; set; }

        /// <summary>
        /// 物流记录ID
        /// </summary>
        [XmlElement("id")]
        public long Id { get; set; }

        /// <summary>
        /// 状态
        /// 
        /// normal("正常"),cancel("取消"),fail("打印失败");
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [XmlElement("gmtModified")]
        public string GmtModified { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("gmtCreate")]
        public string GmtCreate { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        [XmlElement("orderId")]
        public long OrderId { get; set; }

        /// <summary>
        /// 物流费用
        /// </summary>
        [XmlElement("carriage")]
        public long Carriage { get; set; }

        /// <summary>
        /// 收货地址邮编
        /// </summary>
        [XmlElement("toPost")]
        public string ToPost { get; set; }

        /// <summary>
        /// 收货地址区
        /// </summary>
        [XmlElement("toArea")]
        public string ToArea { get; set; }

        /// <summary>
        /// 物流公司ID
        /// </summary>
        [XmlElement("logisticsCompanyId")]
        public long LogisticsCompanyId { get; set; }

        /// <summary>
        /// 物流号
        /// </summary>
        [XmlElement("logisticsOrderNo")]
        public string LogisticsOrderNo { get; set; }

        /// <summary>
        /// 发货地址省
        /// </summary>
        [XmlElement("fromProvince")]
        public string FromProvince { get; set; }

        /// <summary>
        /// 发货地址市
        /// </summary>
        [XmlElement("fromCity")]
        public string FromCity { get; set; }

        /// <summary>
        /// 发货地址区
        /// </summary>
        [XmlElement("fromArea")]
        public string FromArea { get; set; }

        /// <summary>
        /// 发货地址详细
        /// </summary>
        [XmlElement("fromAddress")]
        public string FromAddress { get; set; }

        /// <summary>
        /// 发货地址电话
        /// </summary>
        [XmlElement("fromPhone")]
        public string FromPhone { get; set; }

        /// <summary>
        /// 发货地址手机
        /// </summary>
        [XmlElement("fromMobile")]
        public string FromMobile { get; set; }

        /// <summary>
        /// 发货地址邮编
        /// </summary>
        [XmlElement("fromPost")]
        public string FromPost { get; set; }

        /// <summary>
        /// 收货地址省
        /// </summary>
        [XmlElement("toProvince")]
        public string ToProvince { get; set; }

        /// <summary>
        /// 收货地址联系人
        /// </summary>
        [XmlElement("toContact")]
        public string ToContact { get; set; }

        /// <summary>
        /// 发货单号
        /// </summary>
        [XmlElement("logisticsBillNo")]
        public string LogisticsBillNo { get; set; }

        /// <summary>
        /// 揽件时间
        /// </summary>
        [XmlElement("gmtSend")]
        public string GmtSend { get; set; }

        /// <summary>
        /// 物流公司
        /// </summary>
        [XmlElement("logisticsCompany")]
        public LogisticsCompanyModel LogisticsCompany { get; set; }

        /// <summary>
        /// 物流公司名称
        /// </summary>
        [XmlElement("logisticsCompanyName")]
        public string LogisticsCompanyName { get; set; }

        /// <summary>
        /// 收货地址市
        /// </summary>
        [XmlElement("toCity")]
        public string ToCity { get; set; }

        /// <summary>
        /// 物流公司编号
        /// </summary>
        [XmlElement("logisticsCompanyNo")]
        public string LogisticsCompanyNo { get; set; }

        /// <summary>
        /// 收货地址详细
        /// </summary>
        [XmlElement("toAddress")]
        public string ToAddress { get; set; }

        /// <summary>
        /// 收货地址拼接
        /// </summary>
        [XmlElement("assembledToAddress")]
        public string AssembledToAddress { get; set; }

    }
}
