// The progress and finish delegates of the tool's long-running services (seller note, delete, send, trade rate, order download),
// after the Kuaishou tool's copy, written from the services that raise them and the presenters that handle them (no part holds them).
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;

namespace jalrero.CCJOrderPrint.IService
{
    public delegate void CheckProgressChanged(int curValue, string progressInfo);
    public delegate void UpdateFinished();
    public delegate void ProgressChanged(int curValue, string progressInfo);
    public delegate void DeleteFinished(int curValue, string progressInfo);
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(List<SendItemStateEntity> listSendState);
    public delegate void TradeRateProgressChanged(int curValue, string progressInfo);
    public delegate void TradeRateFinished(List<TradeRateStateEntity> listState);
    public delegate void InitProgressBar(int count);
}
