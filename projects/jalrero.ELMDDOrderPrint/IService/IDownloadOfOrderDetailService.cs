// IDownloadOfOrderDetailService: the service interface of DownloadOfOrderDetailService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.DbEntity.Enum;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;

namespace jalrero.ELMDDOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        void FirtInitProgressBared(int count);
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
        IDownloadBaseService DownloadBaseService { get; }
        string ToolCode { get; set; }
    }
}
