// IDownloadBaseService: the download interface of DownloadOfDYOrderDetailService, written from its callers (DownloadOfOrderDetailService) (no part holds it).
using KSSDK.Common;
using KSSDK.Request;
using KSSDK.Response;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity.Enum;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
        string ToolCode { get; set; }
    }
}
