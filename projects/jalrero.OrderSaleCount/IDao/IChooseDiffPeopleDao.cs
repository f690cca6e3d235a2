// IChooseDiffPeopleDao: the interface of this tool's ChooseDiffPeopleDao (no part holds it), written from its implementer's public members (part 064-066).
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Data;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IChooseDiffPeopleDao
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
    }
}
