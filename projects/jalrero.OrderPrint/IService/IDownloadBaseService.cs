// IDownloadBaseService: the service interface of DownloadOfTaobaoOrderDetailService and DownloadOfPaipaiOrderDetailService, written from its two implementers (the Taobao and Paipai downloads) and its caller DownloadOfOrderDetailService (no part holds it).
using Newtonsoft.Json;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Open.Paipai;
using Open.Taobao.Request;
using Open.Taobao.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System;
using TmallToolV3.Service;
using TmallToolV3;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity.Enum;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.IService
{
    public interface IDownloadBaseService
    {
        string ToolCode { get; set; }
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity, ref int totalPage);
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadDetailProgressChanged1 ProgressChanged1;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
    }
}
