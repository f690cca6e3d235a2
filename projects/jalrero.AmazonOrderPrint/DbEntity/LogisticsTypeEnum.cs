namespace jalrero.AmazonOrderPrint.DbEntity
{
    /// <summary>
    /// 物流方式
    /// </summary>
    public enum LogisticsTypeEnum
    {
        /// <summary>
        /// 线下物流
        /// </summary>
        OfflineSend = 0,
        /// <summary>
        /// 无须物流
        /// </summary>
        DummySend = 1,
        /// <summary>
        /// 线上物流
        /// </summary>
        OnlineSend = 2,
        /// <summary>
        /// 买家自提
        /// </summary>
        LimitSend=3,
        Undefine = -1 // the order list's value for an order not yet sent
    }
}
