// The progress and finish delegates of the tool's long-running services (seller note, delete, send, order download),
// written from the services that raise them (no part holds them); after the other order tools' own copies.
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.DbEntity;

namespace jalrero.SelveFenOrderPrint.IService
{
    public delegate void CheckProgressChanged(int curValue, string progressInfo);
    public delegate void UpdateFinished();
    public delegate void ProgressChanged(int curValue, string progressInfo);
    public delegate void DeleteFinished(int curValue, string progressInfo);
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(List<SendItemStateEntity> listSendState);
    public delegate void DownloadProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadEnded(int successCount, int failCount);
}
