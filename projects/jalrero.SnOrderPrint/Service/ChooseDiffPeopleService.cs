/*
 * Forwards each request for a shop's default address, people table and shop-default settings to
 * the injected dao and returns its result as is, with no logic of its own; nulls and empty tables
 * pass through unchanged.
 */
using System.Data;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.Service
{
    public class ChooseDiffPeopleService : IService.IChooseDiffPeopleService, Renrafen.ToolBox.Common.IServiceBase
    {
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }

        private IDao.IChooseDiffPeopleDao _chooseDiffPeopleDao;
        /// <summary>
        /// The dao comes only from this constructor and is never reassigned, so every method
        /// depends on it being non-null here.
        /// </summary>
        public ChooseDiffPeopleService(IDao.IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            _chooseDiffPeopleDao = chooseDiffPeopleDao;
        }

        /// <summary>
        /// 根据店铺获取人员信息
        /// </summary>
        /// <returns>人员信息</returns>
        public DataTable GetPeopleByShopId()
        {
            return _chooseDiffPeopleDao.GetPeopleByShopId();
        }

        /// <summary>
        /// 更新多人管理标识
        /// </summary>
        /// <param name="shopDefault">修改的信息</param>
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
