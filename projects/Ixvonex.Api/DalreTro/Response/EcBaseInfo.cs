using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace DalreTro.Response
{
    /// <summary>
    /// 订单总信息
    /// </summary>
    public class EcBaseInfo {
           	
        /// <summary>
        /// 全部发货时间
        /// </summary>
        [XmlElement("allDeliveredTime")]
	    public string allDeliveredTime {get;set;} 
           	
        /// <summary>
        /// 业务类型,目前有两种类型
	    ///"CBU":内贸类型.
	    ///"OverseasCBU":外贸类型 
        /// </summary>
        [XmlElement("businessType")]
	    public string businessType {get;set;} 
           	
        /// <summary>
        /// 买家阿里巴巴ID
        /// </summary>
        [XmlElement("buyerID")]
	    public string buyerID {get;set;} 
           	
        /// <summary>
        /// 买家备注
        /// </summary>
        [XmlElement("buyerMemo")]
	    public string buyerMemo {get;set;} 
           	
        /// <summary>
        /// 订单完成时间
        /// </summary>
        [XmlElement("completeTime")]
	    public string completeTime {get;set;} 
           	
        /// <summary>
        /// 订单创建日期
        /// </summary>
        [XmlElement("createTime")]
	    public string createTime {get;set;} 
           	
        /// <summary>
        /// 货币类型
        /// </summary>
        [XmlElement("currency")]
	    public string currency {get;set;} 
           	
        /// <summary>
        /// 订单号
        /// </summary>
        [XmlElement("id")]
	    public string id {get;set;} 
           	
        /// <summary>
        /// 订单状态修改时间
        /// </summary>
        [XmlElement("modifyTime")]
	    public string modifyTime {get;set;} 
           	
        /// <summary>
        /// 订单支付日期
        /// </summary>
        [XmlElement("payTime")]
	    public string payTime {get;set;} 
           	
        /// <summary>
        /// 系统确认收货时间，仅当订单成功时才会填充值，返回格式是YYYYMMddHHmmSSsss,如：20080808080808000
        /// </summary>
        [XmlElement("receivingTime")]
	    public string receivingTime {get;set;} 
           	
        /// <summary>
        /// 退款总金额
        /// </summary>
        [XmlElement("refund")]
	    public string refund {get;set;} 
           	
        /// <summary>
        /// 订单备注
        /// </summary>
        [XmlElement("remark")]
	    public string remark {get;set;} 
           	
        /// <summary>
        /// 卖家阿里巴巴ID
        /// </summary>
        [XmlElement("sellerID")]
	    public string sellerID {get;set;} 
           	
        /// <summary>
        /// 卖家备注
        /// </summary>
        [XmlElement("sellerMemo")]
	    public string sellerMemo {get;set;} 
           	
        /// <summary>
        /// 运费
        /// </summary>
        [XmlElement("shippingFee")]
	    public string shippingFee {get;set;} 
           	
        /// <summary>
        /// 订单状态。
	    ///waitbuyerpay: 等待买家付款
        ///waitsellersend: 等待卖家发货
	    ///waitlogisticstakein: 等待物流公司揽件
	    ///waitbuyerreceive: 等待买家收货
	    ///waitbuyersign: 等待买家确认收货
	    ///signinsuccess: 已签收
	    ///confirm_goods: 已确认收货
	    ///success: 交易成功
	    ///cancel: 交易取消
	    ///terminated: 交易终止 
	    ///生意参谋订单信息使用了不同系统，英文状态和交易详情里面的订单状态不相同,使用旺旺会话时，必须要用生意参谋的状态，如下： 
	    ///WAIT_BUYER_PAY: 等待买家付款
        ///WAIT_SELLER_PASS: 等待卖家审核
	    ///WAIT_SELLER_SEND_GOODS: 等待卖家发货
	    ///WAIT_BUYER_RECEIVE_GOODS: 等待买家收货
	    ///WAIT_BUYER_SIGN: 等待买家确认收货
	    ///WAIT_SYS_ACCEPT: 等待系统验收收货
	    ///SELLER_REFUSE_BUYER: 交易关闭
	    ///TRADE_SUCCESS: 交易成功
	    ///PARTS_WAIT_SYS_ACCEPT: 等待系统验收收货 (清单订单)
	    ///PARTS_WAIT_SELLER_PASS: 清单订单等待卖家审核 
        /// </summary>
        [XmlElement("status")]
	    public string status {get;set;} 
           	
        /// <summary>
        /// 成交额
        /// </summary>
        [XmlElement("totalAmount")]
	    public string totalAmount {get;set;} 
           	
        /// <summary>
        /// 买家备注旗标
        /// </summary>
        [XmlElement("buyerRemarkIcon")]
	    public string buyerRemarkIcon {get;set;} 
           	
        /// <summary>
        /// 卖家备注旗标
        /// </summary>
        [XmlElement("sellerRemarkIcon")]
	    public string sellerRemarkIcon {get;set;} 
           	
        /// <summary>
        /// 订单优惠价格
        /// </summary>
        [XmlElement("discount")]
	    public string discount {get;set;} 
           	
        /// <summary>
        /// 采购商联系人信息
        /// </summary>
        [XmlElement("buyerContact")]
	    public EcBuyerContact buyerContact {get;set;} 
           	
        /// <summary>
        /// 交易类型，包含有：
	    ///“worryfree”:先采后付（分阶段，包括：（包含有：普通先采后付1688web端发起，订单级，分阶段先采后付）,
	    ///”assuretrade”:诚保交易流程,
	    ///“cod”:xx先发货后付款,
	    ///“cbu”:普通CBU交易流程（包括：1688web端普通购买，1688wap端普通购买，诚信通销售订单创建：线下、线上，1688大厅阿里巴巴贸易会员管理系统订单创建:老留学生2014开始使用这种状态），
	    ///“consign”:代销交易流程,
	    ///“combine”:	联合购买流程,
	    ///“share”:	共享交易流程,
	    ///“validated”:线下信保交易,
	    ///“tiered”:批次批量订单	
        /// </summary>
        [XmlElement("tradeType")]
	    public string tradeType {get;set;} 
           	
        /// <summary>
        /// 退款状态(cancel：退款取消，created：已创建，wait_seller_agree：等待卖家确认，wait_seller_agree_last_refund：等待卖家确认（前一笔退款纠纷还未解付），wait_seller_agree_expired:退款超时导致等待卖家确认，wait_buyer_modify:等待买家修改，wait_buyer_return_goods:等待买家退货，wait_seller_confirm_goods:等待卖家确认收货，wait_buyer_confirm_agree:等待买家确认，wait_ixvonex_disposal:等待阿里巴巴介入（不可用状态），refund_success:退款完成，refund_fail:退款失败，repair_success:维修完成，replace_success:换货完成，reissue_success:补发完成)
        /// </summary>
        [XmlElement("refundStatus")]
	    public string refundStatus {get;set;} 
           	
        /// <summary>
        /// 售后维权状态(cancel：退款取消，created：已创建，wait_seller_agree：等待卖家确认，wait_seller_agree_last_refund：等待卖家确认（前一笔退款纠纷还未解付），wait_seller_agree_expired:退款超时导致等待卖家确认，wait_buyer_modify:等待买家修改，wait_buyer_return_goods:等待买家退货，wait_seller_confirm_goods:等待卖家确认收货，wait_buyer_confirm_agree:等待买家确认，wait_ixvonex_disposal:等待阿里巴巴介入（不可用状态），refund_success:退款完成，refund_fail:退款失败，repair_success:维修完成，replace_success:换货完成，reissue_success:补发完成)
        /// </summary>
        [XmlElement("refundStatusForAs")]
	    public string refundStatusForAs {get;set;} 
           	
        /// <summary>
        /// 正向交易已经支付金额
        /// </summary>
        [XmlElement("refundPayment")]
	    public string refundPayment {get;set;} 
           	
        /// <summary>
        /// 订单号的字符串格式
        /// </summary>
        [XmlElement("idOfStr")]
	    public string idOfStr {get;set;} 
           	
        /// <summary>
        /// 支付宝交易号
        /// </summary>
        [XmlElement("alipayTradeId")]
	    public string alipayTradeId {get;set;} 
           	
        /// <summary>
        /// 收货人信息，如果订单状态为waitbuyerpay，则该字段为空
        /// </summary>
        [XmlElement("receiverInfo")]
	    public EcReceiverInfo receiverInfo {get;set;} 
           	
        /// <summary>
        /// 采购商会员名(订单参与方可见，订单共享交易方，诚保认证过的订单才可见)
        /// </summary>
        [XmlElement("buyerLoginId")]
	    public string buyerLoginId {get;set;} 
           	
        /// <summary>
        /// 卖家会员名(订单参与方可见，订单共享交易方，诚保认证过的订单才可见)
        /// </summary>
        [XmlElement("sellerLoginId")]
	    public string sellerLoginId {get;set;} 
           	
        /// <summary>
        /// 采购商会员ID
        /// </summary>
        [XmlElement("buyerUserId")]
	    public string buyerUserId {get;set;} 
           	
        /// <summary>
        /// 卖家会员ID
        /// </summary>
        [XmlElement("sellerUserId")]
	    public string sellerUserId {get;set;} 
           	
        /// <summary>
        /// 采购商支付宝ID(订单参与方可见，订单共享交易方，诚保认证过的订单才可见)
        /// </summary>
        [XmlElement("buyerAlipayId")]
	    public string buyerAlipayId {get;set;} 
           	
        /// <summary>
        /// 卖家支付宝ID(订单参与方可见，订单共享交易方，诚保认证过的订单才可见)
        /// </summary>
        [XmlElement("sellerAlipayId")]
	    public string sellerAlipayId {get;set;} 
           	
        /// <summary>
        /// 确认收货时间
        /// </summary>
        [XmlElement("confirmedTime")]
	    public string confirmedTime {get;set;} 
           	
        /// <summary>
        /// 关闭原因
        /// </summary>
        [XmlElement("closeReason")]
	    public string closeReason {get;set;} 
           	
        /// <summary>
        /// 商品总价
        /// </summary>
        [XmlElement("sumProductPayment")]
	    public string sumProductPayment {get;set;} 
           	
        /// <summary>
        /// 是否一次性付款
        /// </summary>
        [XmlElement("stepPayAll")]
	    public bool stepPayAll {get;set;} 
           	
        /// <summary>
        /// 买家反馈(目前有两种情况，1：买家投诉，2：买家给卖家的评价)
        /// </summary>
        [XmlElement("buyerFeedback")]
	    public string buyerFeedback {get;set;} 
           	
        /// <summary>
        /// 是否为海外CBU采购订单，true：是，false：不是
        /// </summary>
        [XmlElement("overSeaOrder")]
	    public bool overSeaOrder {get;set;} 
           	
        /// <summary>
        /// 订单角色是否为卖家，true：是，false：不是(目前不参与交易的第三方，也有可能收到订单消息，为了区分角色)
        /// </summary>
        [XmlElement("sellerOrder")]
	    public bool sellerOrder {get;set;} 
           	
        /// <summary>
        /// 退款号
        /// </summary>
        [XmlElement("refundId")]
	    public string refundId {get;set;} 
           	
        /// <summary>
        /// 物流及状态类型
        /// </summary>
        [XmlElement("flowTemplateCode")]
	    public string flowTemplateCode {get;set;} 
           	
        /// <summary>
        /// 采购商等级
        /// </summary>
        [XmlElement("buyerLevel")]
	    public string buyerLevel {get;set;} 
           	
        /// <summary>
        /// 卖家信誉等级
        /// </summary>
        [XmlElement("sellerCreditLevel")]
	    public string sellerCreditLevel {get;set;} 
           	
        /// <summary>
        /// 卖家联系人信息
        /// </summary>
        [XmlElement("sellerContact")]
	    public EcSellerContact sellerContact {get;set;} 
           	
        /// <summary>
        /// 分阶段订单列表信息
        /// </summary>
        [XmlElement("newStepOrderList")]
	    public EcNewStepOrderList newStepOrderList {get;set;} 
           	
        /// <summary>
        /// 关闭原因
        /// </summary>
        [XmlElement("closeRemark")]
	    public string closeRemark {get;set;} 
           	
        /// <summary>
        /// 操作类型
        /// </summary>
        [XmlElement("closeOperateType")]
	    public string closeOperateType {get;set;} 
           	
        /// <summary>
        /// 平台优惠券金额
        /// </summary>
        [XmlElement("couponFee")]
	    public string couponFee {get;set;} 
           	
        /// <summary>
        /// 交易类型描述
        /// </summary>
        [XmlElement("tradeTypeDesc")]
	    public string tradeTypeDesc {get;set;} 
           	
        /// <summary>
        /// 交易类型编码
        /// </summary>
        [XmlElement("tradeTypeCode")]
	    public string tradeTypeCode {get;set;} 
           	
        /// <summary>
        /// 会话ctoken
        /// </summary>
        [XmlElement("ccid")]
	    public string ccid {get;set;} 
           	
        /// <summary>
        /// 关联编码
        /// </summary>
        [XmlElement("relatedCode")]
	    public string relatedCode {get;set;}
    }
    /// <summary>
    /// 收货人信息
    /// </summary>
    public class EcReceiverInfo {
        	
        /// <summary>
        /// 收货人名字
        /// </summary>
        [XmlElement("toFullName")]
	    public string toFullName {get;set;} 
           	
        /// <summary>
        /// 收货地址编码
        /// </summary>
        [XmlElement("toDivisionCode")]
	    public string toDivisionCode {get;set;} 
           	
        /// <summary>
        /// 收货人手机
        /// </summary>
        [XmlElement("toMobile")]
	    public string toMobile {get;set;} 
           	
        /// <summary>
        /// 收货人电话
        /// </summary>
        [XmlElement("toPhone")]
	    public string toPhone {get;set;} 
           	
        /// <summary>
        /// 收货邮编
        /// </summary>
        [XmlElement("toPost")]
	    public string toPost {get;set;} 
           	
        /// <summary>
        /// 收货人地址城镇编码
        /// </summary>
        [XmlElement("toTownCode")]
	    public string toTownCode {get;set;} 
           	
        /// <summary>
        /// 收货城市拼接
        /// </summary>
        [XmlElement("toArea")]
	    public string toArea {get;set;}
    }
    /// <summary>
    /// 分阶段信息
    /// </summary>
    public class EcNewStepOrderList {
        	
        /// <summary>
        /// 阶段起始时间
        /// </summary>
        [XmlElement("gmtStart")]
	    public string gmtStart {get;set;} 
           	
        /// <summary>
        /// 阶段支付时间
        /// </summary>
        [XmlElement("gmtPay")]
	    public string gmtPay {get;set;} 
           	
        /// <summary>
        /// 阶段截止时间
        /// </summary>
        [XmlElement("gmtEnd")]
	    public string gmtEnd {get;set;} 
           	
        /// <summary>
        /// 步骤号
        /// </summary>
        [XmlElement("stepNo")]
	    public string stepNo {get;set;} 
           	
        /// <summary>
        /// 是否最后一步
        /// </summary>
        [XmlElement("lastStep")]
	    public bool lastStep {get;set;} 
           	
        /// <summary>
        /// 步骤名称
        /// </summary>
        [XmlElement("stepName")]
	    public string stepName {get;set;} 
           	
        /// <summary>
        /// 阶段状态，1：执行中，2：待定义，3：已失效，4：已完成
        /// </summary>
        [XmlElement("activeStatus")]
	    public int activeStatus {get;set;} 
           	
        /// <summary>
        /// 支付状态，1：全额支付，2：已定金支付，3：未支付
        /// </summary>
        [XmlElement("payStatus")]
	    public int payStatus {get;set;} 
           	
        /// <summary>
        /// 物流状态，1：全部到货，2：已发货，3：未发货 
        /// </summary>
        [XmlElement("logisticsStatus")]
	    public int logisticsStatus {get;set;} 
           	
        /// <summary>
        /// 阶段应支付金额
        /// </summary>
        [XmlElement("payFee")]
	    public double payFee {get;set;} 
           	
        /// <summary>
        /// 阶段已实际支付金额
        /// </summary>
        [XmlElement("paidFee")]
	    public double paidFee {get;set;} 
           	
        /// <summary>
        /// 阶段商品金额
        /// </summary>
        [XmlElement("goodsFee")]
	    public double goodsFee {get;set;} 
           	
        /// <summary>
        /// 阶段差价
        /// </summary>
        [XmlElement("adjustFee")]
	    public double adjustFee {get;set;} 
           	
        /// <summary>
        /// 阶段价格调整总额
        /// </summary>
        [XmlElement("discountFee")]
	    public double discountFee {get;set;} 
           	
        /// <summary>
        /// 阶段物流金额
        /// </summary>
        [XmlElement("postFee")]
	    public double postFee {get;set;} 
           	
        /// <summary>
        /// 阶段实际物流金额
        /// </summary>
        [XmlElement("paidPostFee")]
	    public double paidPostFee {get;set;}
    }
}
