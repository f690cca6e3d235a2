// IShipTmpAndLogisticNoPresenter: the express-template presenter that the ship dialog (BatchSendItemView, BatchEditShipInfoView) reads the
// chosen template and the couriers from; no part of this tool holds it, written after the Kuaishou tool's (part 222) with the members they call.
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        Sys_shipTemplate ShipTemplate { get; set; }
        DataTable GetShowShipCompnay();
    }
}
