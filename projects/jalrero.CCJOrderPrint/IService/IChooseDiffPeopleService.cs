// IChooseDiffPeopleService: the interface of ChooseDiffPeopleService (part 022), written from it with its public members (no part of this tool holds it).
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.DbEntity;
using System.Data;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IChooseDiffPeopleService
    {
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
        DbEntity.Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
    }
}
