// IChooseDiffPeopleDao: the dao interface of ChooseDiffPeopleDao, in the Dao namespace where the register and ChooseDiffPeopleService name it; written like the Taobao order tool's (no part holds it).
using System;
using System.Data;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.Dao
{
    public interface IChooseDiffPeopleDao
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
    }
}
