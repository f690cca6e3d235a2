// ManageDeleveryService: no part of this tool holds it; written after the 1688 order tool's ManageDeleveryService (projects/jalrero.IxvonexOrderPrint/Service/ManageDeleveryService.cs), in this tool's namespace.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using jalrero.AliC2MOrderPrint.Common;


namespace jalrero.AliC2MOrderPrint.Service
{


    /// <summary>
    ///收货地址模板管理
    /// </summary>
    public class ManageDeleveryService : IManageDeleveryService, IServiceBase
    {
        /// <summary>
        /// Address storage goes through this DAO; only GetSysShop reads shop data elsewhere.
        /// </summary>
        private IManageDeleveryDao _manageDeleveryDao;
        public ManageDeleveryService(IManageDeleveryDao manageDeleveryDao)
        {
            _manageDeleveryDao = manageDeleveryDao;
        }

        /// <summary>
        /// 查询未删除的发货地址，
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            // The doc comment says deleted addresses are left out.
            return _manageDeleveryDao.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 逻辑删除发货地址
        /// </summary>
        /// <param name="id"></param>
        public void Delete(int id)
        {
            // Logical delete per the doc comment, so the row stays in the database.
            _manageDeleveryDao.Delete(id);
        }
        /// <summary>
        /// 设置默认
        /// </summary>
        /// <param name="id"></param>
        public void SetDefult(int id)
        {
            // Marks the address with this id as default; how other defaults are handled is up to
            // the DAO.
            _manageDeleveryDao.SetDefult(id);
        }

        /// <summary>
        /// 编辑发货信息，查询单条发货信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetBillDeliveryAddress(int id)
        {
            return _manageDeleveryDao.GetBillDeliveryAddress(id);

        }

        /// <summary>
        ///更新或保存 发货信息
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress)
        {
            _manageDeleveryDao.UpdateOrInsertDeliveryAddresses(billDeliveryAddress);
        }

        /// <summary>
        /// 查询授权网店
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetSysShop()
        {
            // Only shops of the current system id are returned.
            return ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
        }

        public Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId)
        {
            // Returns the delivery address stored for this shop, as the DAO provides it.
            return _manageDeleveryDao.GetDeliveryInfoByShopId(shopId);
        }
    }
}
