// IDownloadBaseService: the download interface of DownloadOfAmazonOrderDetailService and DownloadOfPaipaiOrderDetailService, written from them and
// their caller DownloadOfOrderDetailService (no part holds it).
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;

namespace jalrero.AmazonOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        string ToolCode { get; set; }
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
    }
}
