// The progress and finish delegates of the order download and the ship service, written from DownloadOfOrderDetailService and
// BatchSendItemService that raise them (no part of this tool holds them).
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.IService
{
    public delegate void DownloadProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadEnded(int successCount, int failCount);
    public delegate void SendItemProgressChanged(int curValue, string progressInfo);
    public delegate void SendItemFinished(List<SendItemStateEntity> listSendState);
    public delegate void ProgressChanged(int curValue, string progressInfo); // BatchDeleteOrderListPresenter's handlers
    public delegate void DeleteFinished(int curValue, string progressInfo);
}
