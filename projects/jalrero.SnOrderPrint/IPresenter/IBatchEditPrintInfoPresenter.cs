// IBatchEditPrintInfoPresenter: the interface of BatchEditPrintInfoPresenter (批量修改 → 打印信息), written from it and its callers (the order
// list, BatchEditPrintInfoView; no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchEditPrintInfoPresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        string Check();
        string OnUpdateBill(IList<Bill_order> billOrders, bool isUnite);
        void Dispose();
    }
}
