// The progress and finish delegates of the tool's long-running services (send, order download, rating, express check, delete), written from the services that raise them
// (no part holds them).
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.IService
{
    public delegate void CheckProgressChanged(int curValue, string progressInfo);
    public delegate void UpdateFinished();
    public delegate void ProgressChanged(int curValue, string progressInfo);
    public delegate void DeleteFinished(int curValue, string progressInfo);
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(List<SendItemStateEntity> listSendState);
    public delegate void DownloadDetailProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(int successCount, int failCount);
    public delegate void TradeRateProgressChanged(int curValue, string progressInfo);
    public delegate void TradeRateFinished(List<TradeRateStateEntity> listState);
}
