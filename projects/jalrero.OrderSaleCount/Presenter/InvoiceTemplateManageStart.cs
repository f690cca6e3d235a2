// OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName) calls Start(shipTemplateName) on the DeliveryTmp module's
// template manager (the tool's own copy, part 065, is the (a) second copy left out), whose window takes no template name: it opens as Start().
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;

namespace jalrero.OrderSaleCount.Presenter
{
    internal static class InvoiceTemplateManageStart
    {
        public static void Start(this IInvoiceTemplateManagePresenter presenter, string shipTemplateName)
        {
            presenter.Start();
        }
    }
}
