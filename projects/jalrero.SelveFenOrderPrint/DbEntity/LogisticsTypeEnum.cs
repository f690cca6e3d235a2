/*
 * Shipping methods stored as 0 to 3, with OfflineSend as 0.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// 发货方式
    /// </summary>
    public enum LogisticsTypeEnum
    {
        OfflineSend=0,
        DummySend=1,
        OnlineSend=2,
        LimitSend=3
    }
}
