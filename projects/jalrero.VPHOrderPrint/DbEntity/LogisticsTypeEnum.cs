// LogisticsTypeEnum: this tool's copy of the CJDD tool's (part 157); no part holds this tool's.
using Renrafen.CommonUtil;
namespace jalrero.VPHOrderPrint.DbEntity
{
    /// <summary>
    /// Stored numbers; changing them changes how existing rows are read.
    /// </summary>
    public enum LogisticsTypeEnum
    {
        OfflineSend=0,
        DummySend=1,
        OnlineSend=2,
        LimitSend=3
    }
}
