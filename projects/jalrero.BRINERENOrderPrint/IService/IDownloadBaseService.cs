// IDownloadBaseService: the interface of DownloadOfBRINERENOrderDetailService, written from that implementer (no part of this tool holds it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BrinerenSdk.Interface.ClassModel;
using jalrero.BRINERENOrderPrint.DbEntity.ViewEntity;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using jalrero.BRINERENOrderPrint.Common;
using jalrero.BRINERENOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.DbEntity;
using jalrero.Tool;
using System.Threading;
using BRINEREN.Api.Response;
using BRINEREN.Api.Request;
using Renrafen.CommonUtil;
using jalrero.Common;
using jalrero.BRINERENOrderPrint.DbEntity.Enum;
using Renrafen.ApiClient;
using Jalrero.OrderCommon.Common;
using Newtonsoft.Json;
using Jalrero.OrderCommon.DzmdInfo;

namespace jalrero.BRINERENOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        string ToolCode { get; set; }
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
    }
}
