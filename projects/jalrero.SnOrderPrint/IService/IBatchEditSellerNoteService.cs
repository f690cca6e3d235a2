// IBatchEditSellerNoteService: the interface of BatchEditSellerNoteService (projects/jalrero.SnOrderPrint/Service/BatchEditSellerNoteService.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Threading;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using suning_api_sdk.BizRequest.CustomTransactionRequest;

namespace jalrero.SnOrderPrint.IService
{
    public interface IBatchEditSellerNoteService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        void Update(IList<Bill_order> billOrdersList);
        void Stop();
        event CheckProgressChanged CheckProgressChanged;
        event UpdateFinished UpdateFinished;
        bool UploadRemark(Bill_order billOrder);
    }
}
