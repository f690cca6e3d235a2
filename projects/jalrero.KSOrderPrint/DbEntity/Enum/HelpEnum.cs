using System;

namespace jalrero.KSOrderPrint.DbEntity.Enum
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

    public enum RemarkColorEnum
    {
        /// <summary>
        /// -1 is the all-colours filter value, kept apart from Gray, which is 0.
        /// </summary>
        None = -1,
        Gray = 0,
        Red=1,
        Yellow=2,
        Green=3,
        Blue=4,
        Purple=5,
        全部 = None,
        灰色 = Gray,
        红色 = Red,
        黄色 = Yellow,
        绿色 = Green,
        蓝色 = Blue,
        紫色 = Purple
    }


    /// <summary>
    /// 发货类型
    /// </summary>
    public enum ShippingTypeEnum
    {
        /// <summary>
        /// 无需物流
        /// </summary>
        DoNotTransport = 0,
        /// <summary>
        /// 卖家包邮
        /// </summary>
        SellerBear = 1,
        /// <summary>
        ///  平邮
        /// </summary>
        Surface = 2,
        /// <summary>
        ///  快递
        /// </summary>
        Express = 3,
        /// <summary>
        ///  EMS
        /// </summary>
        EMS = 4,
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

    /// <summary>
    /// 下载订单详细接口类型枚举
    /// </summary>
    public enum DownloadOrderSysTypeEnum
    {
        DownloadOfDYOrderDetailService = 0,
    }

    /// <summary>
    /// 订单商品状态
    /// </summary>
    public enum OrderProductStatusEnum
    {
        /// <summary>
        /// -1 is the all filter, so real states start at 0.
        /// </summary>
        None = -1, //全部
        /// <summary>
        /// 待付款
        /// </summary>
        WaitPayMoney = 0,
        /// <summary>
        /// 待发货
        /// </summary>
        WaitSendGoods = 1,
        /// <summary>
        /// 已配货
        /// </summary>
        Alocatecargo = 2,
        /// <summary>
        /// 已配单
        /// </summary>
        Stockout = 3,
        /// <summary>
        /// 已发货
        /// </summary>
        Delivered = 4,
        /// <summary>
        /// 订单成功
        /// </summary>
        Finished = 5,
        /// <summary>
        /// 退款
        /// </summary>
        InRefundment = 6,
        /// <summary>
        /// 退款成功
        /// </summary>
        RefundmentSuccess = 7,
        /// <summary>
        /// 订单取消
        /// </summary>
        Canceled = 8


    }

    /// <summary>
    /// 普通物流公司
    /// </summary>
    public enum LogisticsCompanyEnum
    {
        /// <summary>
        /// Values are the carrier ids the getters switch on; changing one changes what every
        /// mapping method returns for that carrier.
        /// </summary>
        SF=10, //顺丰
        EMS=1, //EMS
        EYB=42,
        ZJS=5, //宅急送
        YTO=3, //圆通
        ZTO=4, //中通
        HTKY=7, //百世物流/汇通快运
        UC=33, //优速快递
        STO=2, //申通
        TTKDEX=6, //天天
        QFKD=38, //全峰快递
        FAST = 30, //快捷快递
        POSTB=52, //国内邮政小包
        YUNDA=12, //韵达快运
        /// <summary>
        /// 66 maps here to DBKD, while GetLogisticsCompanyByIdNew and GetZhuzhuLogisticsCompanyById
        /// put 66 with 8.
        /// </summary>
        DBKD=66, //德邦(原来是德邦)
    }

    /// <summary>
    /// 下载订单类型
    /// </summary>
    public enum DownloadTypeEnum
    {
        Create=0,
        Update=1
    }
}
