// The progress and finish delegates of the tool's long-running services (seller note, delete, send, trade rate, order download),
// written from the services that raise them and the presenters that handle them (no part holds them).
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.IService
{
    public delegate void CheckProgressChanged(int curValue, string progressInfo);
    public delegate void UpdateFinished();
    public delegate void ProgressChanged(int curValue, string progressInfo);
    public delegate void DeleteFinished(int curValue, string progressInfo);
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(List<SendItemStateEntity> listSendState);
    public delegate void TradeRateProgressChanged(int curValue, string progressInfo);
    public delegate void TradeRateFinished(List<TradeRateStateEntity> listState);
    public delegate void DownloadProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadEnded(int successCount, int failCount);
    public delegate void InitProgressBar(int count);
}
