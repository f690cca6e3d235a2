// IDownloadOfOrderDetailService: the service interface of DownloadOfOrderDetailService, written from it (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity.ViewEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IDownloadOfOrderDetailService
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        void Stop();
        string ToolCode { get; set; }
    }
}
