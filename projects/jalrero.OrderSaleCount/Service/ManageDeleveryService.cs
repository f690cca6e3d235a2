/*
 * Manages delivery-address records through the DAO: listing them, fetching one by id, deleting,
 * marking a default, and saving new or changed entries. Each address operation is a direct
 * pass-through, so validation and errors come from the DAO. The shop list for this screen comes
 * from ToolServer.ShopData instead of the DAO.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// ·¢»õÈËÐÅÏ¢Ä£¿éµÄ·þÎñ²ã
    /// </summary>
    public class ManageDeleveryService : IManageDeleveryService
    {
        private IManageDeleveryDao _manageDeleveryDao;

        /// <summary>
        /// ·¢»õÈËÐÅÏ¢Ä£¿éµÄ·þÎñ²ãµÄ¹¹Ôìº¯Êý
        /// </summary>
        /// <param name="manageDeleveryDao">·¢»õÈËÐÅÏ¢Ä£¿éµÄ·ÃÎÊ²ã</param>
        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            this._manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        /// ²éÑ¯·¢»õÈËÐÅÏ¢
        /// </summary>
        /// <returns>Êý¾Ý</returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }
        /// <summary>
        /// É¾³ý·¢»õÈËÐÅÏ¢
        /// </summary>
        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }
        /// <summary>
        /// ÉèÖÃÄ¬ÈÏ·¢»õÈËÐÅÏ¢
        /// </summary>
        public void SetDefult  (int id)
        {
            _manageDeleveryDao.SetDefult(id);
        }
        /// <summary>
        /// ²éÑ¯·¢»õÈËÐÅÏ¢
        /// </summary>
        /// <param name="id">·¢»õÈËÐÅÏ¢id</param>
        /// <returns>Êý¾Ý</returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }
        /// <summary>
        /// ÐÞ¸Ä/²åÈë·¢»õÈËÐÅÏ¢
        /// </summary>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // The same call serves both new and changed addresses. The entity is passed as it is.
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }
        /// <summary>
        /// ²éÑ¯sys_shop
        /// </summary>
        /// <returns>Êý¾Ý</returns>
        public IList<BeanWithImg> GetSysShop()
        {
            // The shop list is filtered by a one-element array of system ids, so only shops for
            // that single id are returned.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[]{15});
        }
    }
}
