// IShipTemplateDao: the interface of ShipTemplateDao, with the members that this tool's OrderListService and ship dialogs' presenters call (no part holds it).
using System.Data;

namespace jalrero.ELMDDOrderPrint.IDao
{
    public interface IShipTemplateDao
    {
        DataTable GetShowShipCompnay();
        DataTable GetCompanyIds();
    }
}
