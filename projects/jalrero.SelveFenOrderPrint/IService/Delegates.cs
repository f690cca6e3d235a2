// The progress and finish delegates of the tool's long-running services (seller note, delete, download),
// written from the services that raise them (no part holds them); after the other order tools' own copies.

namespace jalrero.SelveFenOrderPrint.IService
{
    public delegate void CheckProgressChanged(int curValue, string progressInfo);
    public delegate void UpdateFinished();
    public delegate void ProgressChanged(int curValue, string progressInfo);
    public delegate void DeleteFinished(int curValue, string progressInfo);
    public delegate void DownloadProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadEnded(int successCount, int failCount);
}

namespace jalrero.SelveFenOrderPrint.IService
{
    // The ship service's progress and finish events (BatchSendItemService, part 138).
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(System.Collections.Generic.List<jalrero.SelveFenOrderPrint.DbEntity.SendItemStateEntity> listSendState);
}
