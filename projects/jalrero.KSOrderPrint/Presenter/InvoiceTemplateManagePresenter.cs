/*
 * Presenter for the waybill template management dialog. It builds the view on first access and
 * offers two Start overloads, one of which passes a ship template name into view initialisation.
 * Template reads, saves and deletes are delegated to IInvoiceTemService, and print settings are
 * read and saved through IUserConfigService. GetBaseTemplate is the one method that does work of
 * its own: it filters the full template list down to system templates.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.Presenter
{
    public class InvoiceTemplateManagePresenter : IInvoiceTemplateManagePresenter
    {
        private IInvoiceTemService _invoiceTemService;
        private IUserConfigService _userConfigService;

        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService,IUserConfigService userConfigService)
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
        public void Start(string shipTemplateName)
        {
            View.InitalView(shipTemplateName);
            View.ShowDialog();
        }
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _invoiceTemService.GetAllInvoiceTem();
        }
        /// <summary>
        /// 获取基础快递单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            // The list from the service is filtered in place, so the caller receives that same
            // list object with only the system templates left in it.
            IList<Sys_invoiceTmp> allInvoiceTem = _invoiceTemService.GetAllInvoiceTem();
            // A null list from the service is returned as null.
            if (allInvoiceTem!=null)
            {
                for (int i = 0; i < allInvoiceTem.Count; i++)
                {
                    if (!allInvoiceTem[i].Issystemtmp)
                    {
                        // After RemoveAt, the next item shifts into index i, so i is stepped back
                        // to test that item too. For example, [system, user, user, system] loses
                        // both user entries and returns [system, system].
                        allInvoiceTem.RemoveAt(i);
                        i--;
                    }
                }
            }
            return allInvoiceTem;
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Delete(invoiceTmp);
        }

        /// <summary>
        /// 获取保存的配置
        /// </summary>
        /// <returns></returns>
        public InvoiceBillPrintSettingEntity OnGetSettings()
        {
            return _userConfigService.ReadPrintCnt();
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="printSettingEntity"></param>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            _userConfigService.SaveSettings(printSettingEntity);
        }
    }
}
