// The progress and finish delegates of the tool's order download, written from the download service that raises them (no part holds them).
namespace jalrero.PELBETECOrderPrint.IService
{
    public delegate void DownloadDetailProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(int successCount, int failCount);
}
