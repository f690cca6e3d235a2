// IBatchEditSellerNotePresenter: the batch seller-note presenter that the order list opens, written from its calls there (no part of this tool holds it or an implementation).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IBatchEditSellerNotePresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        bool UploadRemark(Bill_order billOrder);
        void Dispose();
    }
}
