// IDownloadOfOrderDetailService: the service interface of DownloadOfOrderDetailService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity.Enum;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.IService
{
    public interface IDownloadOfOrderDetailService : ICommonServiceBase
    {
        System.Collections.Generic.IList<BeanWithImg> GetShop();
        Sys_shop GetShop(int shopId);
        DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity, ref int totalPage);
        event IService.DownloadDetailProgressChanged ProgressChanged;
        event IService.DownloadDetailProgressChanged1 ProgressChanged1;
        event IService.DownloadOrderEnded DownloadEnded;
        event IService.InitProgressBar InitProgressBared;
        void Stop();
        IDownloadBaseService DownloadBaseService { get; }
        void FirtInitProgressBared(int count);
        string ToolCode { get; set; }
    }
}
