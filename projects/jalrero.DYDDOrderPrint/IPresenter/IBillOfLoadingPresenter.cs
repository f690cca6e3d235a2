// IBillOfLoadingPresenter: the presenter interface of BillOfLoadingPresenter, written from it and its callers (OrderListPresenter, BillOfLoadingView) (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void GetBillProdect(IList<Bill_order> selectedOrders);
        void PrintView(IList<Bill_orderProduct> productList, string printName);
        void Print(IList<Bill_orderProduct> productList, string printName);
        IOrdersPrintPresenter OrdersPrintPresenter { get; }
    }
}
