// IChooseDiffPeopleService: written from its implementer (ChooseDiffPeopleService.cs): its public members.
using Renrafen.ApiClient.Models.Culture;
using System.Data;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IChooseDiffPeopleService
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
    }
}
