// IShipTemplateService: this tool's express-slip template service, written from its callers ToolPresenter (part 162) and
// ShipTmpAndLogisticNoPresenter after the Kuaishou tool's interface (no part of this tool holds it).
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IShipTemplateService
    {
        IList<Bill_logisticsNo> GetAllBillLogisticsNo();
        IList<Sys_invoiceTmp> GetInvoiceTmp();
        IDictionary<Sys_shipTemplate, IList<Sys_shipTemplateLable>> GetShipTemplate();
        IList<Bill_printerToTemplate> GetAllPrinterToTmp();
        IList<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        Sys_shipTemplate GetShipTemplateById(int id);
        void UpdateOrderLogisticNo(IList<DbEntity.Bill_order> listOrder);
    }
}
