// IBatchEditPrintInfoPresenter: the batch print-info presenter that the order list opens, written from its calls there (no part of this tool holds it or an implementation).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.KSOrderPrint.DbEntity;

namespace jalrero.KSOrderPrint.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void Dispose();
    }
}
