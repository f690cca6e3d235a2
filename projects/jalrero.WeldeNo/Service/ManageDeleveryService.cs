/*
 * Manages the addresses orders are shipped from by forwarding each call to the injected
 * IManageDeleveryDao, and also returns the system's shop list from ToolServer. The service holds
 * no state besides the DAO set in the constructor, so every address result comes from the DAO,
 * including how a default is set and whether an edit inserts or updates.
 */
using System.Collections.Generic;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Common;
using jalrero.WeldeNo.DbEntity;
using Renrafen.CommonUtil;
using jalrero.WeldeNo.Common;
namespace jalrero.WeldeNo.Service
{
    public class ManageDeleveryService : IManageDeleveryService, IServiceBase
    {
        /// <summary>
        /// Set once in the constructor and used by every address method; a null DAO passed in only
        /// shows up when one of those methods is called.
        /// </summary>
        private IManageDeleveryDao _manageDeleveryDao;

        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            this._manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        /// 获取发货地址信息列表
        /// </summary>
        /// <returns>发货地址信息列表</returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 根据id删除一个发货地址
        /// </summary>
        /// <param name="id">发货地址编号</param>
        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        /// <summary>
        /// 根据id设置默认地址
        /// </summary>
        /// <param name="id">地址编号</param>
        public void SetDefult(int id)
        {
            _manageDeleveryDao.SetDefult(id);
        }

        /// <summary>
        /// 根据连接编号获取发货地址
        /// </summary>
        /// <param name="id">发货地址编号</param>
        /// <returns>一个发货地址</returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }

        /// <summary>
        /// 编辑发货地址
        /// </summary>
        /// <param name="billDeliveryAddress">发货地址类</param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        /// <summary>
        /// Unlike the other members, this skips the DAO and reads shops from ToolServer.ShopData
        /// with the fixed argument 15. The list comes back as given, without the extra "all shops"
        /// entry that OrderListService.GetShop puts in front.
        /// </summary>
        public IList<BeanWithImg> GetSysShop()
        {
            return Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopBeanImgsBySys(15);
        }

        /// <summary>
        /// 获取发货地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
          // The DAO's result is returned unchanged; this method does not check for a missing
          // address.
          return  _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
