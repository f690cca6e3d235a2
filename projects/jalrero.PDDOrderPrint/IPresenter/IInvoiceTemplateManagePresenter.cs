// IInvoiceTemplateManagePresenter: the presenter interface of InvoiceTemplateManagePresenter, written from it and its callers (no part holds it);
// its settings are the order module DeliveryTmp's, whose presenter this tool's derives from.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IInvoiceTemplateManagePresenter
    {
        void Start();
        void Start(string shipTemplateName);
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
        IList<Sys_invoiceTmp> GetBaseTemplate();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
        Jalrero.OrderCommon.DeliveryTmp.DbEntity.InvoiceBillPrintSettingEntity OnGetSettings();
        void SaveSettings(Jalrero.OrderCommon.DeliveryTmp.DbEntity.InvoiceBillPrintSettingEntity printSettingEntity);
    }
}
