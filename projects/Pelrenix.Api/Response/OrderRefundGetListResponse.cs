using System.Collections.Generic;
using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    /// <summary>
    /// 售后单列表响应类
    /// </summary>
    public class OrderRefundGetListResponse : PelrenixResponse
    {
        /// <summary>
        /// 是否有下一页, 1有, 0无
        /// </summary>
        [XmlElement("hasNext")]
        public bool HasNext { get; set; }
        /// <summary>
        /// 搜索售后单总数
        /// </summary>
        [XmlElement("totalResults")]
        public int TotalResults { get; set; }
        /// <summary>
        /// 售后单项
        /// </summary>
        [XmlElement("result")]
        public IList<OrderRefund> Result { get; set; }
    }

    /// <summary>
    /// 售后单
    /// </summary>
    public class OrderRefund
    {
        /// <summary>
        /// 平台订单号
        /// </summary>
        [XmlElement("orderCode")]
        public string OrderCode { get; set; }
        /// <summary>
        /// 第三方订单号
        /// </summary>
        [XmlElement("exOrderCode")]
        public string ExOrderCode { get; set; }
        /// <summary>
        /// 第三方用户编码
        /// </summary>
        [XmlElement("buyerCode")]
        public string BuyerCode { get; set; }
        /// <summary>
        /// 卖家状态：
        /// 0申请中
        /// 1平台通过申请
        /// 3拒绝
        /// 5取消
        /// 7卖家确认收货
        /// 9退款成功
        /// 11退款失败
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }
        /// <summary>
        /// 退货原因
        /// </summary>
        [XmlElement("reason")]
        public string Reason { get; set; }
        /// <summary>
        /// 实际支付价格
        /// </summary>
        [XmlElement("payAmount")]
        public decimal PayAmount { get; set; }
        /// <summary>
        /// 退价金额
        /// </summary>
        [XmlElement("applyAmount")]
        public decimal ApplyAmount { get; set; }
        /// <summary>
        /// 实际退款金额
        /// </summary>
        [XmlElement("realAmount")]
        public decimal RealAmount { get; set; }
        /// <summary>
        /// 退款完成日期
        /// </summary>
        [XmlElement("completeTime")]
        public string CompleteTime { get; set; }
        /// <summary>
        /// 物流公司名称
        /// </summary>
        [XmlElement("expressCompany")]
        public string ExpressCompany { get; set; }
        /// <summary>
        /// 物流公司编码
        /// </summary>
        [XmlElement("expressCode")]
        public string ExpressCode { get; set; }
        /// <summary>
        /// 物流运单号
        /// </summary>
        [XmlElement("expressNo")]
        public string ExpressNo { get; set; }
        /// <summary>
        /// 寄出时间
        /// </summary>
        [XmlElement("sendBackTime")]
        public string SendBackTime { get; set; }
        /// <summary>
        /// 售后单明细
        /// </summary>
        [XmlElement("orderRefundItems")]
        public IList<OrderRefundItem> OrderRefundItems { get; set; }
    }

    /// <summary>
    /// 售后单明细
    /// </summary>
    public class OrderRefundItem
    {
        /// <summary>
        /// 第三方订单号
        /// </summary>
        [XmlElement("exOrderCode")]
        public string ExOrderCode { get; set; }
        /// <summary>
        /// SKU ID
        /// </summary>
        [XmlElement("skuId")]
        public string SkuId { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        [XmlElement("productCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [XmlElement("productName")]
        public string ProductName { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        [XmlElement("exNum")]
        public int ExNum { get; set; }
        /// <summary>
        /// 售后申请金额
        /// </summary>
        [XmlElement("applyAmount")]
        public decimal ApplyAmount { get; set; }
        /// <summary>
        /// 实际退款金额
        /// </summary>
        [XmlElement("realAmount")]
        public decimal RealAmount { get; set; }
    }
}
