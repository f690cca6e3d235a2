// IInvoiceTemplateManagePresenter: the interface of InvoiceTemplateManagePresenter (no part holds it), written from its implementer's public members that the template window and the print settings call.
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IInvoiceTemplateManagePresenter
    {
        void Start();
        void Start( string shipTemplateName);
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        IList<Sys_invoiceTmp> GetBaseTemplate();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
    }
}
