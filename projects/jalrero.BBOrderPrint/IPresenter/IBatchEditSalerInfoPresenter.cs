// IBatchEditSalerInfoPresenter: the batch seller-info presenter that the order list opens, written from its calls there (no part of this tool holds it or an implementation).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IBatchEditSalerInfoPresenter
    {
        DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders);
        void Dispose();
    }
}
