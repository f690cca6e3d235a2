// IBillOrderExpressSearchService: no part of this tool holds it; written after the Kuaishou order tool's IBillOrderExpressSearchService (projects/jalrero.KSOrderPrint/IService/IBillOrderExpressSearchService.cs), in this tool's namespace.
// IBillOrderExpressSearchService: the service interface of BillOrderExpressSearchService, written from it and its callers (no part holds it).
using KD.Api.Response;
using KdSDK;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Resources;
using System.Threading;
using System;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBillOrderExpressSearchService
    {
        IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList,int noExpressTime,int noReceiveTime,int noChangeTime,ref string message);
        void Stop();
        bool IsTurn { get; set; }
    }
}
