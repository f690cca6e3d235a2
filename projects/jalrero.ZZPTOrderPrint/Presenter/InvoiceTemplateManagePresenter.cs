/*
 * Manages invoice templates and their print settings behind a management dialog. Start, with or
 * without a ship template name, initializes the view and shows it. The view then lists, saves and
 * deletes templates through the template service and reads or saves print settings through the
 * user-config service. GetBaseTemplate narrows the full template list to the system templates.
 */
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.View;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using jalrero.ZZPTOrderPrint.Common;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    /// <summary>
    /// 发货单模板管理表示层
    /// </summary>
    public class InvoiceTemplateManagePresenter : jalrero.ZZPTOrderPrint.IPresenter.IInvoiceTemplateManagePresenter
    {
        #region 字段
        private IInvoiceTemService _invoiceTemService;
        private IUserConfigService _userConfigService;
        #endregion

        #region 构造/析构函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="invoiceTemService">发货单模板服务层</param>
        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
        {
            _invoiceTemService = invoiceTemService;
            _userConfigService = userConfigService;
        }
        #endregion
        private InvoiceTemplateManageView _view;

        /// <summary>
        /// Created on first access with Presenter already set and reused afterwards; nothing in
        /// this class clears it.
        /// </summary>
        public InvoiceTemplateManageView View
        {
            get
            {
                if (_view == null)//new 出界面
                {
                    _view = new InvoiceTemplateManageView(){Presenter = this };
                }
                return _view;
            }
        }

        #region 启动/创建视图

        /// <summary>
        /// 启动/创建视图
        /// </summary>
        public void Start()
        {
            View.InitalView();
            View.ShowDialog();
        }

        /// <summary>
        /// Same as Start() except that the ship template name is passed into the view's
        /// initialization.
        /// </summary>
        public void Start(string shipTemplateName)
        {
            View.InitalView(shipTemplateName);
            View.ShowDialog();
        }

        #endregion

        #region 业务方法

        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetAllInvoiceTem()
        { 
            return _invoiceTemService.GetAllInvoiceTem();
        }

        /// <summary>
        /// Walks the list by index and removes each entry whose Issystemtmp is false; the i-- after
        /// RemoveAt makes the loop look again at the index that now holds the next entry. Example:
        /// [sys, user, user, sys] removes at i=1, steps back, sees the second user at 1 again and
        /// removes it, leaving [sys, sys]. A null list is returned as null.
        /// </summary>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> GetBaseTemplate()
        {
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> invoiceTmpList = _invoiceTemService.GetAllInvoiceTem();
            if (invoiceTmpList != null)
            {
                for (int i = 0; i < invoiceTmpList.Count; i++)
                {
                    if (!invoiceTmpList[i].Issystemtmp)
                    {
                        // Removal acts on the list object the service returned.
                        invoiceTmpList.RemoveAt(i);
                        i--;
                    }
                }
            }
            return invoiceTmpList;
        }

        public void Save(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Save(invoiceTmp);
        }

        public void Delete(Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp invoiceTmp)
        {
            _invoiceTemService.Delete(invoiceTmp);
        }

        public InvoiceBillPrintSettingEntity OnGetSettings()
        {
            // Print settings are read with ReadPrintCnt on the user-config service.
            return _userConfigService.ReadPrintCnt();
        }

        public void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity)
        {
            _userConfigService.SaveSettings(printSettingEntity);
        }
        #endregion
    }
}
