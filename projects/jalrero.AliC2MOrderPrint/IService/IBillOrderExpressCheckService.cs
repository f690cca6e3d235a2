// IBillOrderExpressCheckService: no part of this tool holds it; written after the Kuaishou order tool's IBillOrderExpressCheckService (projects/jalrero.KSOrderPrint/IService/IBillOrderExpressCheckService.cs), in this tool's namespace.
// IBillOrderExpressCheckService: the service interface of BillOrderExpressCheckService, written from it and its callers (no part holds it).
using DataConvert = Renrafen.CommonUtil.DataConvert;
using KD.Api.Response;
using Log = Renrafen.CommonUtil.Log;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Threading;
using System;
using jalrero.Common;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBillOrderExpressCheckService
    {
        IList<int> UpdateLogisticsMessage(IList<Bill_order> orderList, ref string message);
        bool IsTurn { get; set; }
    }
}
