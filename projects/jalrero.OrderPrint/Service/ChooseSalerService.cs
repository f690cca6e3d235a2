/*
 * Forwards default-address and delivery-address lookups and order saves to the DAO given to the
 * constructor, adding no checks.
 */
namespace jalrero.OrderPrint.Service
{
    using jalrero.OrderPrint.DbEntity;
    using jalrero.OrderPrint.IDao;
    using jalrero.OrderPrint.IService;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    public class ChooseSalerService : IChooseSalerService, IServiceBase
    {
        private IChooseSalerDao _chooseSalerDao;

        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            this._chooseSalerDao = chooseSalerDao;
        }

        public Bill_deliveryAddress GetDefaultAddress()
        {
            return this._chooseSalerDao.GetDefaultAddress();
        }

        public void SaveOrder(IList<Bill_order> orders)
        {
            this._chooseSalerDao.SaveOrder(orders);
        }

        /// <summary>
        /// The id is passed on as is, so what happens for an unknown id depends on the DAO.
        /// </summary>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return this._chooseSalerDao.GetDeliveryAddress(id);
        }
    }
}
