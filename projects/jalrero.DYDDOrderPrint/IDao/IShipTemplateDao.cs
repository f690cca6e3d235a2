// IShipTemplateDao: the express-template dao that OrderListService reads the logistics companies of the templates from (GetCompanyIds);
// no part of this tool holds it or its implementer.
using System.Data;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IShipTemplateDao
    {
        DataTable GetCompanyIds();
    }
}
