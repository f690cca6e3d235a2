// IInvoiceTemplateManagePresenter: this tool's copy of the Kuaishou tool's: the presenter interface of InvoiceTemplateManagePresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.View;

namespace jalrero.ZZPTOrderPrint.IPresenter
{
    public interface IInvoiceTemplateManagePresenter
    {
        void Start();
        void Start(string shipTemplateName);
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        IList<Sys_invoiceTmp> GetBaseTemplate();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
        InvoiceBillPrintSettingEntity OnGetSettings();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
    }
}
