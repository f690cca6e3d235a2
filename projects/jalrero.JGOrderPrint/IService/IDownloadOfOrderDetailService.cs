// IDownloadOfOrderDetailService: the interface of DownloadOfOrderDetailService (part 134), written from that implementer; no part of this tool holds it.
using System.Collections.Generic;
using jalrero.JGOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JGOrderPrint.IService
{
    public delegate void DownloadProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo);

    public delegate void DownloadEnded(int successCount, int failCount);

    public interface IDownloadOfOrderDetailService
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        event DownloadProgressChanged ProgressChanged;
        event DownloadEnded DownloadEnded;
        string ToolCode { get; set; }
    }
}
