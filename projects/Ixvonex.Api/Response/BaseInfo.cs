namespace Ixvonex.Api.Response{
    using System;
	using System.Xml.Serialization;
/// <summary>
/// BaseInfo Data Structure.
/// </summary>
[Serializable]

public class baseInfo{
        /// <summary>
        /// 全部发货时间
        /// </summary>
        [XmlElement("allDeliveredTime")]
        public string allDeliveredTime { get; set; }

        /// <summary>
        /// 交易确认时间
        /// </summary>
        [XmlElement("confirmedTime")]
        public string confirmedTime { get; set; }

        /// <summary>
        /// 收获时间
        /// </summary>
        [XmlElement("receivingTime")]
        public string receivingTime { get; set; }

        /// <summary>
        /// 支付时间
        /// </summary>
        [XmlElement("payTime")]
        public string payTime { get; set; }

        /// <summary>
        /// 折扣
        /// </summary>
        [XmlElement("discount")]
        public string discount { get; set; }

        /// <summary>
        /// 支付宝交易流水号
        /// </summary>
        [XmlElement("alipayTradeId")]
        public string alipayTradeId { get; set; }

        /// <summary>
        /// 订单备注
        /// </summary>
        [XmlElement("remark")]
        public string remark { get; set; }

        /// <summary>
        /// 商品交易额
        /// </summary>
        [XmlElement("sumProductPayment")]
        public string sumProductPayment { get; set; }

        /// <summary>
        /// 买家留言
        /// </summary>
        [XmlElement("buyerFeedback")]
        public string buyerFeedback { get; set; }

        /// <summary>
        /// 交易流程模板
        /// </summary>
        [XmlElement("flowTemplateCode")]
        public string flowTemplateCode { get; set; }

        /// <summary>
        /// 卖家订单号
        /// </summary>
        [XmlElement("sellerOrder")]
        public string sellerOrder { get; set; }

        /// <summary>
        /// 买家登录邮箱
        /// </summary>
        [XmlElement("buyerLoginId")]
        public string buyerLoginId { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [XmlElement("modifyTime")]
        public string modifyTime { get; set; }

        /// <summary>
        /// 交易编号
        /// </summary>
        [XmlElement("id")]
        public string id { get; set; }

        /// <summary>
        /// 交易类型编号
        /// </summary>
        [XmlElement("tradeType")]
        public string tradeType { get; set; }

        /// <summary>
        /// 卖家支付宝账号
        /// </summary>
        [XmlElement("sellerAlipayId")]
        public string sellerAlipayId { get; set; }

        /// <summary>
        /// 交易编号：标记为字符类型
        /// </summary>
        [XmlElement("idOfStr")]
        public string idOfStr { get; set; }

        /// <summary>
        /// 全款金额使用说明
        /// </summary>
        [XmlElement("stepPayAll")]
        public string stepPayAll { get; set; }

        /// <summary>
        /// 卖家登录名
        /// </summary>
        [XmlElement("sellerLoginId")]
        public string sellerLoginId { get; set; }

        /// <summary>
        /// 卖家账户Id
        /// </summary>
        [XmlElement("sellerUserId")]
        public string sellerUserId { get; set; }

        /// <summary>
        /// 买家资金账户ID
        /// </summary>
        [XmlElement("buyerID")]
        public string buyerID { get; set; }

        /// <summary>
        /// 买家支付宝账号
        /// </summary>
        [XmlElement("buyerAlipayId")]
        public string buyerAlipayId { get; set; }

        /// <summary>
        /// 总订单金额,包含商品金额，运费、调整金额
        /// </summary>
        [XmlElement("totalAmount")]
        public string totalAmount { get; set; }

        /// <summary>
        /// 卖家资金账户ID
        /// </summary>
        [XmlElement("sellerID")]
        public string sellerID { get; set; }

        /// <summary>
        /// 运费
        /// </summary>
        [XmlElement("shippingFee")]
        public string shippingFee { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [XmlElement("createTime")]
        public string createTime { get; set; }

        /// <summary>
        /// 买家账户ID
        /// </summary>
        [XmlElement("buyerUserId")]
        public string buyerUserId { get; set; }

        /// <summary>
        /// 业务类型
        /// </summary>
        [XmlElement("businessType")]
        public string businessType { get; set; }

        /// <summary>
        /// 订单描述
        /// </summary>
        [XmlElement("sellerMemo")]
        public string sellerMemo { get; set; }

        /// <summary>
        /// 是否海外订单
        /// </summary>
        [XmlElement("overSeaOrder")]
        public string overSeaOrder { get; set; }

        /// <summary>
        /// 退款相关信息
        /// </summary>
        [XmlElement("refund")]
        public string refund { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        [XmlElement("status")]
        public string status { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [XmlElement("refundPayment")]
        public string refundPayment { get; set; }

        /// <summary>
        /// 收获地址信息
        /// </summary>
        [XmlElement("receiverInfo")]
        public receiverInfo receiverInfo { get; set; }

        /// <summary>
        /// 买家联系方式
        /// </summary>
        [XmlElement("buyerContact")]
        public buyerContact buyerContact { get; set; }

        /// <summary>
        /// 卖家联系方式
        /// </summary>
        [XmlElement("sellerContact")]
        public sellerContact sellerContact { get; set; }

        /// <summary>
        /// 交易时的买家信誉等级
        /// </summary>
        [XmlElement("buyerLevel")]
        public string buyerLevel { get; set; }

        /// <summary>
        /// 分阶段付款信息
        /// </summary>
        [XmlElement("newStepOrderList")]
        public newStepOrderList newStepOrderList { get; set; }

        /// <summary>
        /// 交易关闭的操作类型 WAIT_SELLER COD_REJECTED USER_CLOSED TIME_OUT_CLOSED AGENCY_CLOSED FINISH_TIME_OUT_CLOSED RISK_CLOSED TEMPLATE_RULE_CLOSED WAIT_SELLER_PAY WAIT_BUYER_PAY WAIT_ADVANCE_PAY WAIT_FIRST_STEP_PAY WAIT_FIRST_STEP_PAY_CONFIRM WAIT_FIRST_STEP_PAY_GATEWAY WAIT_SECOND_STEP_PAY WAIT_SECOND_STEP_PAY_CONFIRM WAIT_SECOND_STEP_PAY_GATEWAY WAIT_FIRST_STEP_COD_CONFIRM WAIT_BUYER_CAN_CALL WAIT_BUYER_COD_SIGNED WAIT_FIRST_SETP_COD_PAY WAIT_SECOND_SETP_COD_PAY WAIT_BUYER_TRADEIN_EXCHANGE WAIT_BUYER_RETURN_LOGISTICST WAIT_BUYER_RETURN_GOOD_CONFIRM WAIT_SELLER_SEND_GOODS WAIT_BUYER_ACCEPT_GOODS WAIT_SELLER_COLLECT_DIRECT_ALL_VALIDATED WAIT_BUYER_CONFIRM_DIRECT_ALL_VALIDATED WAIT_SELLER_COLLECT_DIRECT_SECOND_VALIDATED WAIT_BUYER_CONFIRM_DIRECT_SECOND_VALIDATED WAIT_SELLER_COLLECT_DIRECT_FIRST_VALIDATED WAIT_BUYER_CONFIRM_DIRECT_FIRST_VALIDATED WAIT_POST_COD_CONFIRM WAIT_POST_COD_OPERATE WAIT_POST_COD_CHECKFEE ITEM_COD_REJECT_CONFIRM ITEM_COD_SHIPPED ITEM_COD_SIGNED_OUT_PAYMENT REFUND_SUCCESS MORE_STEP_WAIT_SELLER_SEND_NEXT_STEP_GOODS MORE_STEP_WAIT_BUYER_ACCEPT_NEXT_STEP_GOODS
        /// </summary>
        [XmlElement("closeOperateType")]
        public string closeOperateType { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        [XmlElement("couponFee")]
        public string couponFee { get; set; }

        /// <summary>
        /// 交易类型描述
        /// </summary>
        [XmlElement("tradeTypeDesc")]
        public string tradeTypeDesc { get; set; }

        /// <summary>
        /// 交易类型编码
        /// </summary>
        [XmlElement("tradeTypeCode")]
        public string tradeTypeCode { get; set; }

        /// <summary>
        /// 交易卖家备注
        /// </summary>
        [XmlElement("sellerRemarkIcon")]
        public string sellerRemarkIcon { get; set; }

        /// <summary>
        /// 防纠纷ID
        /// </summary>
        [XmlElement("refundId")]
        public string refundId { get; set; }

        /// <summary>
        /// 交易完成时间
        /// </summary>
        [XmlElement("completeTime")]
        public string completeTime { get; set; }

}
}
