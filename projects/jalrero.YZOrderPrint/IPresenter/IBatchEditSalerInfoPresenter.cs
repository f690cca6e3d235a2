// IBatchEditSalerInfoPresenter: the batch seller-info presenter that the order list opens (批量修改 → 发货人信息), written from its calls there and in BatchEditSalerInfoView
// (no part of this tool holds it or an implementation).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IBatchEditSalerInfoPresenter
    {
        IChooseSalerPresenter Presenter { get; }
        DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders);
        void OnUpdateAddredd(IList<Bill_order> orderList);
        string Check();
        void Dispose();
    }
}
