// IDownloadBaseService: the download interface of DownloadOfGALLATOROrderDetailService, written from it and its caller (DownloadOfOrderDetailService) (no part holds it).
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.PelvaRix.Common;
using jalrero.PelvaRix.DbEntity.Enum;
using jalrero.PelvaRix.DbEntity.ViewEntity;
using jalrero.PelvaRix.IDao;

namespace jalrero.PelvaRix.IService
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
