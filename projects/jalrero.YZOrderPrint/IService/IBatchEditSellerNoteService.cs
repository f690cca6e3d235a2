// IBatchEditSellerNoteService: written from its implementer BatchEditSellerNoteService (part 189), the members it holds.
using ObdeBex.Request.Order;
using ObdeBex.Response.Order;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Threading;
using System;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;

namespace jalrero.YZOrderPrint.IService
{
    public interface IBatchEditSellerNoteService
    {
        IList<DbEntity.Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<DbEntity.Bill_order> GetBillOrders(IList<int> orderCode);
        void Update(IList<DbEntity.Bill_order> billOrdersList);
        bool UploadRemark(DbEntity.Bill_order billOrder);
        void Stop();
        event CheckProgressChanged CheckProgressChanged;
        event UpdateFinished UpdateFinished;
    }
}

