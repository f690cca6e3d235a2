/*
 * Gives callers a shop's delivery-address settings by passing every call straight to the
 * IChooseDiffPeopleDao supplied to the constructor. It reads a shop table, a shop's default
 * delivery address and its delivery-address settings by shop id, and saves an updated
 * Sys_ShopDefault. No method adds checks or changes the data on the way through.
 */
using System.Data;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Service
{
    public class ChooseDiffPeopleService : IChooseDiffPeopleService, IServiceBase
    {
        #region 字段
        /// <summary>
        /// 设置不同发货地与网店联系的数据接口
        /// </summary>
        IChooseDiffPeopleDao _chooseDiffPeopleDao;
        

        #endregion

        #region 构造函数
        /// <summary>
        /// The dao is stored as given and a null argument is not rejected, so any later call would
        /// fail at its first dao access.
        /// </summary>
        public ChooseDiffPeopleService(IChooseDiffPeopleDao chooseDiffPeopleDao)
        {
            this._chooseDiffPeopleDao = chooseDiffPeopleDao;
        }

        #endregion

        /// <summary>
        /// 取出网店所有的数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId()
        {
            // Despite the name, no shop id is taken; the dao alone decides which rows come back.
            return _chooseDiffPeopleDao.GetPeopleByShopId();
        }


        /// <summary>
        /// 取出默认的地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetDefaultAddressByShopId(shopId);
        }
        

        /// <summary>
        /// 保存设置地址
        /// </summary>
        /// <param name="shopDefault"></param>
        public void UpdateShopDefault(Sys_ShopDefault shopDefault)
        {
            _chooseDiffPeopleDao.UpdateShopDefault(shopDefault);
        }

        /// <summary>
        /// 根据网店Id获取网店发货地设置
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <returns>网店发货地设置</returns>
        public DataTable GetShopDefaultByShopId(int shopId)
        {
            return _chooseDiffPeopleDao.GetShopDefaultByShopId(shopId);
        }
    }
}
