// IBillOfLoadingPresenter: the presenter interface of BillOfLoadingPresenter, written from OrderListPresenter's and BillOfLoadingView's calls, as the Taobao tool's (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IBillOfLoadingPresenter
    {
        void Start(IList<Bill_order> selectedOrders);
        IList<string> GetPrinters();
        void StartInvoiceTemplateManageView(string shipTemplateName);
        void PrintView(IList<Bill_orderProduct> productList, string printName);
        void Print(IList<Bill_orderProduct> productList, string printName);
    }
}
