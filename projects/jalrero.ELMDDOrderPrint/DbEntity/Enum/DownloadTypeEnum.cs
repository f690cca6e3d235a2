// DownloadTypeEnum: this tool's copy of the CJDD tool's (part 157); no part holds this tool's.
using System;

namespace jalrero.ELMDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// Tells whether a downloaded order is inserted or an existing one is updated.
    /// </summary>
    public enum DownloadTypeEnum
    {
        Create=0,
        Update=1,
        Condition=2,
        // 仅下载待发货订单（此工具的下载条件）
        NotDeliver=3,
        // 按创建时间下载（饿了么工具的下载条件）
        DownloadByCreate=4
    }
}
