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
using jalrero.PELBETECOrderPrint.Common;
using jalrero.PELBETECOrderPrint.DbEntity.Enum;
using jalrero.PELBETECOrderPrint.DbEntity.ViewEntity;
using jalrero.PELBETECOrderPrint.IDao;
using jalrero.PELBETECOrderPrint.IService;

namespace jalrero.PELBETECOrderPrint.IService
{
    public interface IDownloadBaseService
    {
        DownloadMessage Download(OrderConditionEntity orderConditionEntity);
        DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity);
        void Stop();
        string ToolCode { get; set; }
        event DownloadDetailProgressChanged ProgressChanged;
        event DownloadOrderEnded DownloadEnded;
    }
}
