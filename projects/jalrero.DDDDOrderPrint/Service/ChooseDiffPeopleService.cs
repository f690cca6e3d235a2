/*
 * Thin service for the shop-default and sender-address screen: every method forwards its arguments
 * to the injected IChooseDiffPeopleDao and returns its result unchanged, so all querying and
 * saving rules live in the DAO.
 */
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using System.Data;

namespace jalrero.DDDDOrderPrint.Service
{
    public class ChooseDiffPeopleService : IChooseDiffPeopleService
    {
        private IChooseDiffPeopleDao _chooseDiffPeopleDao;

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }

        //默认构造方法
        public ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            _chooseDiffPeopleDao = chooseDiffPeopleDao;
        }


        /// <summary>
        /// Takes no arguments; the DAO alone decides which rows come back.
        /// </summary>
        public DataTable GetPeopleByShopId()
        {
            return _chooseDiffPeopleDao.GetPeopleByShopId();
        }
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleDao.UpdateShopDefault(shopDefault);
        }

        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetShopDefaultByShopId(shopId);
        }
    }
}
