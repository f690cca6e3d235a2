// IBillOfLoadingPresenter: the presenter interface that OrderListPresenter.BillOfLoading starts (打印提货单), written from that call (no part holds it).
using System.Collections.Generic;
using jalrero.SoldaFen.DbEntity;

namespace jalrero.SoldaFen.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        void Start(IList<Bill_order> selectedOrders);
    }
}
