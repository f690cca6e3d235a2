/*
 * Delivery address service that forwards listing, lookup by id or shop id, insert-or-update,
 * deletion and default selection to the injected IManageDeleveryDao, with no checks of its own.
 * The shop list is the one method that skips the DAO and reads shops from ToolServer.ShopData
 * instead.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderPrint.Service
{
    /// <summary>
    ///   发货地址管理--使用
    /// </summary>
    public class ManageDeleveryService : IManageDeleveryService
    {
        private IManageDeleveryDao _manageDeleveryDao;

        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        /// 获取发货地址信息
        /// </summary>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 删除发货地址
        /// </summary>
        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        /// <summary>
        /// 设置发货地址默认值
        /// </summary>
        public void SetDefult(int id)
        {
            // How the default flag is stored, and whether other addresses lose it, is left to the
            // DAO; this method only passes the id.
            _manageDeleveryDao.SetDefult(id);
        }

        /// <summary>
        /// 通过Id获发货人信息
        /// </summary>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }

        /// <summary>
        /// 更新或新增发货地址
        /// </summary>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        /// <summary>
        /// 读取公司对应的店铺
        /// </summary>
        public IList<BeanWithImg> GetSysShop()
        {
            // Shops are requested with the fixed id array {1, 2}, so the result does not depend on
            // any stored delivery address.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 1, 2 });
        }

        /// <summary>
        /// 获取指定的店铺
        /// </summary>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            return _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
