namespace jalrero.AliC2MOrderPrint.DbEntity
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
    /// 订单状态（bill_order.state：下载时由 1688 的订单状态换算，0 待付款、1 待发货、2 已发货、3 交易成功、4 交易关闭；有售后的商品时为 5，见 DownloadOfAliC2MOrderDetailDao）
    /// </summary>
    public enum OrderStateEnum
    {
        /// <summary>
        /// 等待买家付款
        /// </summary>
        waitbuyerpay = 0,
        /// <summary>
        /// 新订单（等待卖家发货）
        /// </summary>
        Init = 1,
        /// <summary>
        /// 已发货
        /// </summary>
        Send = 2,
        /// <summary>
        /// 交易成功
        /// </summary>
        success = 3,
        /// <summary>
        /// 交易关闭
        /// </summary>
        cancel = 4,
        /// <summary>
        /// 已产生售后
        /// </summary>
        InventoryLock = 5,
        /// <summary>
        /// 异常
        /// </summary>
        Exception = 6,
        /// <summary>
        /// 缺货
        /// </summary>
        flawOrder = 7,
        /// <summary>
        /// 已锁定
        /// </summary>
        Lock = 8,
        // the names by which the batch rating (BatchTradeRateService) tests these states
        等待买家付款 = waitbuyerpay,
        买家已付款 = Init,
        卖家已发货 = Send,
        等待买家收货 = Send,
        交易已成功 = success,
        交易已关闭 = cancel
    }

    /// <summary>
    /// 商品的退款状态（bill_orderProduct.refundstate，同下载 Dao 的换算）
    /// </summary>
    public enum OrderRefundStateEnum
    {
        Other = -1,
        NoRefund = 0,
        WaitingBuyer = 2,
        WaitingSellerDeliver = 3,
        RefundComplete = 4,
        RefundClosed = 5,
        CustomerServiceGetInvolvedInRefund = 6
    }

    /// <summary>
    /// 发货前查售后时商品的退款状态（BatchSendItemService 的换算）
    /// </summary>
    public enum RefundStatus
    {
        Default = -1,
        AGREE = 0,
        PROCESSING = 2,
        RECEIVE = 3,
        SUCCESS = 4,
        CLOSED = 5,
        MODIFIED = 6
    }

    /// <summary>
    /// 收件人解密的场景（订单的 scene 与打印时快递的解密场景）
    /// </summary>
    public enum DecryptSceneEnum
    {
        BuyerDecryptScene = 1,
        SellerDecryptScene = 2,
        SF = 3,
        YTO = 4,
        EMS = 5,
        StandardPackage = 6,
        加密详细收货地址 = 1008, // the order list's decrypt buttons (OrderListView.8: 手机号 2001, 收货地址 1008)
        加密手机号 = 2001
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
        RATE_BUYER_SELLER=3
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
