// The service interface and delegates of this tool, written from their implementer and callers in part 072 (no part of this tool holds them).
using jalrero.PQDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.PQDOrderPrint.IService
{
    public delegate void DownloadDetailProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo);
    public delegate void DownloadOrderEnded(DownloadMessage message, int failCount);
    public delegate void InitProgressBar(int count);

    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
        string ToolCode { get; set; }
    }
}
