// IInvoiceTemplateManagePresenter: the presenter interface of InvoiceTemplateManagePresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IInvoiceTemplateManagePresenter
    {
        InvoiceTemplateManageView View { get; }
        void Start();
        void Start(string shipTemplateName );
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        IList<Sys_invoiceTmp> GetBaseTemplate();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
        InvoiceBillPrintSettingEntity OnGetSettings();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
    }
}
