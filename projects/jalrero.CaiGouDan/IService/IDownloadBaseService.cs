// IDownloadBaseService: the service interface of DownloadOfTaobaoFenxiaoOrderDetailService, written from it and its caller DownloadOfOrderDetailService (no part holds it).
using jalrero.CaiGouDan.DbEntity.ViewEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IDownloadBaseService
    {
        string ToolCode { get; set; }
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
    }
}
