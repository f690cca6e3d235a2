/*
 * Passes each call straight to the injected IChooseDiffPeopleDao, covering a shop's default
 * delivery address and the default courier and shipping method, either per shop or per platform.
 */
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using System.Data;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Service
{
    public class ChooseDiffPeopleService : IChooseDiffPeopleService, IServiceBase
    {
        /// <summary>
        /// Set only by the constructor. A null DAO would make every method throw
        /// NullReferenceException on its first use.
        /// </summary>
        private IChooseDiffPeopleDao _chooseDiffPeopleDao = null;

        /// <summary>
        /// 根据shopId获得当前店铺的默认信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }

        public ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            _chooseDiffPeopleDao = chooseDiffPeopleDao;
        }

        /// <summary>
        /// 获得店铺列表的默认发货地址
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
           return _chooseDiffPeopleDao.GetPeopleByShopId();
        }

        /// <summary>
        /// 添加或修改默认快递公司、发货方式
        /// </summary>
        /// <param name="shopDefault"></param>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
             // Updates a single shop's defaults, while the overload below takes a platform id as
             // well as the defaults.
             _chooseDiffPeopleDao.UpdateShopDefault(shopDefault);
        }

        /// <summary>
        /// 按平台修改店铺默认设置
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="shopDefault"></param>
        public void UpdateShopDefault(int sysId, Sys_ShopDefault shopDefault)
        {
             _chooseDiffPeopleDao.UpdateShopDefault(sysId, shopDefault);
        }


        /// <summary>
        /// 获得店铺默认快递公司、发货方式 by shopid
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            // The result is the DAO's DataTable, returned unchanged.
            return _chooseDiffPeopleDao.GetShopDefaultByShopId(shopId);
        }
    }
}
