/*
 * Passes shop-address, people and shop-default queries and updates through to the DAO injected in
 * the constructor. The service changes nothing itself, so the DataTables and entities returned are
 * exactly what the DAO produced.
 */
using System.Data;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Interface;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Service
{
    public class ChooseDiffPeopleService : IChooseDiffPeopleService, IServiceBase
    {
        private IChooseDiffPeopleDao _chooseDiffPeopleDao;
        /// <summary>
        /// This depends on the constructor having set the DAO. No default address handling is done
        /// here.
        /// </summary>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }

        public ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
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
