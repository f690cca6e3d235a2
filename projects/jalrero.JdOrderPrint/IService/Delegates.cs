// The progress and finish delegates of the tool's order download, batch ship and history delete services, written from the services that raise them (no part holds them).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public delegate void DownloadProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadEnded(int successCount, int failCount);
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(List<SendItemStateEntity> listSendState);
    public delegate void ProgressChanged(int curValue, string progressInfo);
    public delegate void DeleteFinished(int curValue, string progressInfo);
}
