// IChooseDiffPeopleService: written from its implementer ChooseDiffPeopleService (part 189), the members it holds.
using Renrafen.ToolBox.Common;
using System.Data;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;

namespace jalrero.YZOrderPrint.IService
{
    public interface IChooseDiffPeopleService
    {
        DataTable GetPeopleByShopId();
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
    }
}

