// IUserConfigService, IShipTemplateService, IPrintSetService: the services that ShipTmpAndLogisticNoPresenter (part 151) and this tool's print
// presenters take from this tool's IService namespace (no part of this tool holds them), written after the Kuaishou tool's with the members they call.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity;

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IUserConfigService
    {
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }

    public interface IShipTemplateService
    {
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        IList<Bill_printerToTemplate> GetPrinterToTem();
        IList<Bill_printerToTemplate> GetAllPrinterToTmps();
        void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp);
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate);
        DataTable GetShowShipCompnay();
        Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        bool IsDzmd(string shipCompanyname);
    }

    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
        List<string> GetCurrentPrinters();
    }
}

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IChooseSalerService
    {
        Bill_deliveryAddress GetDefaultAddress();
        Bill_deliveryAddress GetDeliveryAddress(int id);
        void SaveOrder(IList<Bill_order> orders);
    }

    public interface IChoosePrinterAndTmpService
    {
        IList<Sys_invoiceTmp> GetAllSysInvoiceTmp();
        void UpdateOrders(IList<Bill_order> billOrders);
    }
}
