// IDownloadBaseService: the order download service (DownloadOfYZOrderDetailService, part 189) as the download presenter calls it; written from it (no part holds it).
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.YZOrderPrint.Common;
using jalrero.YZOrderPrint.DbEntity.Enum;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        string ToolCode { get; set; }
    }
}
