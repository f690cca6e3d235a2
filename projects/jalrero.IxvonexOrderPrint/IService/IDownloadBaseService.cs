// IDownloadBaseService: written from its implementer DownloadOfIxvonexOrderDetailService (its public members).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Jalrero.OrderCommon.DzmdInfo;
using DalreTro;
using DalreTro.Request;
using DalreTro.Response;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity.Enum;
using jalrero.IxvonexOrderPrint.DbEntity.ViewEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Ixvonex.Api.Request;
using Ixvonex.Api.Domain;
using Ixvonex.Api;
using Newtonsoft.Json;
using Renrafen.ApiClient;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        string ToolCode { get; set; }
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
    }
}
