namespace jalrero.IxvonexOrderPrint.DbEntity
{
    public enum ShopSysIdEnum
    {
        Taobao = 1,
        Paipai = 2
    }
 
    /// <summary>
    /// 物流状态
    /// </summary>
    public enum LogisticsStateEnum
    {
        /// <summary>
        /// -1 means no tracking data. 0, 7 and 8 are three separate in-transit codes that all mean
        /// in transit.
        /// </summary>
        无物流信息 = -1,
        在途1 = 0,
        揽件 = 1,
        疑难 = 2,
        签收 = 3,
        退签或异常签收 = 4,
        派件 = 5,
        退回 = 6,
        在途2 = 7,
        在途3 = 8,
    }

    /// <summary>
    /// 异常状态
    /// </summary>
    public enum LogisticsUnusualStateEnum
    {
        正常件 = 0,
        异常件 = 1,
        退回件 = 2,
        疑难件 = 3,
        /// <summary>
        /// 4 has the same name and value as in LogisticsStateEnum, so that state can be cast across
        /// directly.
        /// </summary>
        退签或异常签收 = 4
    }

    /// <summary>
    /// 物流订单发送方式
    /// </summary>
    public enum LogisticsTypeEnum
    {
        /// <summary>
        /// 线下发送
        /// </summary>
        OfflineSend = 0,
        /// <summary>
        /// 虚拟发送
        /// </summary>
        DummySend = 1,
        /// <summary>
        /// 在线发送
        /// </summary>
        OnlineSend = 2,
        /// <summary>
        /// 受限发送
        /// </summary>
        LimitSend = 3
    }
    /// <summary>
    /// 订单状态（bill_order.state：下载时由 1688 的订单状态换算，见 DownloadOfIxvonexOrderDetailDao.OrderStateConvert）
    /// </summary>
    public enum OrderStateEnum
    {
        /// <summary>
        /// 等待买家付款
        /// </summary>
        waitbuyerpay = 0,
        /// <summary>
        /// 等待卖家发货
        /// </summary>
        waitsellersend = 1,
        /// <summary>
        /// 等待买家收货
        /// </summary>
        waitbuyerreceive = 2,
        /// <summary>
        /// 交易成功
        /// </summary>
        success = 3,
        /// <summary>
        /// 交易关闭
        /// </summary>
        cancel1688 = 4,
        /// <summary>
        /// 交易关闭（买家取消）
        /// </summary>
        cancelBuyerFree = 5,
        /// <summary>
        /// The names BatchTradeRateService (part 148) gives the states it shows: the sending stages of this tool's orders.
        /// </summary>
        Send_GoodsAwaiting = waitsellersend,
        Send_GoodsConsigning = waitsellersend,
        Send_GoodsIng = waitbuyerreceive,
        Send_GoodsFinished = success,
        Send_GoodsPayOff = waitbuyerpay,
        Invalided = cancel1688
    }

    /// <summary>
    /// 订单状态的另一组名称（下载换算时用）
    /// </summary>
    public enum BillOrderState
    {
        OrderStateWaitPay = OrderStateEnum.waitbuyerpay,
        OrderStateWaitDeliver = OrderStateEnum.waitsellersend,
        OrderStateDeliveried = OrderStateEnum.waitbuyerreceive,
        OrderStateFinished = OrderStateEnum.success,
        OrderStateCancel = OrderStateEnum.cancel1688
    }

    /// <summary>
    /// 子订单状态（bill_orderProduct.status）
    /// </summary>
    public enum BillProductOrderState
    {
        UnPaid = 0,
        DeliverGoods = 1,
        Shipped = 2,
        TradeFinished = 3,
        TradeClosed = 4
    }

    /// <summary>
    /// 退款状态
    /// </summary>
    public enum EcRefundStatus
    {
        UnderRefundStatusWaitingSellerAgree = 1,
        UnderRefundStatusWatingBuyerReturnGoods = 2,
        UnderRefundStatusWaitingSellerSembleGoods = 3,
        UnderRefundStatusTransactionCanceled = 4,
        UnderRefundStatusRefundSuccess = 5,
        UnderRefundStatusWaitingBuyerModifyRefund = 6
    }

    /// <summary>
    /// 评价状态（1688 的 sellerRateStatus / buyerRateStatus）
    /// </summary>
    public enum EcParamRateStatus
    {
        BuyerSellerRated = 4,
        BuyerNotRate = 5
    }

    /// <summary>
    /// 运送方式
    /// </summary>
    public enum EcExpressType
    {
        ExpressTypeFree = 0,
        ExpressTypePost = 1,
        ExpressTypeExpress = 2,
        ExpressTypeEms = 3,
        ExpressTypeUserUndefined = 4
    }
    /// <summary>
    /// 评价状态
    /// </summary>
    public enum AppraiseStateEnum
    {
        /// <summary>
        /// Values act as bit flags: buyer rated is 1, seller rated is 2, both is 3, which equals 1
        /// | 2.
        /// </summary>
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER =2,
        RATE_BUYER_SELLER=3,
        /// <summary>
        /// The names BatchTradeRateService gives a rated order: the seller's rating added to the buyer's (both) or alone.
        /// </summary>
        Appraise_BuyerRealted = RATE_BUYER_SELLER,
        Appraise_Available = RATE_SELLER
    }
    /// <summary>
    /// 评价分数
    /// </summary>
    public enum AppraiseLevelEnum
    {
        /// <summary>
        /// 超级满意
        /// </summary>
        five = 5,
        /// <summary>
        /// 满意
        /// </summary>
        four = 4,
        /// <summary>
        /// 一般
        /// </summary>
        three = 3,
        /// <summary>
        /// 不满意
        /// </summary>
        two = 2,
        /// <summary>
        /// 很不满意
        /// </summary>
        one = 1
    }
}
