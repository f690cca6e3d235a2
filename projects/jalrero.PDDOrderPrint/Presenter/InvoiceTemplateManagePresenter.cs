// InvoiceTemplateManagePresenter: 发/提货单模板管理; no part of this tool holds it; written after the Mengtui tool's
// (projects/jalrero.MTOrderPrint/Presenter): the order module DeliveryTmp's presenter (its templates and settings through the module's
// services) under this tool's interface, opening the module's template window, which 打印设置's 发货单模板 opens too.
using jalrero.PDDOrderPrint.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IService;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class InvoiceTemplateManagePresenter : Jalrero.OrderCommon.DeliveryTmp.Presenter.InvoiceTemplateManagePresenter, IInvoiceTemplateManagePresenter
    {
        public InvoiceTemplateManagePresenter(IInvoiceTemService invoiceTemService, IUserConfigService userConfigService)
            : base(invoiceTemService, userConfigService)
        {
        }

        /// <summary>
        /// 从打印界面打开（该窗口列出全部模板）
        /// </summary>
        public void Start(string shipTemplateName)
        {
            Start();
        }
    }
}
