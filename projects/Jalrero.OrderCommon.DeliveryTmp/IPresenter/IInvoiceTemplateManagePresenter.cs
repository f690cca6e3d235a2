/*
 * Declares the presenter contract for invoice template management: starting the screen, listing
 * base or all templates, saving and deleting templates, and loading and saving the
 * InvoiceBillPrintSettingEntity print settings.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.DbEntity;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DeliveryTmp.IPresenter
{
    public interface IInvoiceTemplateManagePresenter : IPresenterBase
    {
        void Start();
        IList<Sys_invoiceTmp> GetBaseTemplate();
        void Save(Sys_invoiceTmp invoiceTmp);
        void Delete(Sys_invoiceTmp invoiceTmp);
        InvoiceBillPrintSettingEntity OnGetSettings();
        void SaveSettings(InvoiceBillPrintSettingEntity printSettingEntity);
        
        /// <summary>
        /// 获取所以模板
        /// </summary>
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
    }
}
