// IChooseDiffPeopleService: the interface of ChooseDiffPeopleService (182_jalreroSnOrderPrintService/src/ChooseDiffPeopleService.cs), written from that implementer; no part holds it.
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
