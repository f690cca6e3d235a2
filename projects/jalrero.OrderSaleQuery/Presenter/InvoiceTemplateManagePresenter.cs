/*
 * Manages invoice templates. Start, with or without a ship template name, initialises a lazily
 * created view and shows it modally. The view then reads, saves and deletes templates and print
 * count settings through this presenter. Template data comes from the invoice template service,
 * and print settings come from the user config service.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.View;
using jalrero.OrderSaleQuery.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class InvoiceTemplateManagePresenter : IInvoiceTemplateManagePresenter
    {
        IInvoiceTemService _invoiceTemService;
        IUserConfigService _userConfigService;

        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
        {
            _invoiceTemService = invoiceTemService;
            _userConfigService = userConfigService;
        }

        private InvoiceTemplateManageView _view;

        public InvoiceTemplateManageView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new InvoiceTemplateManageView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        public void Start()
        {
            View.InitalView();
            View.ShowDialog();
        }

        public void Start( string shipTemplateName)
        {
            View.InitalView(shipTemplateName);
            View.ShowDialog();
        }

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _invoiceTemService.GetAllInvoiceTem();
        }

        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            // Filters the list that the service returns, removing entries in place.
            IList<Sys_invoiceTmp> invoiceTempList = _invoiceTemService.GetAllInvoiceTem();

            if (invoiceTempList != null)
            {
                for (int i = 0; i < invoiceTempList.Count; i++)
                {
                    if (!invoiceTempList[i].Issystemtmp)
                    {
                        // After RemoveAt the next item shifts into index i, so i steps back to
                        // recheck that slot; [sys, user, user, sys] ends as [sys, sys].
                        invoiceTempList.RemoveAt(i);
                        i--;
                    }
                }
            }
            // A null list from the service is returned as null.
            return invoiceTempList;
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
            // Reads the print count settings from user configuration.
            return _userConfigService.ReadPrintCnt();
        }

        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            _userConfigService.SaveSettings(printSettingEntity);
        }
    }
}
