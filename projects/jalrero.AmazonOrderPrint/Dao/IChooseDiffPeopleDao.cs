// IChooseDiffPeopleDao: the dao interface of ChooseDiffPeopleDao, in the Dao namespace where the register and ChooseDiffPeopleService name it; written like the Taobao order tool's (no part holds it).
using System;
using System.Data;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Dao
{
    public interface IChooseDiffPeopleDao
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
    }
}
