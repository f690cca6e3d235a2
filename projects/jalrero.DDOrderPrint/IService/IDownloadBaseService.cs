// IDownloadBaseService: the order download service (DownloadOfDDOrderDetailService, part 252) as the download wrapper (DownloadOfOrderDetailService) calls it; written from it (no part holds it).
using DangDangSDK.Domain.Order;
using DangDangSDK.Request.Order;
using DangDangSDK.Response.Order;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Threading;
using System;
using jalrero.DDOrderPrint.DbEntity.Enum;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.Service.Business;
using jalrero.DDOrderPrint;

namespace jalrero.DDOrderPrint.IService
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

