// IDownloadBaseService and the download delegates: the interface of DownloadOfEVVELINOrderDetailService, written from it (no part of this tool holds them).
using jalrero.PelvoNo.DbEntity.ViewEntity;

namespace jalrero.PelvoNo.IService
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
