// IDownloadBaseService: the download interface of DownloadOfJPOrderDetailService, written from that implementer (no part holds it).
using jalrero.JPOrderPrint.DbEntity.ViewEntity;

namespace jalrero.JPOrderPrint.IService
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
