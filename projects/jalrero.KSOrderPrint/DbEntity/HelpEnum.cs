namespace jalrero.KSOrderPrint.DbEntity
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
    /// 订单状态
    /// </summary>
    public enum OrderStateEnum
    {
        /// <summary>
        /// 未知状态
        /// </summary>
        未知状态 =0,
        /// <summary>
        /// 待付款
        /// </summary>
        待付款 = 10,
        /// <summary>
        /// 已付款
        /// </summary>
        已付款 = 30,
        /// <summary>
        /// 已发货
        /// </summary>
        已发货 = 40,
        /// <summary>
        /// 已签收
        /// </summary>
        已签收 = 50,// 淘宝是：等待评价
        /// <summary>
        /// 订单成功
        /// </summary>
        订单成功 = 70,
        /// <summary>
        /// 订单失败
        /// </summary>
        订单失败 = 80,
        /// <summary>
        /// 售后订单
        /// </summary>
        售后订单 = 90,
        未知 = 未知状态,
        未付款 = 待付款,
        已完成 = 订单成功,
        交易失败 = 订单失败,
        售后中 = 售后订单,
        WaitBuyerPay = 待付款,
        WaitSendItem = 已付款,
        SendCompeletState = 已发货,
        CloseTrace = 订单失败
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
