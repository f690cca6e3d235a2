// The progress and finish delegates of the tool's order download, written from DownloadOfOrderDetailService and DownloadOfTaobaoFenxiaoOrderDetailService (no part holds them).
namespace jalrero.CaiGouDan.IService
{
    public delegate void DownloadDetailProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(int successCount, int failCount);
}
