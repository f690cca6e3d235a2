// IShipTemplateService: the service interface of ShipTemplateService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IService
{
    public interface IShipTemplateService
    {
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show = null);
        IList<Bill_printerToTemplate> GetPrinterToTem();
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);

        System.Data.DataTable GetShowShipCompnay();
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNo(IList<DbEntity.Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        
        IList<Bill_printerToTemplate> GetAllPrinterToTmps();
        bool IsDzmd(string shipCompanyname);
        void UpdateOrderLogisticNoByCancel(IList<DbEntity.Bill_order> listOrder);
    }
}
