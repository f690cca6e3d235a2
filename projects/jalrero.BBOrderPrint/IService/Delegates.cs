// The progress and finish delegates of the order download, written from DownloadOfBBOrderDetailService that raises them (no part holds them).

namespace jalrero.BBOrderPrint.IService
{
    public delegate void DownloadDetailProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(int successCount, int failCount);
}
