// IBatchUpdateLogisticsInfoService: the interface of BatchUpdateLogisticsInfoService (projects/jalrero.SnOrderPrint/Service/BatchUpdateLogisticsInfoService.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Threading;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IBatchUpdateLogisticsInfoService
    {
        void UpdateLogisticsInfo(IList<Bill_order> orderlist);
        event UpdateItemProgressChanged UpdateItemProgressChanged;
        event UpdateItemFinished UpdateItemFinished;
        void Stop();
    }
}
