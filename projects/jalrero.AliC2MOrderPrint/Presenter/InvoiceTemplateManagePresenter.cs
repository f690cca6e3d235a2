/*
 * Thin presenter for the invoice template manager dialog. It builds the view lazily, starts it
 * with or without a preselected ship template name, and forwards template queries, save and delete
 * to the invoice template service and print-count settings to the user config service.
 * GetBaseTemplate is the one method with its own logic: it filters the template list down to
 * system templates.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using IInvoiceTemService = Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService;
using IUserConfigService = Jalrero.OrderCommon.DeliveryTmp.IService.IUserConfigService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    using IPresenter;

    public class InvoiceTemplateManagePresenter:IInvoiceTemplateManagePresenter
    {
        #region Variable
             private IInvoiceTemService _invoiceTemService;
            private InvoiceTemplateManageView _view;
             IUserConfigService _userConfigService;
        #endregion
        #region 构造
        public InvoiceTemplateManagePresenter(
                IInvoiceTemService invoiceTemService,
                IUserConfigService userConfigService
            )
        {
            _invoiceTemService = invoiceTemService;
            _userConfigService = userConfigService;
            
        }
        #endregion

        #region Property
        public InvoiceTemplateManageView View
        {

            get
            {
                // Built once and linked back, so the view can call the methods below.
                if (_view==null)
                {
                    _view = new InvoiceTemplateManageView();
                    _view.Presenter = this;

                }
                return _view;
            }
        }
        #endregion

        #region function
        /// <summary>
        /// 启动
        /// </summary>
        public void Start()
        {
            this.View.InitalView();
            this.View.ShowDialog();
        }

        /// <summary>
        /// 启动
        /// </summary>
        /// <param name="shipTemplateName">发货单模板名称</param>
        public void Start(string shipTemplateName)
        {
            // Works like Start() but passes the ship template name to the view's setup.
            this.View.InitalView(shipTemplateName);
            this.View.ShowDialog();
        }
             /// <summary>
            /// 获取所有发票模板
            /// </summary>
            /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _invoiceTemService.GetAllInvoiceTem();
        }
             /// <summary>
            /// 获取本系统模板
            /// </summary>
            /// <returns></returns>
        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            // Filters in place and returns the same list object the service returned.
            IList<Sys_invoiceTmp> list = _invoiceTemService.GetAllInvoiceTem();
            if (list!=null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // After RemoveAt, the next item shifts into index i, so i-- makes the loop
                    // check it; for example, [sys, user, user, sys] removes index 1 twice and
                    // keeps both system templates.
                    if (!list[i].Issystemtmp)
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                }
            }
            // A null list from the service is returned as null.
            return list;
           
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="invoiceTmp"></param>
        public void Save(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Save(invoiceTmp);
        }
             /// <summary>
            /// 从数据库中删除指定模板
            /// </summary>
            /// <param name="invoiceTmp"></param>
        public void Delete(Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Delete(invoiceTmp);
        }

        /// <summary>
        /// 获取默认打印数目
        /// </summary>
        public InvoiceBillPrintSettingEntity OnGetSettings()
        {
            // Reads the default number of copies to print from the user configuration service.
            return _userConfigService.ReadPrintCnt();
        }

        /// <summary>
        /// 保存默认打印份数
        /// </summary>
        /// <param name="printSettingEntity"></param>
        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            _userConfigService.SaveSettings(printSettingEntity); 
            
        }

        #endregion
    }
}
