// IChooseDiffPeopleDao: no part of this tool holds it; written after the Taobao order tool's IChooseDiffPeopleDao (projects/jalrero.OrderPrint/IDao/IChooseDiffPeopleDao.cs), in this tool's namespace.
// IChooseDiffPeopleDao: the dao interface of ChooseDiffPeopleDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IChooseDiffPeopleDao
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        System.Data.DataTable GetPeopleByShopId();
        System.Data.DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
    }
}
