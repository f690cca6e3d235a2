// IShipTemplateDao: the express-template dao of this tool's ShipTemplateService (part 143) and OrderListService (GetCompanyIds); no part of this
// tool holds it, written from their calls after the Kuaishou tool's.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IShipTemplateDao
    {
        IList<Bill_logisticsNo> GetAllBillLogisticsNo();
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IList<Sys_shipTemplate> GetShipTemplate();
        IList<Sys_shipTemplateLable> GetSysShipTemplateLable(int shipTemplateId);
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<Bill_printerToTemplate> GetAllPrinterToTmps();
        List<ShipTemplateEntity> GetShipTemplateEntity(bool? show);
        List<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        ShipTemplateEntity GetReducationData(int prototypeId);
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        IList<Bill_printerToTemplate> GetPrinterToTem();
        void SaveShipTemplate(Sys_shipTemplate template);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
        void DeleteShipTemplateById(int templateId);
        DataTable GetShowShipCompnay();
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        bool IsDzmd(string shipCompanyname);
        DataTable GetCompanyIds();
    }
}
