// IDownloadOfOrderDetailService: written from its implementer DownloadOfOrderDetailService (its public members).
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService : ICommonServiceBase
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
