// IInvoiceTemplateManagePresenter: the interface of the order query tool's InvoiceTemplateManagePresenter (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IInvoiceTemplateManagePresenter
    {
        void Start();
        void Start( string shipTemplateName);
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        IList<Sys_invoiceTmp> GetBaseTemplate();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
        InvoiceBillPrintSettingEntity OnGetSettings();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
    }
}
