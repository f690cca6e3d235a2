// IDownloadOfOrderDetailService: written from its implementer (DownloadOfOrderDetailService.cs): its public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity.Enum;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        System.Collections.Generic.IList<Renrafen.CommonUtil.BeanWithImg> GetShop();
        Renrafen.ToolBox.DbEntity.Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        IDownloadBaseService DownloadBaseService { get; set; }
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        string ToolCode { get; set; }
    }
}
