/*
 * Manages shipping-invoice templates and their print settings. The lazily created view has this
 * presenter as its back-reference. Either Start overload prepares it, optionally with a template
 * name, and shows it modally. Template listing, saving and deleting go to IInvoiceTemService, and
 * GetBaseTemplate filters that list down to system templates. The outbound-bill print settings are
 * read and saved through IUserConfigService.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using System.Collections;

namespace jalrero.OrderPrint.Presenter
{
    public class InvoiceTemplateManagePresenter : IInvoiceTemplateManagePresenter
    {
        private readonly IInvoiceTemService _invoiceTemService;
        /// <summary>
        /// Used only for the print-count settings region.
        /// </summary>
        private readonly IUserConfigService _userConfigService;

        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
        {
            _invoiceTemService = invoiceTemService; 
            _userConfigService = userConfigService;
        }


        private InvoiceTemplateManageView _view;
        /// <summary>
        /// Get-only: the view can't be replaced from outside and is built on first access.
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

        /// <summary>
        /// 启动视图
        /// </summary>
        public void Start()
        {
            View.InitalView();
            View.ShowDialog();
        }
        /// <summary>
        /// 启动视图
        /// </summary>
        public void Start(string shipTemplateName)
        {
            // Same as the parameterless Start, but the name is passed on to the view's
            // initialisation.
            View.InitalView(shipTemplateName);
            View.ShowDialog();
        }
        

        /// <summary>
        /// 获取所有的发货单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _invoiceTemService.GetAllInvoiceTem();
        }

        /// <summary>
        /// 获取基本的模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            // Filters the list the service returns in place; a null list is returned as null.
            IList<Sys_invoiceTmp> tempList = _invoiceTemService.GetAllInvoiceTem();
            if (tempList != null)
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (!tempList[i].Issystemtmp)
                    {
                        // The i-- after RemoveAt rechecks the slot the next item shifted into,
                        // e.g. [sys, custom, custom, sys] ends as [sys, sys] without skipping the
                        // second custom.
                        tempList.RemoveAt(i);
                        i--;
                    }
                }
            }
            return tempList;

        }


        /// <summary>
        /// 保存修改或者新增模板
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Save(invoiceTmp);
        }

        /// <summary>
        /// 删除发货单模板
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Delete(invoiceTmp);
        }
        #region 打印出库单相关的属性
        /// <summary>
        /// 获取打印出库单设置
        /// </summary>
        /// <returns></returns>
        public InvoiceBillPrintSettingEntity OnGetSettings()
        {
            // Reads the print-count settings from user config.
            return _userConfigService.ReadPrintCnt();
        }

        /// <summary>
        /// 保存出库单相应的设置
        /// </summary>
        /// <param name="printSettingEntity"></param>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            _userConfigService.SaveSettings(printSettingEntity);
        }
        #endregion
    }
}
