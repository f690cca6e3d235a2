// IChooseDiffPeopleDao: the dao interface of this tool's callers, as the Kuaishou tool's copy (written like the Taobao order tool's, projects/jalrero.OrderPrint/IDao); no part of this tool holds it.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IChooseDiffPeopleDao
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        System.Data.DataTable GetPeopleByShopId();
        System.Data.DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
    }
}
