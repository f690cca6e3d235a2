/*
 * Passes delivery address lookups and order saving straight to IChooseSalerDao, with no checks or
 * changes in between.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.DbEntity;

namespace jalrero.CCJOrderPrint.Service
{
    public class ChooseSalerService : IChooseSalerService
    {
        private IChooseSalerDao _chooseSalerDao;

        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            this._chooseSalerDao = chooseSalerDao;
        }

        #region IChooseSalerService 成员

        /// <summary>
        /// Takes no id. Which address counts as the default is decided by the DAO.
        /// </summary>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerDao.GetDefaultAddress();
        }

        /// <summary>
        /// The whole order list is handed over in one call.
        /// </summary>
        public void SaveOrder(IList<Bill_order> orders)
        {
            _chooseSalerDao.SaveOrder(orders);
        }

        /// <summary>
        /// Fetches one delivery address by its id.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }

        #endregion
    }
}
