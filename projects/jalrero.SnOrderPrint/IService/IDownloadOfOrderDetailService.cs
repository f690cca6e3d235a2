// IDownloadOfOrderDetailService: the interface of DownloadOfOrderDetailService (projects/jalrero.SnOrderPrint/Service/DownloadOfOrderDetailService.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        IDownloadBaseService DownloadBaseService { get; set; }
        event DownloadOrderEnded DownloadEnded;
        event DownloadDetailProgressChanged ProgressChanged;
        string ToolCode { get; set; }
    }
}
