// IBatchEditSellerNoteService: the interface that BatchEditSellerNoteService implements and its callers use (no part holds it); written from BatchEditSellerNoteService's public members.
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.SelveFenOrderPrint.IService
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
