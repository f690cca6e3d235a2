/*
 * Serves sender-address management by passing list, fetch, delete, set-default and
 * update-or-insert requests for Bill_deliveryAddress rows straight to the injected DAO. The one
 * exception is the shop list, which comes from the shared ToolServer shop data for platform 12. No
 * method checks its argument, so ids and entities reach the DAO exactly as given.
 */
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 管理发货地址服务
    /// </summary>
    public class ManageDeleveryService : jalrero.SnOrderPrint.IService.IManageDeleveryService, IServiceBase
    {
        /// <summary>
        /// 管理发货地址Dao
        /// </summary>
        private IManageDeleveryDao _manageDeleveryDao;
        /// <summary>
        /// 管理发货地址服务构造
        /// </summary>
        /// <param name="manageDeleveryDao">管理发货地址Dao</param>
        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        /// 获取发货地址列表
        /// </summary>
        /// <returns>发货地址列表</returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 删除发货地址
        /// </summary>
        /// <param name="id">发货地址id</param>
        public void Delete(int id)
        {
            // The id goes to the DAO unchanged.
            _manageDeleveryDao.Delete(id);
        }
        /// <summary>
        /// 设为默认发货地址
        /// </summary>
        /// <param name="id">发货地址id</param>
        public void SetDefult(int id)
        {
            _manageDeleveryDao.SetDefult(id);
        }


        /// <summary>
        /// 获取发货地址
        /// </summary>
        /// <param name="id">发货地址id</param>
        /// <returns>发货地址</returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }
        /// <summary>
        /// 修改或插入发货地址
        /// </summary>
        /// <param name="billDeliveryAddress">待修改或插入的发货地址</param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // Whether the entity is updated or inserted is decided inside the DAO. This method
            // returns nothing to say which one happened.
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);            
        }
        /// <summary>
        /// 获取系统网店集合
        /// </summary>
        /// <returns>系统网店集合</returns>
        public IList<BeanWithImg> GetSysShop()
        {
            // Returns the same platform-12 shop list that the download service uses, but without
            // the added "全部网店" entry.
            return ToolServer.ShopData.GetShopBeanImgsBySys(12);
        }


        /// <summary>
        /// Returns a single Bill_deliveryAddress for the shop. When a shop has several addresses,
        /// the DAO decides which row comes back.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            return _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
