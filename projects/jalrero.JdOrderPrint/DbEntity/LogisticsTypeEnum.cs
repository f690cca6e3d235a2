/*
 * Declares the four send modes, numbered 0 through 3.
 */
namespace jalrero.JdOrderPrint.DbEntity
{
    /// <summary>
    /// 发货方式
    /// </summary>
    public enum LogisticsTypeEnum
    {
        OfflineSend = 0,
        DummySend = 1,
        OnlineSend = 2,
        LimitSend = 3
    }
}
