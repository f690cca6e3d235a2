// ChooseDiffPeopleService: this tool's copy of the PDD-factory (DDDD) tool's service of the same name (part 102); no part of this tool holds it.
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IDao;
using System.Data;

namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// Reads and saves sender addresses and shop defaults through the data access object.
    /// </summary>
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
            // Every method here forwards to this object without checks of its own.
            _chooseDiffPeopleDao = chooseDiffPeopleDao;
        }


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
