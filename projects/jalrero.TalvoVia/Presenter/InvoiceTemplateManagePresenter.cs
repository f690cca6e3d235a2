/*
 * Backs the invoice template management dialog. The view is initialised either plainly or with a
 * given template name, and then shown modally. The view reaches the template service through this
 * presenter to list, save and delete templates. It also reads and saves the print settings through
 * the user config service.
 */
using System.Collections.Generic;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.TalvoVia.Common;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.Presenter
{
    public class InvoiceTemplateManagePresenter : IInvoiceTemplateManagePresenter
    {
        #region  变量

        private IInvoiceTemService _invoiceTemService;
        private IUserConfigService _userConfigService;
        private InvoiceTemplateManageView _view;

        #endregion

        #region 构造

        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
        {
            _invoiceTemService = invoiceTemService;
            _userConfigService = userConfigService;
        }

        #endregion

        #region 属性
        /// <summary>
        /// The view is created on first access with its Presenter set, and it is kept for later
        /// Start calls.
        /// </summary>
        public InvoiceTemplateManageView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new InvoiceTemplateManageView
                                {
                                    Presenter = this
                                };
                }
                return _view;
            }
        }
        #endregion

        #region IInvoiceTemplateManagePresenter 成员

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
        /// Removes every non-system template from the list that GetAllInvoiceTem returns, and a
        /// null list is returned as null. After a RemoveAt, i is decremented so the item shifted
        /// into that slot is checked too. For example, [sys, user, user, sys] becomes [sys, sys].
        /// </summary>
        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            var templateList = _invoiceTemService.GetAllInvoiceTem();
            if (templateList != null)
            {
                for (int i = 0; i < templateList.Count; i++)
                {
                    if (! templateList[i].Issystemtmp)
                    {
                        templateList.RemoveAt(i);
                        i--;
                    }
                }
            }
            return templateList;
        }

        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Delete(invoiceTmp);
        }

        #endregion

        #region IInvoiceTemplateManagePresenter 成员


        /// <summary>
        /// Returns the saved print settings that the view shows, and SaveSettings writes them back.
        /// </summary>
        public InvoiceBillPrintSettingEntity OnGetSettings()
        {
           return _userConfigService.ReadPrintCnt();
        }

        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            _userConfigService.SaveSettings(printSettingEntity);
        }

        #endregion
    }
}
