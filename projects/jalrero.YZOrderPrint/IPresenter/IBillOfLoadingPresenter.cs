// IBillOfLoadingPresenter: the presenter interface of BillOfLoadingPresenter (打印发货单 → 打印提货单), written from it and its callers, the order list and BillOfLoadingView (no part holds it).
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void GetBillProdect(IList<Bill_order> selectedOrders);
        void PrintView(IList<Bill_orderProduct> productList, string printName);
        void Print(IList<Bill_orderProduct> productList, string printName);
    }
}
