// IShipTemplateDao: the express-template dao that OrderListService reads the logistics companies of the templates from (GetCompanyIds)
// and ShipTemplateService the shown couriers (GetShowShipCompnay, the order module's dao answers it);
// no part of this tool holds it or its implementer.
using System.Data;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IShipTemplateDao
    {
        DataTable GetCompanyIds();
        DataTable GetShowShipCompnay();
    }
}
