// IShipTemplateDao: the Dao of ShipTemplateService, written from it after the Kuaishou tool's (no part of this tool holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IShipTemplateDao
    {
        IList<Bill_logisticsNo> GetAllBillLogisticsNo();
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IList<Sys_shipTemplate> GetShipTemplate();
        IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        List<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
    }
}
