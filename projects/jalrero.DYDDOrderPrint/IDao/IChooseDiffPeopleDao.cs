// IChooseDiffPeopleDao: the dao interface of ChooseDiffPeopleDao, written from it (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Data;
using System;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IChooseDiffPeopleDao
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
    }
}
