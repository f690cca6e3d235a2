using System;

namespace jalrero.YZOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 订单产品状态
    /// </summary>
    public enum OrderProductStatusEnum {

        #region 直接生成
        /// <summary>
        /// 空
        /// </summary>
        None = -1,
        /// <summary>
        /// 待付款
        /// </summary>
        WaitPayMoney = 0,
        /// <summary>
        /// 待配货
        /// </summary>
        WaitSendGoods = 1,
        /// <summary>
        /// 已配货
        /// </summary>
        Alocatecargo = 2,
        /// <summary>
        /// 已出库
        /// </summary>
        Stockout = 3,
        /// <summary>
        /// 已发货
        /// </summary>
        Delivered = 4,
        /// <summary>
        /// 已完成
        /// </summary>
        Finished = 5,
        /// <summary>
        /// 退款中
        /// </summary>
        InRefundment = 6,
        /// <summary>
        /// 退款成功
        /// </summary>
        RefundmentSuccess = 7,
        /// <summary>
        /// 已取消
        /// </summary>
        Canceled = 8,

        #endregion 直接生成
    }
    /// <summary>
    /// 支付类型
    /// </summary>
    public enum PayTypeEnum {

        #region 直接生成

        /// <summary>
        /// 微信安全支付
        /// </summary>
        WEIXIN = 1,

        /// <summary>
        /// 支付宝支付
        /// </summary>
        ALIPAY = 2,

        /// <summary>
        /// 银行卡支付
        /// </summary>
        BANKCARDPAY = 3,

        /// <summary>
        /// 代付
        /// </summary>
        PEERPAY = 4,

        /// <summary>
        /// 货到付款
        /// </summary>
        CODPAY = 5,

        /// <summary>
        /// 百度钱包支付
        /// </summary>
        BAIDUPAY = 6,

        /// <summary>
        /// 直接领取赠品
        /// </summary>
        PRESENTTAKE = 7,

        /// <summary>
        /// 优惠券/码全额抵扣
        /// </summary>
        COUPONPAY = 8,

        /// <summary>
        /// 来自分销商的采购
        /// </summary>
        BULKPURCHASE = 9,
        /// <summary>
        /// 微信代销支付
        /// </summary>
        WEIXIN_DAIXIAO=10,
        /// <summary>
        /// 有赞E卡通支付
        /// </summary>
        ECARD=11,
        BankCard = BANKCARDPAY, AliPay = ALIPAY, Cash = CODPAY, Voucher = COUPONPAY, OpenAccount = 12, PreOrder = 13, Chargeback = 14, Installment = 15, Other = 16,
        #endregion 直接生成
    }

    /// <summary>
    /// 打印状态
    /// </summary>
    public enum PrintStateEnum {
        /// <summary>
        /// -1 means no print filter and is not a stored state.
        /// </summary>
        All = -1,
        /// <summary>
        /// 已打印
        /// </summary>
        HadPrinted = 1,
        /// <summary>
        /// 未打印
        /// </summary>
        WaitPrint = 0,
        UnPrint = WaitPrint, Printed = HadPrinted,
    }

    /// <summary>
    /// 退款状态
    /// </summary>
    public enum RefundStateEnum {
        /// <summary>
        /// 非退款状态
        /// </summary>
        NO_RREFUND = -1,
        /// <summary>
        /// 退款审核中
        /// </summary>
        退款审核中 = 0,
        /// <summary>
        /// 退款处理中
        /// </summary>
        退款处理中 = 2,
        /// <summary>
        /// 退款关闭
        /// </summary>
        退款关闭 = 3,
        /// <summary>
        /// 退款成功
        /// </summary>
        退款成功 = 4,
        /// <summary>
        /// 退款取消
        /// </summary>
        退款取消 = 5,
        /// <summary>
        /// 已拒绝退款
        /// </summary>
        已拒绝退款 = 6,
        /// <summary>
        /// 部分退款成功
        /// </summary>
        部分退款成功 = 7,
        All = -2, PartRefunds = 部分退款成功, FullRefund = 退款成功, CloseRefund = 退款关闭,
    }

    /// <summary>
    /// 备注颜色
    /// </summary>
    public enum RemarkColorEnum {
        /// <summary>
        /// 无
        /// </summary>
        None = -1,
        /// <summary>
        /// 灰色
        /// </summary>
        Gray = 0,
        /// <summary>
        /// 红色
        /// </summary>
        Red = 1,
        /// <summary>
        /// 黄色
        /// </summary>
        Yellow = 2,
        /// <summary>
        /// 绿色
        /// </summary>
        Green = 3,
        /// <summary>
        /// 蓝色
        /// </summary>
        Blue = 4,
        /// <summary>
        /// 紫色
        /// </summary>
        Purple = 5,
        All = None,
    }

    /// <summary>
    /// 物流类型
    /// </summary>
    public enum ShippingTypeEnum {

        #region 直接生成

        /// <summary>
        /// 无需物流
        /// </summary>
        DoNotTransport = 0,

        /// <summary>
        /// 卖家包邮
        /// </summary>
        SellerBear = 1,

        /// <summary>
        /// 平邮
        /// </summary>
        Surface = 2,

        /// <summary>
        /// 快递
        /// </summary>
        Express = 3,
        /// <summary>
        /// e邮宝
        /// </summary>
        EMS = 4,

        #endregion 直接生成
    }
}
