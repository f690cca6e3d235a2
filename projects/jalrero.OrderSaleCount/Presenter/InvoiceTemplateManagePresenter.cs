/*
 * Backs the invoice template management dialog. Template reads, saves and deletes go to the
 * template service, and print settings go to the user configuration service. The view is built on
 * first access, and both Start overloads initialise it, the second with a template name, before
 * showing it modally. GetBaseTemplate narrows the full template list down to system templates.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Presenter
{
    public class InvoiceTemplateManagePresenter : IInvoiceTemplateManagePresenter
    {
        private IInvoiceTemService _invoiceTemService;
        private IUserConfigService _userConfigService;
        private InvoiceTemplateManageView _view;
        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
        {
            this._invoiceTemService = invoiceTemService;
            this._userConfigService = userConfigService;
        }

        #region IInvoiceTemplateManagePresenter成员
        public InvoiceTemplateManageView View
        {
            get
            {
                if (this._view == null)
                {
                    this._view = new InvoiceTemplateManageView();
                    this._view.Presenter = this;
                }
                return this._view;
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
            return this._invoiceTemService.GetAllInvoiceTem();
        }
        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            var list = this._invoiceTemService.GetAllInvoiceTem();
            // A null list is returned as is. Non-system entries are removed in place, and i steps
            // back after each removal so the item that slid into slot i is checked next. For
            // example, [system, custom, system] removes index 1, and index 1 then holds the second
            // system entry.
            if (list != null)
            {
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
            this._invoiceTemService.Save(invoiceTmp);
        }
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            this._invoiceTemService.Delete(invoiceTmp);
        }
        /// <summary>
        /// Settings are read through ReadPrintCnt and written back through SaveSettings on the same
        /// service.
        /// </summary>
        public InvoiceBillPrintSettingEntity OnGetSettings()
        {
            return this._userConfigService.ReadPrintCnt();
        }
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            this._userConfigService.SaveSettings(printSettingEntity);
        }
        #endregion
    }
}
