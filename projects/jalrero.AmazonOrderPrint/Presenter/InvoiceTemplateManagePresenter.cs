/*
 * Backs the invoice template manager and its print settings. The view is created once with a back
 * reference to this presenter. Start shows the view either plainly or with a named template
 * preselected. Template reads, saves and deletes go straight to the template service, while print
 * settings are read and saved through the user-config service.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class InvoiceTemplateManagePresenter : IInvoiceTemplateManagePresenter
    {
       
        #region 构造函数

        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService,IUserConfigService userConfigService)
        {
            _invoiceTemService = invoiceTemService;
            _userConfigService = userConfigService;
        }

        #endregion 

        #region 字段
        private IInvoiceTemService _invoiceTemService;
        private IUserConfigService _userConfigService;
        #endregion 

        #region 属性

        private InvoiceTemplateManageView _view;
        /// <summary>
        /// The view is built on first access with Presenter set to this, so both Start overloads
        /// and all callbacks share one dialog instance.
        /// </summary>
        public InvoiceTemplateManageView View
        {
            get {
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
        //打印小票传入模板名称，自动选中该模板
        public void Start(string shipTemplateName ) 
        {
            View.InitalView(shipTemplateName);
            View.ShowDialog();
        }

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _invoiceTemService.GetAllInvoiceTem();
        }

        /// <summary>
        /// Returns only system templates. It does this by removing the non-system entries from the
        /// list the service returned, editing that same list in place.
        /// </summary>
        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            IList<Sys_invoiceTmp> temps= _invoiceTemService.GetAllInvoiceTem();
            // A null result from the service is returned as null.
            if (temps != null)
            {
                for (int i = 0; i < temps.Count;i++ )
                {
                    if (!temps[i].Issystemtmp)
                    {
                        // After RemoveAt the next item slides into index i, so i is stepped back
                        // to check it too. Example: with [user, user, sys], i=0 removes the first
                        // user entry and drops to -1, the loop comes back to 0 and removes the
                        // second, and [sys] remains.
                        temps.RemoveAt(i);
                        i--;
                    }
                }
            }
            return temps;
        }
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
           _invoiceTemService.Save(invoiceTmp);
        }

        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
           _invoiceTemService.Delete(invoiceTmp);
        }
        #region 发票打印设置

        public InvoiceBillPrintSettingEntity OnGetSettings()
        {
            return _userConfigService.ReadPrintCnt();
        }

        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            _userConfigService.SaveSettings(printSettingEntity);
        
        }
        #endregion
        #endregion
    }
}
