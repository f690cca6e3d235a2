/*
 * Manages delivery addresses by forwarding each call to IManageDeleveryDao, which holds the
 * records; the service adds no checks or caching of its own. GetSysShop is the only member that
 * reads from somewhere else: it asks ToolServer's shop data for shops, passing the single id 15.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;


namespace jalrero.DDDDOrderPrint.Service
{
    public class ManageDeleveryService : IManageDeleveryService, IServiceBase
    {
        private IManageDeleveryDao _manageDeleveryDao;

        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        /// <summary>
        /// Marking an address as the default is handled entirely by the DAO call.
        /// </summary>
        public void SetDefult(int id)
        {
            _manageDeleveryDao.SetDefult(id);
        }
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }

        /// <summary>
        /// The DAO decides whether the record is inserted or updated, not this service.
        /// </summary>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }


        public IList<BeanWithImg> GetSysShop()
        {
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 15 });
        }


        /// <summary>
        /// Returns whatever address the DAO links to the shop id, unchanged.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            return _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
