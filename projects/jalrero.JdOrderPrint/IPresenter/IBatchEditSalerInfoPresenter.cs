// IBatchEditSalerInfoPresenter: the presenter interface that OrderListPresenter opens its dialog through, written from its calls and those of
// its dialog BatchEditSalerInfoView (no part of this tool holds it or its presenter).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IBatchEditSalerInfoPresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void OnUpdateAddredd(IList<Bill_order> orderList);
        string Check();
        void Dispose();
    }
}
