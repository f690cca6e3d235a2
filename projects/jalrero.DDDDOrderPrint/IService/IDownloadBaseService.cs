// IDownloadBaseService: the interface of DownloadOfPDDOrderDetailService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Text;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using System.Threading;
using System.Collections;
using Jalrero.OrderCommon.SmsTmp.IService;
using System.Data;

namespace jalrero.DDDDOrderPrint.IService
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
