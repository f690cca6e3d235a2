// IDownloadOfOrderDetailService: written from its implementer (DownloadOfOrderDetailService.cs), the members it offers publicly.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.SoldaFen.DbEntity.ViewEntity;

namespace jalrero.SoldaFen.IService
{
    public interface IDownloadOfOrderDetailService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        event DownloadProgressChanged ProgressChanged;
        event DownloadEnded DownloadEnded;
    }
}
