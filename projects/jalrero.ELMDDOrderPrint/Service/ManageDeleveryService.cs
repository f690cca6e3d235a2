/*
 * Manages shipping addresses by passing list, lookup, delete, set-default and upsert calls
 * directly to the injected DAO, and supplies the shop list for the current system from the shared
 * tool server.
 */
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using jalrero.ELMDDOrderPrint.Common;
using Renrafen.ToolBox.Tool.ToolData;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class ManageDeleveryService : IManageDeleveryService
    {
        private IManageDeleveryDao _manageDeleveryDao;
        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }
        /// <summary>
        /// 获取发货地址列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
          // No filtering or sorting is done here; the DAO decides which addresses are returned and
          // in what order.
          return  _manageDeleveryDao.GetBillDeliveryAddressesList();
        }
        /// <summary>
        /// 删除发货地址
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }
        /// <summary>
        /// 设置默认
        /// </summary>
        /// <param name="id"></param>
        public void SetDefult(int id)
        {
            // Which other addresses lose default status is decided in the DAO, not here.
            _manageDeleveryDao.SetDefult(id);
        }
        /// <summary>
        /// 根据Id查找发货地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }
        /// <summary>
        /// 更新或插入
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
           // Choosing between an update and an insert is left to the DAO.
           _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }
        /// <summary>
        /// 获取店铺列表
        /// </summary>
        /// <returns></returns>
        public IList<Renrafen.CommonUtil.BeanWithImg> GetSysShop()
        {
            // Only shops of the current system id are requested, as a one-element array.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
        }

        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // Looks up the address tied to a shop id, using the DAO's own rule for picking it.
            return _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
