// IDownloadBaseService: the download interface of DownloadOfBBOrderDetailService, written from that implementer (no part holds it).
using jalrero.BBOrderPrint.DbEntity.ViewEntity;

namespace jalrero.BBOrderPrint.IService
{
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
