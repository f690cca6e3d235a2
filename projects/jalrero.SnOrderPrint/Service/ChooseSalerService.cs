/*
 * Supports choosing a return address by forwarding each call unchanged to the DAO given to the
 * constructor. It looks up the default address or an address by id, and saves orders.
 */
using System.Collections.Generic;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 选择退货地址服务
    /// </summary>
    public class ChooseSalerService : IChooseSalerService
    {
        #region 变量

        /// <summary>
        /// 选择退货地址数据层
        /// </summary>
        private IChooseSalerDao _chooseSalerDao;
        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="chooseSalerDao">选择退货地址数据层</param>
        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            _chooseSalerDao = chooseSalerDao;
        }
        #endregion

        #region 实现 IChooseSalerService 接口
        /// <summary>
        /// 获取默认退货地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            // No fallback address is applied here when the DAO finds none.
            return _chooseSalerDao.GetDefaultAddress();
        }

        /// <summary>
        /// 修改订单
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // The orders go to the DAO as given, with no check for a null or empty list.
            _chooseSalerDao.SaveOrder(orders);
        }

        /// <summary>
        /// 根据发货地Id 获取 发货地址
        /// </summary>
        /// <param name="id">发货地Id</param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            // The id is passed through unvalidated.
            return _chooseSalerDao.GetDeliveryAddress(id);
        }

        #endregion


    }
}
