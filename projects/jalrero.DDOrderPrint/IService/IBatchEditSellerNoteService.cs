// IBatchEditSellerNoteService: written from its implementer BatchEditSellerNoteService (part 252), the members it holds.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;

namespace jalrero.DDOrderPrint.IService
{
    public interface IBatchEditSellerNoteService
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo);
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        void Update(IList<Bill_order> billOrdersList);
        bool UploadRemark(Bill_order billOrder);
        void Stop();
        event CheckProgressChanged CheckProgressChanged;
        event UpdateFinished UpdateFinished;
    }
}

