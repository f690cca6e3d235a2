// IChooseDiffPeopleDao: the dao interface of ChooseDiffPeopleDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IChooseDiffPeopleDao
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        System.Data.DataTable GetPeopleByShopId();
        System.Data.DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
    }
}
