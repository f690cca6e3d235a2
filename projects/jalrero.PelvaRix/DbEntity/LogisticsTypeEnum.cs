/*
 * Shipping send types, numbered 0 to 3 in declaration order.
 */
namespace jalrero.PelvaRix.DbEntity
{
    /// <summary>
    /// 物流类型枚举
    /// </summary>
    public enum LogisticsTypeEnum
    {
        OfflineSend = 0,
        DummySend = 1,
        OnlineSend = 2,
        LimitSend = 3
    }
}
