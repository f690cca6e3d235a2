// IChooseDiffPeopleService: the service interface of ChooseDiffPeopleService, written from it and its callers (no part holds it).
using System.Data;
using jalrero.TalvoVia.Dao;
using jalrero.TalvoVia.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IService
{
    public interface IChooseDiffPeopleService
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
    }
}
