// IBatchEditPrintInfoPresenter: the batch print-info presenter that the order list opens (批量修改 → 打印信息), written from its calls there and in BatchEditPrintInfoView
// (no part of this tool holds it or an implementation).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void Dispose();
        string Check();
        string OnUpdateBill(IList<Bill_order> billOrders, bool isUnite);
    }
}
