/*
 * Passes delivery-address operations (listing, fetching by id or shop id, deleting, setting the
 * default, and update-or-insert) straight to IManageDeleveryDao. GetSysShop alone goes elsewhere,
 * asking ToolServer for shops of system ids 1 and 2.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Service
{
    public class ManageDeleveryService : IManageDeleveryService
    {
        private IManageDeleveryDao _manageDeleveryDao;
        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        #region IManageDeleveryService 成员

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        /// <summary>
        /// Choosing and clearing the default address is left wholly to the DAO.
        /// </summary>
        public void SetDefult(int id)
        {
            _manageDeleveryDao.SetDefult(id);
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }

        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // Whether the address is updated or inserted is decided in the DAO, not here.
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        public IList<BeanWithImg> GetSysShop()
        {
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 1, 2 });
        }
        #endregion
        /// <summary>
        /// 根据ShopId获取相应发货信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // Looks up the address tied to a shop, alongside the id-based lookups above.
            return _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
