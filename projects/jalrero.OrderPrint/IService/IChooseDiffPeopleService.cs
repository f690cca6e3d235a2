// IChooseDiffPeopleService: the service interface of ChooseDiffPeopleService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.IService
{
    public interface IChooseDiffPeopleService
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
    }
}
