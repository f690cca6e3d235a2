// ManageDeleveryService: the sender address service of ManageDeleveryPresenter; no part of this tool holds it, this tool's copy of the Pinduoduo factory tool's (part 102), listing this tool's shops (SysHelper.CurrSysId).
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.DYDDOrderPrint.Common;


namespace jalrero.DYDDOrderPrint.Service
{
    /// <summary>
    /// Sender address service; storage is done by the DAO, and this class only passes calls
    /// through.
    /// </summary>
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
            // Lists only this tool's shops.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
        }


        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            return _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
