// IShipTemplateService: the express-template service that BatchSendItemPresenter and ShipTmpAndLogisticNoPresenter read the shown couriers from;
// no part of this tool holds it, written after the Douyin shop tool's ShipTemplateService (part 143) with the member they call.
using System.Data;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IShipTemplateService
    {
        DataTable GetShowShipCompnay();
    }
}
