/*
 * Pass-through service that hands shop people lists, shop default reads and updates, and default
 * delivery address lookups straight to IChooseDiffPeopleDao, adding no logic of its own.
 */
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.DbEntity;
using System.Data;

namespace jalrero.CCJOrderPrint.Service
{
    public class ChooseDiffPeopleService : IChooseDiffPeopleService
    {
        /// <summary>
        /// Injected through the constructor and used by every method.
        /// </summary>
        private IChooseDiffPeopleDao _chooseDiffPeopleDao;

        public ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            this._chooseDiffPeopleDao = chooseDiffPeopleDao;
        }
        #region IChooseDiffPeopleService 成员

        /// <summary>
        /// Takes no shop id, so any choice of shop is made inside the DAO.
        /// </summary>
        public DataTable GetPeopleByShopId()
        {
            return _chooseDiffPeopleDao.GetPeopleByShopId();
        }

        /// <summary>
        /// Writes the given shop default record through the DAO. Nothing is validated here.
        /// </summary>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleDao.UpdateShopDefault(shopDefault);
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetShopDefaultByShopId(shopId);
        }

        /// <summary>
        /// Returns whatever the DAO gives for the shop, which may be null if the DAO finds no
        /// default.
        /// </summary>
        public DbEntity.Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }

        #endregion
    }
}
