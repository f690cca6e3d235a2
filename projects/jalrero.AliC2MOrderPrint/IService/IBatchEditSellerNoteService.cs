// IBatchEditSellerNoteService: no part of this tool holds it; written after the Taobao order tool's IBatchEditSellerNoteService (projects/jalrero.OrderPrint/IService/IBatchEditSellerNoteService.cs), in this tool's namespace.
// IBatchEditSellerNoteService: the service interface of BatchEditSellerNoteService, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBatchEditSellerNoteService
    {
        event CheckProgressChanged CheckProgressChanged;
        event UpdateFinished UpdateFinished;
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        void Update(IList<Bill_order> billOrdersList);
        void Stop();
        bool UploadRemark(Bill_order billOrder);
    }
}
