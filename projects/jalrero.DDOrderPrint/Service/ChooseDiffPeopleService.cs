/*
 * Thin service that passes shop default-address and sender-people lookups, plus shop-default
 * updates, straight to the injected DAO without adding any logic.
 */
using System.Data;
using Renrafen.ToolBox.Common;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;

namespace jalrero.DDOrderPrint.Service
{
    public class ChooseDiffPeopleService : IChooseDiffPeopleService, IServiceBase
    {
        private IChooseDiffPeopleDao _chooseDiffPeopleDao;

        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }

        public ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            _chooseDiffPeopleDao = chooseDiffPeopleDao;
        }

        /// <summary>
        /// Takes no shop id; the DAO alone decides which rows come back.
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
