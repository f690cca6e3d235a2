// IBatchEditSellerNoteService: the service interface of BatchEditSellerNoteService, written from it and BatchEditSellerNotePresenter's calls (no part holds it).
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IService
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
