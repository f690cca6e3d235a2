// IShipTemplateDao: the dao interface that PrintSetService takes (no part holds it, nor its implementer); the service calls none of its members.
namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IShipTemplateDao
    {
    }
}
