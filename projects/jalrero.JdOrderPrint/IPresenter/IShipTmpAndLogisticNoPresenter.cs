// IShipTmpAndLogisticNoPresenter: the express-template presenter that the ship dialogs (BatchSendItemView, BatchEditShipInfoView) read
// the chosen template and the couriers from; no part of this tool holds it (its ShipTmpAndLogisticNoPresenter stays out of the build).
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IShipTmpAndLogisticNoPresenter
    {
        Sys_shipTemplate ShipTemplate { get; }
        DataTable GetShowShipCompnay();
    }
}
