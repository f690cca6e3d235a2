/*
 * Thin pass-through to IChooseDiffPeopleDao for reading a shop's default address, the shop list
 * and shop defaults, and for updating shop defaults. Each method forwards its arguments and
 * returns the DAO result unchanged, with no checks or error handling.
 */
using System.Data;
using jalrero.AmazonOrderPrint.Dao;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// 修改发货人，退件人公用方法
    /// </summary>
    public class ChooseDiffPeopleService : IChooseDiffPeopleService, IServiceBase
    {
        #region IChooseDiffPeopleService 成员

        /// <summary>
        /// Set only by the constructor; every method delegates to it.
        /// </summary>
        private IChooseDiffPeopleDao _chooseDiffPeopleDao;

        /// <summary>
        /// 根据店铺id获取地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            // Null handling and the meaning of "default" are left to the DAO.
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }


        public ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            _chooseDiffPeopleDao = chooseDiffPeopleDao;
        }

        /// <summary>
        /// 取得发货店铺列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
            return _chooseDiffPeopleDao.GetPeopleByShopId();
        }

        /// <summary>
        /// The update is written as given; no validation happens in this layer.
        /// </summary>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleDao.UpdateShopDefault(shopDefault);

        }


        public DataTable GetShopDefaultByShopId(int shopId)
        {

            return _chooseDiffPeopleDao.GetShopDefaultByShopId(shopId);
        }

        #endregion
    }
}
