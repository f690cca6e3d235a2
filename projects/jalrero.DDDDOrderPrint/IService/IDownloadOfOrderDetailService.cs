// IDownloadOfOrderDetailService: the service interface of DownloadOfOrderDetailService, written from it and DownloadOfOrderDetailPrensenter's calls (no part holds it).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService : ICommonServiceBase
    {
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
    }
}
