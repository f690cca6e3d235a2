// Jalrero.OrderCommon.DeliveryTmp.Presenter.InvoiceTemplateManagePresenter: the delivery-note template manager that this module's register names, written from its interface and the order tools that open it.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.DeliveryTmp.View;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.Presenter
{
    /// <summary>
    /// 发货单模板管理及发货单打印设置
    /// </summary>
    public class InvoiceTemplateManagePresenter : IInvoiceTemplateManagePresenter, IPresenterBase
    {
        private readonly IInvoiceTemService _invoiceTemService;
        private readonly IUserConfigService _userConfigService;

        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
        {
            _invoiceTemService = invoiceTemService;
            _userConfigService = userConfigService;
        }

        /// <summary>
        /// 打开模板管理界面
        /// </summary>
        public void Start()
        {
            using (InvoiceTemplateManageView view = new InvoiceTemplateManageView { Presenter = this })
            {
                view.InitalView();
                view.ShowDialog();
            }
        }

        public IList<Sys_invoiceTmp> GetAllInvoiceTem()
        {
            return _invoiceTemService.GetAllInvoiceTem();
        }

        /// <summary>
        /// 系统模板（新模板以其中之一为底）
        /// </summary>
        public IList<Sys_invoiceTmp> GetBaseTemplate()
        {
            List<Sys_invoiceTmp> list = new List<Sys_invoiceTmp>(_invoiceTemService.GetAllInvoiceTem());
            list.RemoveAll(p => !p.Issystemtmp);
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
