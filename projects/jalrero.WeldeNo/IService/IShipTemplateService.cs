// IShipTemplateService: the interface of ShipTemplateService (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using System.Collections.Generic;
using System.Data;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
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
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        IList<Bill_printerToTemplate> GetAllPrinterToTmps();
        bool IsDzmd(string shipCompanyname);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
    }
}
