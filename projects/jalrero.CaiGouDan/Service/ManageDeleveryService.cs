// ManageDeleveryService: no part of this tool holds it; written after the FCC tool's ManageDeleveryService (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System.Collections.Generic;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.Service
{
    public class ManageDeleveryService : IManageDeleveryService
    {
        private IManageDeleveryDao _manageDeleveryDao;
        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        #region IManageDeleveryService 成员

        /// <summary>
        /// Each method forwards straight to the DAO, which owns all storage and validation of
        /// ship-from addresses.
        /// </summary>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        /// <summary>
        /// Choosing which address becomes the default, and clearing the old one, is left to the
        /// DAO.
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
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        public IList<BeanWithImg> GetSysShop()
        {
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 11 }); // the Tmall supplier shops, as OrderListService.GetShop lists them
        }
        #endregion
    }
}
