// IDownloadOfOrderDetailService: the service that the order download dialog's presenter (DownloadOfOrderDetailPrensenter) calls, written from
// those calls after the Amazon tool's (projects/jalrero.AmazonOrderPrint); no part of this tool holds it.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.TalvoVia.DbEntity.ViewEntity;

namespace jalrero.TalvoVia.IService
{
    public interface IDownloadOfOrderDetailService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
    }
}
