// IChooseDiffPeopleService: the interface of this tool's ChooseDiffPeopleService (no part holds it), written from its implementer's public members (part 064-066).
using Renrafen.ToolBox.Common;
using System.Data;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IChooseDiffPeopleService
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
    }
}
