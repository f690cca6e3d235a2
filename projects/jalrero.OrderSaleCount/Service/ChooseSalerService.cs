/*
 * Thin service over the chooser DAO: it fetches the default delivery address or one by id and
 * saves a batch of orders, passing every call straight through with no checks or error handling.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using System.Collections.Generic;

namespace jalrero.OrderSaleCount.Service
{
    public class ChooseSalerService : IChooseSalerService
    {

        private IChooseSalerDao _chooseSalerDao;

        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            this._chooseSalerDao = chooseSalerDao;
        }
        /// <summary>
        /// »ñÈ¡Ä¬ÈÏ·¢»õÐÅÏ¢
        /// </summary>
        public Bill_deliveryAddress GetDefaultAddress() 
        {
            return _chooseSalerDao.GetDefaultAddress();
        }

        public void SaveOrder(IList<Bill_order> orders)
        {
            // The whole list goes to the DAO in one call, so null and empty handling is left to
            // it.
            _chooseSalerDao.SaveOrder(orders);
        }
        /// <summary>
        /// ¸ù¾ÝidÕÒ·¢»õÐÅÏ¢
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(int id) {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }
    }
}
