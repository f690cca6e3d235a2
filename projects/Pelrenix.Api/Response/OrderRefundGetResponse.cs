using System.Xml.Serialization;

namespace Pelrenix.Api.Response
{
    /// <summary>
    /// 查询指定售后单响应类
    /// </summary>
    public partial class OrderRefundGetResponse : PelrenixResponse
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
        /// 买家留言
        /// </summary>
        [XmlElement("buyerMessage")]
        public string BuyerMessage { get; set; }
        /// <summary>
        /// 实际支付价格
        /// </summary>
        [XmlElement("payAmount")]
        public string PayAmount { get; set; }
        /// <summary>
        /// 退价金额
        /// </summary>
        [XmlElement("applyAmount")]
        public string ApplyAmount { get; set; }
        /// <summary>
        /// 实际退款金额
        /// </summary>
        [XmlElement("realAmount")]
        public string RealAmount { get; set; }
        /// <summary>
        /// 申请退款时间
        /// </summary>
        [XmlElement("applyTime")]
        public string ApplyTime { get; set; }
        /// <summary>
        /// 卖家确认退款时间
        /// </summary>
        [XmlElement("sellerConfirmTime")]
        public string SellerConfirmTime { get; set; }
        /// <summary>
        /// 退款完成日期
        /// </summary>
        [XmlElement("completeTIme")]
        public string CompleteTIme { get; set; }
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
        /// 修改时间
        /// </summary>
        [XmlElement("mofified")]
        public string Mofified { get; set; }
        /// <summary>
        /// 申请方 0买家 1消费者
        /// </summary>
        [XmlElement("applyer")]
        public int Applyer { get; set; }
        /// <summary>
        /// 售后单商品信息
        /// </summary>
        [XmlElement("orderRefundItems")]
        public string OrderRefundItems { get; set; }
        /// <summary>
        /// 商品SKU编码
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
        public string ExNum { get; set; }
        /// <summary>
        /// 平台订单项编码
        /// </summary>
        [XmlElement("code")]
        public string Code { get; set; }
    }
}
