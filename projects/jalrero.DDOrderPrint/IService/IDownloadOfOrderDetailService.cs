// IDownloadOfOrderDetailService: written from its implementer DownloadOfOrderDetailService (part 252), the members it holds.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IService;

namespace jalrero.DDOrderPrint.IService
{
    public interface IDownloadOfOrderDetailService
    {
        IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        IDownloadBaseService DownloadBaseService { get; }
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
    }
}

