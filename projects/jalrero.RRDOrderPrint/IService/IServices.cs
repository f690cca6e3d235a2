// The service interface and delegates of this tool, written from their implementer in part 183 (no part of this tool holds them).
using jalrero.RRDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.RRDOrderPrint.IService
{
    public delegate void DownloadDetailProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(int successCount, int failCount);

    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        string ToolCode { get; set; }
    }
}
