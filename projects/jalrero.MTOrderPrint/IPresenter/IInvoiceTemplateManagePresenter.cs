// IInvoiceTemplateManagePresenter: the delivery-note template manager of this tool's print windows (OrdersPrintPresenter's
// Start(shipTemplateName), InvoiceTemplateManageView); no part holds it. It is the order module DeliveryTmp's presenter interface,
// with the start on a chosen template that this tool's callers add (after the PDD tool's interface of the same name).
namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IInvoiceTemplateManagePresenter : Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter
    {
        void Start(string shipTemplateName);
    }
}
