// IChooseDiffPeopleDao: the interface of ChooseDiffPeopleDao (projects/jalrero.SnOrderPrint/Dao/ChooseDiffPeopleDao.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using System.Data;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IChooseDiffPeopleDao
    {
        jalrero.SnOrderPrint.DbEntity.Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(jalrero.SnOrderPrint.DbEntity.Sys_ShopDefault shopDefault);
    }
}
