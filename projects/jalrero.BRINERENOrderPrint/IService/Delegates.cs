// The progress and finish delegates of the order download, the ship and the rating, written from the services that raise them
// (DownloadOfBRINERENOrderDetailService, BatchSendItemService, BatchProductSendItemService, BatchTradeRateService) and the presenters that
// handle them (no part holds them).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;

namespace jalrero.BRINERENOrderPrint.IService
{
    public delegate void DownloadDetailProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(int successCount, int failCount);
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(List<SendItemStateEntity> listSendState);
    public delegate void TradeRateProgressChanged(int curValue, string progressInfo);
    public delegate void TradeRateFinished(List<TradeRateStateEntity> listState);
}
