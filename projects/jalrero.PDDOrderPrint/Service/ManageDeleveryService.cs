// ManageDeleveryService: this tool's copy of the PDD-factory (DDDD) tool's service of the same name (part 102); no part of this tool holds it.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;


namespace jalrero.PDDOrderPrint.Service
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
            // The shops of this tool's platform (the factory tool's copy listed platform 15, Meilishuo).
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { jalrero.PDDOrderPrint.Common.SysHelper.CurrSysId });
        }


        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            return _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
