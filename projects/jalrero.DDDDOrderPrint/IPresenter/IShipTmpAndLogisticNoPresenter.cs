// IShipTmpAndLogisticNoPresenter: the express-template presenter that the ship dialog (BatchSendItemView, BatchEditShipInfoView) reads the
// chosen template and the couriers from; no part of this tool holds it, as the Douyin factory tool's (written after the Kuaishou tool's, part 222).
using System.Collections.Generic;
using System.Data;
using jalrero.DDDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        Sys_shipTemplate ShipTemplate { get; set; }
        DataTable GetShowShipCompnay();
        void UpdateOrderLogisticNo(IList<Bill_order> listOrder);
        void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo);
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue);
        void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue);
    }
}
