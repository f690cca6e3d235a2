// IChooseDiffPeopleService: no part of this tool holds it; written after the Taobao order tool's IChooseDiffPeopleService (projects/jalrero.OrderPrint/IService/IChooseDiffPeopleService.cs), in this tool's namespace.
// IChooseDiffPeopleService: the service interface of ChooseDiffPeopleService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.IService
{
    public interface IChooseDiffPeopleService
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
        DataTable GetShopDefaultByShopId(int shopId);
    }
}
