// IDownloadOfOrderDetailService: the interface of DownloadOfOrderDetailService, written from that implementer (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.ToolBox.DbEntity;
using jalrero.BRINERENOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;

namespace jalrero.BRINERENOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        IDownloadBaseService DownloadBaseService { get; set; }
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        string ToolCode { get; set; }
    }
}
