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
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IBillOrderExpressCheckService
    {
        IList<int> UpdateLogisticsMessage(IList<Bill_order> orderList, ref string message);
        bool IsTurn { get; set; }
    }
}
