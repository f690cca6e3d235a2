/*
 * Handles logistics-provider records per shop. Listing, deletion, saving and a duplicate-name
 * check each pass their arguments to the injected data-access object and return its result
 * unchanged.
 */
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
namespace jalrero.IxvonexOrderPrint.Service
{
    public class ManageSpDeliveryInfoService : IManageSpDeliveryInfoService
    {
        /// <summary>
        /// Assigned only in the constructor and used by all four methods.
        /// </summary>
        private IManageSpDeliveryInfoDao _ManageSpDeliveryInfoDao ;
      
        public ManageSpDeliveryInfoService(IManageSpDeliveryInfoDao manageSpDelivryInfoDao)
        {
            _ManageSpDeliveryInfoDao = manageSpDelivryInfoDao;
        }

        /// <summary>
        /// 列出物流商名称
        /// </summary>
        /// <param name="shopid"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetDeliveryNameList(int shopid, string code)
        {
            return _ManageSpDeliveryInfoDao.GetDeliveryNameList(shopid, code);
        }

        /// <summary>
        /// 删除物流商信息
        /// </summary>
        /// <param name="buyerNick"></param>
        /// <param name="billType"></param>
        /// <param name="shopid"></param>
        public void DeleteDeliveryInfo(string buyerNick, int billType, int shopid)
        {
            // Deletion is keyed by buyer nick, bill type and shop id together, all three passed as
            // given.
            _ManageSpDeliveryInfoDao.DeleteDeliveryInfo(buyerNick, billType, shopid);
        }

        /// <summary>
        /// 保存物流商信息
        /// </summary>
        /// <param name="deliveryAddress"></param>
        public void Update(Bill_deliveryAddress deliveryAddress)
        {
            _ManageSpDeliveryInfoDao.Update(deliveryAddress);
        }

        /// <summary>
        /// 检测物流商名或物流商名首字母是否和数据库中的重复
        /// </summary>
        /// <param name="spName"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public bool CheckSpNameRepeat(string spName, int shopid)
        {
            // Returns the data-access answer as is; this layer does not trim or change the case of
            // spName before the check.
            return _ManageSpDeliveryInfoDao.CheckSpNameRepeat(spName, shopid);
        }
    }
}
