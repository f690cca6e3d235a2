// IDownloadOfOrderDetailService: written from its implementer DownloadOfOrderDetailService (its public members).
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.DbEntity.Enum;
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService
    {
        IList<Renrafen.CommonUtil.BeanWithImg> GetShop();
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
