using System;
using Newtonsoft.Json;
namespace CaldeRel.Domain
{
    /// <summary>
    /// Every field is kept as the raw string from the JSON, including numeric codes, amounts and
    /// times, so callers parse them. Each attribute name must match the returned key exactly,
    /// including "rigthstatus_text", or that property stays null. Type uses 1 for a pre-sale case
    /// and 2 for an after-sale case. AddTime and ModifyTime follow yyyy-MM-dd HH:mm:ss, and parsing
    /// them needs that exact format. Right lists the allowed actions separated by English commas,
    /// for example "FixApply,CancelApply", so splitting on ',' gives one action name per entry.
    /// DealStatus, AmountStatus and Reason are numeric codes with matching *_text fields. Read the
    /// text fields for display and compare the code fields instead.
    /// </summary>
    public class AftersaleDetail
    {
        /// <summary>
        /// 售后单id
        /// </summary>
        [JsonPropertyAttribute("id")]
        public string Id { get; set; }
        /// <summary>
        /// 售后单类型(1为售前单,2为售后单)
        /// </summary>
        [JsonPropertyAttribute("type")]
        public string Type { get; set; }
        /// <summary>
        /// 售后单类型汉字解释
        /// </summary>
        [JsonPropertyAttribute("type_text")]
        public string TypeText { get; set; }
        /// <summary>
        /// 售后单号
        /// </summary>
        [JsonPropertyAttribute("backno")]
        public string BackNo { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        [JsonPropertyAttribute("orderno")]
        public string OrderNo { get; set; }
        /// <summary>
        /// 用户Id
        /// </summary>
        [JsonPropertyAttribute("userid")]
        public string UserId { get; set; }
        /// <summary>
        /// 下单人姓名,该用户在京东下单的姓名
        /// </summary>
        [JsonPropertyAttribute("orderuname")]
        public string OrderuName { get; set; }
        /// <summary>
        /// 厂家处理结果(1.不受理 2.受理中 3.待审核 4.审核不通过 5.审核通过需要上门取件6.审核通过需要客户送货7审核通过需要客户送货至指定仓库8.审核通过需要客户自寄9待厂家收货10.已完成11.待审核12.审核不通过13.审核通过需要输入物流单号14.等待客户寄出15.已付款等待用户收货，16.确认收货处理中 17.维修验货不通过进入售后 18.维修重新订单中 19.重新订单发货中)
        /// </summary>
        [JsonPropertyAttribute("dealstatus")]
        public string DealStatus { get; set; }
        /// <summary>
        /// 处理状态汉字解释
        /// </summary>
        [JsonPropertyAttribute("dealstatus_text")]
        public string DealStatusText { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        [JsonPropertyAttribute("goodsnums")]
        public string GoodsNums { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [JsonPropertyAttribute("money")]
        public string Money { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [JsonPropertyAttribute("refundnote")]
        public string RefundNote { get; set; }
        /// <summary>
        /// 申请取消售后服务原因(1.我取消了操作 2.线下将商品差价部分支付给我了 3.其它原因)
        /// </summary>
        [JsonPropertyAttribute("reason")]
        public string Reason { get; set; }
        /// <summary>
        /// reason汉字解释
        /// </summary>
        [JsonPropertyAttribute("reason_text")]
        public string ReasonText { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        [JsonPropertyAttribute("deliverycode")]
        public string DeliveryCode { get; set; }
        /// <summary>
        /// 物流公司名称
        /// </summary>
        [JsonPropertyAttribute("logistics")]
        public string Logistics { get; set; }
        /// <summary>
        /// 申请时间（显示格式：yyyy-MM-dd HH:mm:ss）
        /// </summary>
        [JsonPropertyAttribute("addtime")]
        public string AddTime { get; set; }
        /// <summary>
        /// 处理时间（显示格式：yyyy-MM-dd HH:mm:ss）
        /// </summary>
        [JsonPropertyAttribute("modifytime")]
        public string ModifyTime { get; set; }
        /// <summary>
        /// 退款状态(1.等待退款 2.退款成功,3 退款失败)
        /// </summary>
        [JsonPropertyAttribute("amountstatus")]
        public string AmountStatus { get; set; }
        /// <summary>
        /// 权限判断(ReturnMoneyApply (退货申请和退款申请), ReturnMoneyPackageApply (退货退款申请),
        ///  ChangeGoodsApply(换货申请),FixApply(维修申请), CancelApply( 取消售后服务), Arbitrate(发起仲裁),
        /// Consult(协商处理))  
        ///以英文逗号分隔
        /// </summary>
        [JsonPropertyAttribute("right")]
        public string Right { get; set; }
        /// <summary>
        /// 售后单状态
        /// </summary>
        [JsonPropertyAttribute("rigthstatus_text")]
        public string RigthStatusText { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        [JsonPropertyAttribute("goodstitle")]
        public string GoodsTitle { get; set; }
        /// <summary>
        /// sku id
        /// </summary>
        [JsonPropertyAttribute("skuid")]
        public string SkuId { get; set; }
        /// <summary>
        /// 商品图片
        /// </summary>
        [JsonPropertyAttribute("img")]
        public string Img { get; set; }
    }
}
