// IShipTemplateDao: the dao interface that PrintSetService and OrderListService take (no part holds it, nor its implementer); OrderListService reads the couriers' ids.
namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IShipTemplateDao
    {
        System.Data.DataTable GetCompanyIds();
    }
}
