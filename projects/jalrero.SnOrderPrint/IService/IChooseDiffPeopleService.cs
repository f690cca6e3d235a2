// IChooseDiffPeopleService: the interface of ChooseDiffPeopleService (projects/jalrero.SnOrderPrint/Service/ChooseDiffPeopleService.cs), written from that implementer; no part holds it.
using System.Data;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IService
{
    public interface IChooseDiffPeopleService
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
    }
}
