// IChooseDiffPeopleDao: the interface of ChooseDiffPeopleDao (projects/jalrero.YHDOrderPrint/Dao/ChooseDiffPeopleDao.cs), written from that implementer; no part holds it.
using System.Data;
using jalrero.YHDOrderPrint.DbEntity;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IChooseDiffPeopleDao
    {
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId);
        DataTable GetPeopleByShopId();
        DataTable GetShopDefaultByShopId(int shopId);
        void UpdateShopDefault(Sys_ShopDefault shopDefault);
    }
}
