/*
 * Serves the shipper-selection screen by forwarding each call straight to the injected
 * IChooseDiffPeopleDao: a shop's default delivery address, the shipper table, and reading or
 * saving a shop's default settings, with no logic of its own.
 */
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using Renrafen.ApiClient.Models.Culture;
using System.Data;

namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// 选择发货人Service实现
    /// </summary>
    public class ChooseDiffPeopleService : IChooseDiffPeopleService
    {
        /// <summary>
        /// Set only by the constructor and used by every method, so a null DAO fails on the first
        /// call.
        /// </summary>
        private IChooseDiffPeopleDao _chooseDiffPeopleDao;
        /// <summary>
        /// 获取发货人信息
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }


        /// <summary>
        /// 构造方法获取dao
        /// </summary>
        /// <param name="chooseDiffPeopleDao"></param>
        public ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            _chooseDiffPeopleDao = chooseDiffPeopleDao;
        }

        /// <summary>
        /// 获取发货人信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
            // Takes no shop id; which rows are returned is decided entirely by the DAO.
            return _chooseDiffPeopleDao.GetPeopleByShopId();
        }


        /// <summary>
        /// 修改、添加网店默认信息
        /// </summary>
        /// <param name="shopDefault"></param>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            // The entity goes to the DAO as is; whether it is added or changed is decided there.
            _chooseDiffPeopleDao.UpdateShopDefault(shopDefault);
        }
        /// <summary>
        /// 加载该店铺的默认项
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            // Returns the DAO's DataTable unchanged, without checking whether it is empty.
            return _chooseDiffPeopleDao.GetShopDefaultByShopId(shopId);
        }
    }
}
