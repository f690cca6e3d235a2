/*
 * Service for choosing a sender when saving orders: it reads the default sender address, looks up
 * one delivery address by id and saves a batch of orders, passing each call straight to the DAO
 * received in the constructor without checks or changes.
 */
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;

namespace jalrero.DDDDOrderPrint.Service
{
    public class ChooseSalerService : IChooseSalerService
    {
        private IChooseSalerDao _chooseSalerDao;

        //默认构造方法
        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            _chooseSalerDao = chooseSalerDao;
        }
        #region IChooseSalerService 成员
        /// <summary>
        /// 获取到默认发件人信息
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerDao.GetDefaultAddress();
        }
        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // The whole list goes to the DAO in one call; how an empty or null list is treated is
            // left to the DAO.
            _chooseSalerDao.SaveOrder(orders);
        }

        /// <summary>
        /// 通过Id查询收件人信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }
        #endregion
    }
}
