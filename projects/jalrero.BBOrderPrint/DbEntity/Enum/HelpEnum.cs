using System;

namespace jalrero.BBOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 退款状态
    /// </summary>
    public enum RefundStateEnum
    {
        /// <summary>
        /// -1 marks no refund, so 0 is not a valid refund state. Tens are the stage and units the
        /// kind: 10 and 20 are refund only, 11 and 21 are return and refund.
        /// </summary>
        NO_RREFUND = -1, //无退款
        买家仅退款申请 = 10,
        买家退货退款申请 = 11,
        平台介入买家仅退款申请 = 20,
        平台介入买家退货退款申请 = 21,

        商品回寄信息待买家更新 = 30,
        商品回寄信息待卖家确认 = 40,
        退款已成功 = 50,
        退款已到账 = 60,
        退款失败 = 70,
        // the names by which the order list's filters take these states
        未知 = NO_RREFUND,
        退款中 = 买家仅退款申请,
        商品未寄出 = 商品回寄信息待买家更新,
        商品已寄出 = 商品回寄信息待卖家确认,
        卖家拒绝收货 = 平台介入买家退货退款申请,
        退货关闭 = 退款失败,
        退款关闭 = 退款失败,
        退货成功 = 退款已成功,
        退款成功 = 退款已成功,
        已经退款 = 退款已到账
    }

    /// <summary>
    /// 支付类型
    /// </summary>
    public enum PayTypeEnum
    {
        /// <summary>
        /// 统一交易流程
        /// </summary>
        UNIFY = 6,
        /// <summary>
        /// 分阶段支付等
        /// </summary>
        STEPPAY = 7,
        /// <summary>
        /// 货到付款
        /// </summary>
        COD = 8,
        /// <summary>
        /// 信用凭证支付
        /// </summary>
        CERTIFICATE = 9,
        担保 = UNIFY,
        即时 = STEPPAY,
        货到付款 = COD,
        白条 = CERTIFICATE
    }

    /// <summary>
    /// 是否打印
    /// </summary>
    public enum PrintStateEnum
    {
        /// <summary>
        /// Declared out of value order; the order does not matter because each member has an
        /// explicit value, and -1 is the all filter.
        /// </summary>
        All = -1,
        HadPrinted = 1,
        WaitPrint = 0,
        全部 = All,
        未打印 = WaitPrint,
        已打印 = HadPrinted
    }

}
