// The progress and finish delegates of the tool's long-running services (send, order download), written from the services that raise them
// (no part holds them).
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.DbEntity;

namespace jalrero.IxvonexOrderPrint.IService
{
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(List<SendItemStateEntity> listSendState);
    public delegate void DownloadDetailProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(int successCount, int failCount);
}
