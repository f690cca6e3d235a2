/*
 * Backs the invoice template management dialog. The view is created on first use with this
 * presenter attached, initialised (with or without a template name) and shown modally. It then
 * calls back here to list, save and delete templates through the template service and to read or
 * save print settings through the user config service. Apart from these pass-through calls, it
 * filters the template list down to system templates.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.SoldaFen.View;
using jalrero.SoldaFen.IPresenter;
using jalrero.SoldaFen.IService;
using System.Collections.Generic;
using jalrero.SoldaFen.DbEntity;

namespace jalrero.SoldaFen.Presenter
{
    public class InvoiceTemplateManagePresenter : IInvoiceTemplateManagePresenter
    {
        private IInvoiceTemService _invoiceTemService;
        private IUserConfigService _userConfigService;
        private InvoiceTemplateManageView _view;

        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
        {
            _invoiceTemService = invoiceTemService;
            _userConfigService = userConfigService;
        }

        public InvoiceTemplateManageView View
        {
            get
            {
                if (_view == null)
                {
                    // There is no setter, so each presenter keeps the one view it creates here.
                    _view = new InvoiceTemplateManageView { Presenter = this };
                }
                return _view;
            }
        }

        public void Start()
        {
            this.View.InitalView();
            View.ShowDialog();
        }

        public void Start(string shipTemplateName)
        {
            this.View.InitalView(shipTemplateName);
            this.View.ShowDialog();
        }

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _invoiceTemService.GetAllInvoiceTem();
        }


        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            IList<Sys_invoiceTmp> list = _invoiceTemService.GetAllInvoiceTem();
            // A null list from the service is returned as null. Otherwise the list the service
            // returned is edited in place.
            if (list != null)
            {
                // Removals are counted back with i-- so the item that shifts into slot i is still
                // checked. With flags [false, false, true], removing index 0 moves the second item
                // to 0, and i-- then i++ rechecks 0 and removes it too, leaving only the third.
                for (int i = 0; i < list.Count; i++)
                {
                    if (!list[i].Issystemtmp)                   
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                }
            }
            return list;
        }
 
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Delete(invoiceTmp);
        }

        public InvoiceBillPrintSettingEntity OnGetSettings()
        {
            return _userConfigService.ReadPrintCnt();
        }

        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            _userConfigService.SaveSettings(printSettingEntity);
        }
    }
}
