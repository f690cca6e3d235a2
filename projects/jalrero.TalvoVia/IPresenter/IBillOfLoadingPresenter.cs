// IBillOfLoadingPresenter: the presenter interface that OrderListPresenter.BillOfLoading starts (打印提货单) and BillOfLoadingView calls, written from those calls (no part holds it).
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void PrintView(IList<Bill_orderProduct> productList, string PrintName);
        void Print(IList<Bill_orderProduct> productList, string PrintName);
    }
}
