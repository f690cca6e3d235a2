/*
 * Forwards each call unchanged to the IChooseDiffPeopleDao supplied in the constructor, covering
 * default delivery addresses, the people list and shop defaults, with no checks or caching of its
 * own.
 */
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using System.Data;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Service
{
    public class ChooseDiffPeopleService : IChooseDiffPeopleService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IChooseDiffPeopleDao _chooseDiffPeopleDao;
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }
       public  ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            _chooseDiffPeopleDao = chooseDiffPeopleDao;
        }
       /// <summary>
       /// Takes no argument, so any filtering by shop is left to the dao.
       /// </summary>
       public DataTable GetPeopleByShopId() { return _chooseDiffPeopleDao.GetPeopleByShopId(); }
       public void UpdateShopDefault(Sys_ShopDefault shopDefault) { _chooseDiffPeopleDao.UpdateShopDefault(shopDefault); }
       public DataTable GetShopDefaultByShopId(int shopId) { return _chooseDiffPeopleDao.GetShopDefaultByShopId(shopId); }
    }
}
