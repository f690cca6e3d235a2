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
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IBillOrderExpressSearchService
    {
        IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList,int noExpressTime,int noReceiveTime,int noChangeTime,ref string message);
        void Stop();
        bool IsTurn { get; set; }
    }
}
