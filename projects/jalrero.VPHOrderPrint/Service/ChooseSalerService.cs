/*
 * Thin service layer over IChooseSalerDao. Each method passes its arguments straight to the DAO
 * given in the constructor and returns the DAO's result unchanged, with no checks, caching or
 * transactions of its own.
 */
using System.Collections.Generic;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.Service
{
    public class ChooseSalerService : IChooseSalerService
    {
        private IChooseSalerDao _chooseSalerDao;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="chooseSalerDao"></param>
        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            this._chooseSalerDao = chooseSalerDao;
        }
        #region IChooseSalerService Members

        /// <summary>
        /// 获取默认地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerDao.GetDefaultAddress();
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // The whole list goes to the DAO in a single call, so the DAO alone decides how an
            // empty list or a partly failing save is handled.
            _chooseSalerDao.SaveOrder(orders);
        }

        /// <summary>
        /// Looks up one delivery address by id; what an unknown id yields is up to the DAO.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }

        #endregion
    }
}
