// IBatchUpdateLogisticsInfoService: the service interface of BatchUpdateLogisticsInfoService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.IService
{
    public interface IBatchUpdateLogisticsInfoService
    {
        event UpdateItemProgressChanged UpdateItemProgressChanged;
        event UpdateItemFinished UpdateItemFinished;
        void UpdateLogisticsInfo(IList<Bill_order> orderlist);
        void Stop();
    }
}
