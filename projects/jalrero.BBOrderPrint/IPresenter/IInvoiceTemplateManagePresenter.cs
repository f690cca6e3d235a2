// IInvoiceTemplateManagePresenter: the presenter interface of InvoiceTemplateManagePresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IInvoiceTemplateManagePresenter
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        void Delete(Sys_invoiceTmp invoiceTmp);
        InvoiceBillPrintSettingEntity OnGetSettings();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
        IList<Sys_invoiceTmp> GetBaseTemplate();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Start();
        void Start(string shipTemplateName);
    }
}
