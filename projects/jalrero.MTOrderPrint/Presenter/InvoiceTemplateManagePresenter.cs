// InvoiceTemplateManagePresenter: no part of this tool holds it; written after the Kuaishou tool's (part 222): the order module
// DeliveryTmp's presenter (its templates and settings through the module's services), opening this tool's InvoiceTemplateManageView.
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.View;
using Jalrero.OrderCommon.DeliveryTmp.IService;

namespace jalrero.MTOrderPrint.Presenter
{
    public class InvoiceTemplateManagePresenter : Jalrero.OrderCommon.DeliveryTmp.Presenter.InvoiceTemplateManagePresenter, IInvoiceTemplateManagePresenter
    {
        private InvoiceTemplateManageView _view;

        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
            : base(invoiceTemService, userConfigService)
        {
        }

        public InvoiceTemplateManageView View
        {
            get
            {
                if (_view == null || _view.IsDisposed)
                {
                    _view = new InvoiceTemplateManageView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        public new void Start()
        {
            View.InitalView();
            View.ShowDialog();
        }

        /// <summary>
        /// Opens the dialog on the named template.
        /// </summary>
        public void Start(string shipTemplateName)
        {
            View.InitalView(shipTemplateName);
            View.ShowDialog();
        }
    }
}
