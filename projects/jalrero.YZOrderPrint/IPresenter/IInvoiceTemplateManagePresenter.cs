// IInvoiceTemplateManagePresenter: this tool's own delivery-note template dialog presenter that the order list opens (OrderListPresenter: InvoiceTemplateManagePresenter.Start());
// no part holds it or an implementation, written from that call.
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IInvoiceTemplateManagePresenter : IPresenterBase
    {
        void Start();
    }
}
