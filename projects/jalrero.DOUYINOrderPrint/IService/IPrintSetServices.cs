// The service interfaces of the print settings (打印设置) that PrintSetPresenter takes and no part holds, written from their implementers (part
// 143's ShipTemplateService; the written ManageDeleveryService, InvoiceTmpService, BuyerMessageService) after the Kuaishou tool's.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IShipTemplateService
    {
        IList<Bill_logisticsNo> GetAllBillLogisticsNo();
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate();
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<ShipTemplateEntity> GetUsesShipTemplate(bool? show);
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show = null);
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

    public interface IManageDeleveryService
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }

    public interface IInvoiceTemService
    {
        IList<Sys_invoiceTmp> GetAllInvoiceTem();
    }

    public interface IBuyerMessageService
    {
        void SetBuyerMessage(bool showMessage);
    }
}
