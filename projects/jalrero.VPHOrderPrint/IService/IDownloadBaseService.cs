// IDownloadBaseService: written from its implementer (DownloadOfVPHOrderDetailService.cs): its public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;
using jalrero.VPHOrderPrint.DbEntity.Enum;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using vipapis.common;
using vipapis.delivery;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        string ToolCode { get; set; }
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
    }
}
