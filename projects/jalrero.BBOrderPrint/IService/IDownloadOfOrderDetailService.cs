// IDownloadOfOrderDetailService: the download service that the download dialog's presenter asks (the shops to choose, the download and its
// events), after the Kuaishou tool's interface of this name; no part of this tool holds it.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;

namespace jalrero.BBOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
    }
}
