// IShipTemplateService: the interface of ShipTemplateService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using System.Data;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IShipTemplateService
    {
        IList<Bill_logisticsNo> GetAllBillLogisticsNo();
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate();
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show);
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        IList<Bill_printerToTemplate> GetPrinterToTem();
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);
        string SaveShipTemplateAndLables(ShipTemplateEntity entity);
        void DeleteShipTemplateById(int templateId);
        ShipTemplateEntity GetReducationData(int templateId, int prototypeId);
        DataTable GetShowShipCompnay();
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        IList<Bill_printerToTemplate> GetAllPrinterToTmps();
        bool IsDzmd(string shipCompanyname);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
    }
}
