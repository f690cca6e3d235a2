/*
 * Passes delivery-address operations to the injected DAO: listing, reading by id or by shop,
 * deleting, setting the default, and updating or inserting. The shop list comes from the tool
 * server for the current system id.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Service
{
    public class ManageDeleveryService : IManageDeleveryService
    {
        private IManageDeleveryDao _manageDeleveryDao;

        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        ///     获取所有发货地址
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        /// <summary>
        ///     删除发货地址
        /// </summary>
        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        /// <summary>
        ///     设为默认地址
        /// </summary>
        public void SetDefult(int id)
        {
            // Only the id is passed; the DAO decides how the other addresses stop being the
            // default.
            _manageDeleveryDao.SetDefult(id);
        }

        /// <summary>
        ///     根据主键返回发货地址信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }

        /// <summary>
        ///     更新或插入发货地址
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // Whether this updates or inserts is left to the DAO; the service passes the address
            // through unchanged.
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        /// <summary>
        ///     获取网店
        /// </summary>
        public IList<BeanWithImg> GetSysShop()
        {
            // Returns the shops of the current system only, with no all-shops entry added at the
            // front.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new[] { SysHelper.CurrSysId });
        }

        /// <summary>
        /// The address for a shop comes from the DAO, looked up by shop id.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            return _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
