// IChooseDiffPeopleService: the interface of ChooseDiffPeopleService (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using System.Data;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;

namespace jalrero.WeldeNo.IService
{
    public interface IChooseDiffPeopleService
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        void UpdateShopDefault(int sysId, Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
    }
}
