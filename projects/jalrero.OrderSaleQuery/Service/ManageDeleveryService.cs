/*
 * Manages delivery addresses: listing, fetching, deleting, marking one as default, and updating or
 * inserting. Each of these goes to IManageDeleveryDao. GetSysShop does not touch the DAO and reads
 * shop entries from ToolServer instead.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleQuery.Service
{
    public class ManageDeleveryService : IManageDeleveryService, IServiceBase
    {
        private IManageDeleveryDao _manageDeleveryDao;

        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            this._manageDeleveryDao = manageDeleveryDao;
        }

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            // The DAO is always called with the fixed second argument 1, so callers cannot pick
            // that value.
            return _manageDeleveryDao.GetBillDeliveryAddressesList(1);
        }

        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        public void SetDefult(int id)
        {
            _manageDeleveryDao.SetDefult(id);
        }

        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            // The same fixed argument 1 is passed along with the id here.
            return _manageDeleveryDao.GetBillDeliveryAddress(id, 1);
        }

        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        public IList<BeanWithImg> GetSysShop()
        {
            // Passes a single fixed id, 15, to the shop lookup, so only shops for that id come
            // back.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 15 });
        }
    }
}
