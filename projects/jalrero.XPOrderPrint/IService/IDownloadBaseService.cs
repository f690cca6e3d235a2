// IDownloadBaseService: the interface of DownloadOfPDDOrderDetailService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.DbEntity.ViewEntity;
using jalrero.XPOrderPrint.DbEntity.Enum;
using System.Threading;
using System.Collections;
using Jalrero.OrderCommon.SmsTmp.IService;
using System.Data;

namespace jalrero.XPOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
        string ToolCode { get; set; }
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
    }
}
