// IInvoiceTemplateManagePresenter: the presenter interface of InvoiceTemplateManagePresenter, written from it and its callers (no part holds it). It stands in namespace jalrero.OrderPrint, so that the tool's files, which also import the order modules' interfaces of the same name, find it first.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint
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
