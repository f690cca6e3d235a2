// IDownloadBaseService: written from its implementer (DownloadOfMTOrderDetailService.cs): its public members.
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity.Enum;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.DbEntity.XsdDataSet;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        int getTimeStamp(DateTime dt);
        void Stop();
        string ToolCode { get; set; }
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
        event InitProgressBar InitProgressBared;
    }
}
