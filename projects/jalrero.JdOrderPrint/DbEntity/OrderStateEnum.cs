namespace jalrero.JdOrderPrint.DbEntity
{
    /// <summary>
    /// 京东类型订单状态
    /// 店铺主动关注该主题，可缓存以下订单状态数据：
    /// 　　WAIT_SELLER_SEND_GOODS(等待卖家发货,即:买家已付款)
    /// 　　TRADE_FINISHED(完成)
    /// 　　WAIT_BUYER_CONFIRM_GOODS(等待买家确认收货,即:卖家已发货)
    /// 　　TRADE_CLOSED(关闭)
    /// 　　LOCKED(已锁定，如拆分子单时的原单)
    /// </summary>
    public enum OrderStateEnum
    {
        /// <summary>
        /// Values start at 1, so an int left at 0 matches no member.
        /// </summary>
        WAIT_SELLER_SEND_GOODS = 1,//(等待卖家发货,即:买家已付款)
        WAIT_BUYER_CONFIRM_GOODS = 2,//(等待买家确认收货,即:卖家已发货)
        TRADE_FINISHED = 3,//(完成)
        TRADE_CLOSED = 4,//(关闭)
        LOCKED = 5,//(已锁定，如拆分子单时的原单)
        DaiFaHuo = WAIT_SELLER_SEND_GOODS, YiFaHuo = WAIT_BUYER_CONFIRM_GOODS, JiaoYiChengGong = TRADE_FINISHED, JiaoYiGuanBi = TRADE_CLOSED, YiSuoDing = LOCKED, //订单列表的中文名（拼音）
        待发货 = WAIT_SELLER_SEND_GOODS, 已发货 = WAIT_BUYER_CONFIRM_GOODS, 发货中 = LOCKED, 打印 = 6, 已打印 = 7 //发货服务的中文名

    }
}
