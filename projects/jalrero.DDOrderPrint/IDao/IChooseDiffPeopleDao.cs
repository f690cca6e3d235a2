// IChooseDiffPeopleDao: the sender dao of ChooseDiffPeopleService (part 252), written from its calls (no part of this tool holds it).
using System.Data;
using jalrero.DDOrderPrint.DbEntity;

namespace jalrero.DDOrderPrint.IDao
{
    public interface IChooseDiffPeopleDao
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
    }
}
