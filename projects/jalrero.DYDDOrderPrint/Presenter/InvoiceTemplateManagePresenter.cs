/*
 * Runs the invoice-template management dialog and passes its requests on to the template and
 * user-config services. The view is created once and reused, so each Start call re-initialises and
 * shows the same form, with or without a ship template name. GetBaseTemplate narrows the full
 * template list down to system templates.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class InvoiceTemplateManagePresenter : IInvoiceTemplateManagePresenter
    {
        IInvoiceTemService _invoiceTemService;
        IUserConfigService _userConfigService;
        InvoiceTemplateManageView _view;
        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
        {
            _invoiceTemService = invoiceTemService;
            _userConfigService = userConfigService;

        }

        /// <summary>
        /// Builds the view on first access and links it back to this presenter, so every later call
        /// works on the same instance.
        /// </summary>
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
            this.View.InitalView();
            this.View.ShowDialog();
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

        /// <summary>
        /// Removes non-system entries in place from the list the service returns. For [system,
        /// user, user, system], the loop removes index 1 and steps i back, so the shifted user
        /// entry is checked again at index 1. Only the two system templates remain. A null list is
        /// returned as null.
        /// </summary>
        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            IList<Sys_invoiceTmp> outList = _invoiceTemService.GetAllInvoiceTem();
            if (outList != null)
            {
                for (int i = 0; i < outList.Count; i++)
                {
                    if (!outList[i].Issystemtmp)
                    {
                        outList.RemoveAt(i);
                        i--;
                    }
                }
            }
            return outList;
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Delete( invoiceTmp);
        }

        public InvoiceBillPrintSettingEntity OnGetSettings()
        {
            InvoiceBillPrintSettingEntity settingEntity = _userConfigService.ReadPrintCnt();
            return settingEntity;
        }

        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            _userConfigService.SaveSettings(printSettingEntity);
        }
    }
}
