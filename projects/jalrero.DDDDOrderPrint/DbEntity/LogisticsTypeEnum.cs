/*
 * Declares LogisticsTypeEnum with four members numbered 0 to 3, from OfflineSend to LimitSend.
 */
using Renrafen.CommonUtil;
namespace jalrero.DDDDOrderPrint.DbEntity
{
    public enum LogisticsTypeEnum
    {
        OfflineSend=0,
        DummySend=1,
        OnlineSend=2,
        LimitSend=3
    }
}
