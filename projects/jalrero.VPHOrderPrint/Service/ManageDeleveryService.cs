/*
 * Manages shipper addresses: listing them, fetching one by id, adding or changing one, deleting
 * one and setting the default. Each of these is a straight call to the injected
 * IManageDeleveryDao. GetSysShop is the only method that does not use the DAO; it returns the shop
 * list for a fixed system id from ToolServer.ShopData.
 */
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.ApiClient.Models.Express.Order;
using Renrafen.CommonUtil;

namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// 管理发货人Service
    /// </summary>
    public class ManageDeleveryService : IManageDeleveryService
    {
        /// <summary>
        /// Set only by the constructor and used by every address method.
        /// </summary>
        private IManageDeleveryDao _manageDeleveryDao;

        /// <summary>
        /// 构造方法获取dao
        /// </summary>
        /// <param name="manageDeleveryDao"></param>
        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        /// 获取发货人信息
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 删除发货人信息
        /// </summary>
        /// <param name="Id"></param>
        public void Delete(int id)
        {
            // Removes a record by id only; nothing here checks whether it is the current default.
            _manageDeleveryDao.Delete(id);
        }

        /// <summary>
        /// 设置默认发货人
        /// </summary>
        /// <param name="Id"></param>
        public void SetDefult(int id)
        {
            // Only the id is passed, so any change to the previous default is left to the DAO.
            _manageDeleveryDao.SetDefult(id);
        }

        #region billDeliveryAddress

        /// <summary>
        /// 获取发货人信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }

        /// <summary>
        /// 修改或插入发货人信息
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        /// <returns></returns>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // One call covers both cases, and the DAO decides whether to insert or update.
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        /// <summary>
        /// 获取店铺类型
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.IList<BeanWithImg> GetSysShop()
        {
            // Same system id as the download service's shop list, but without the leading
            // all-shops entry.
            System.Collections.Generic.IList<Renrafen.CommonUtil.BeanWithImg> beanWithImgList = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 19 });
            return beanWithImgList;
        }

        #endregion
    }
}
