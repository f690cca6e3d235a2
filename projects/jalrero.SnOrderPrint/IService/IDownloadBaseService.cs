// IDownloadBaseService: the interface of DownloadOfSnOrderDetailService (projects/jalrero.SnOrderPrint/Service/DownloadOfSnOrderDetailService.cs), written from that implementer; no part holds it.
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System;
using jalrero.Common.DbEntity;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.Service.Common;
using suning_api_sdk.Models.CustomCommonModel;
using suning_api_sdk.Models.CustomCustomModel;

namespace jalrero.SnOrderPrint.IService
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
