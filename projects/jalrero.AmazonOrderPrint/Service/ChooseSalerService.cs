/*
 * Passes the default delivery address, an address by id, and saving of orders straight to
 * IChooseSalerDao, adding no logic of its own.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;

namespace jalrero.AmazonOrderPrint.Service
{
    public class ChooseSalerService : IChooseSalerService
    {
        private IChooseSalerDao _chooseSalerDao;
        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            _chooseSalerDao = chooseSalerDao;
        }
        #region IChooseSalerService 成员

        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerDao.GetDefaultAddress();
        }

        public void SaveOrder(IList<Bill_order> orders)
        {
            // The whole list goes to the DAO in one call; how an empty or null list is handled is
            // up to the DAO.
            _chooseSalerDao.SaveOrder(orders);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }
        #endregion
    }
}
