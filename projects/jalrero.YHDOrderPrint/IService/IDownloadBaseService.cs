// IDownloadBaseService: the interface of DownloadOfYhdOrderDetailService (093), written from it as the other order tools have it
// (no part of this tool holds it); its delegates are in Delegates.cs.
using jalrero.YHDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.YHDOrderPrint.IService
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
