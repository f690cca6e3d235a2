/*
 * Manages pick-up addresses by passing list, read, delete, set-default and save calls straight to
 * the delivery address DAO. It also lists the shops of the current system through the shared
 * ToolServer shop data.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.CCJOrderPrint.Common;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 取件地址设置（收货信息）服务类
    /// </summary>
    public class ManageDeleveryService : IManageDeleveryService
    {
        /// <summary>
        /// Assigned once by the constructor; every address method here delegates to it.
        /// </summary>
        private IManageDeleveryDao _manageDeleveryDao;
        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        /// 获取记录列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 删除取件地址
        /// </summary>
        /// <param name="id">取件地址主键</param>
        public void Delete(int id)
        {
            _manageDeleveryDao.Delete(id);
        }

        /// <summary>
        /// 设置为默认取件地址
        /// </summary>
        /// <param name="id">取件地址主键</param>
        public void SetDefult(int id)
        {
            _manageDeleveryDao.SetDefult(id);
        }
        /// <summary>
        /// 获取单个发货设置（取货地址）
        /// </summary>
        /// <param name="id">发货设置（取货地址）主键</param>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);
        }
        /// <summary>
        /// 保存更新取件地址 
        /// </summary>
        /// <param name="billDeliveryAddress">发货设置实体</param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            // Insert or update is decided inside the DAO call; the service passes the entity
            // through unchanged.
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        /// <summary>
        /// 得到店铺列表
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysShop()
        {
            // Queries shops for the single system id SysHelper.CurrSysId, so shops of other
            // systems are not returned. Unlike OrderListService.GetShop, no all-shops entry is
            // added.
            return ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
        }
    }
}
