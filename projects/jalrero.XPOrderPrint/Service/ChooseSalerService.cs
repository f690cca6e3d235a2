/*
 * Thin pass-through to the DAO for choosing the sender: it reads the default or a specific
 * delivery address by id and saves a list of orders. It has no checks or error handling of its
 * own.
 */
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.XPOrderPrint.Service
{
    public class ChooseSalerService : IChooseSalerService
    {
        private IChooseSalerDao _chooseSalerDao;

        public ChooseSalerService(IChooseSalerDao chooseSalerDao)
        {
            _chooseSalerDao = chooseSalerDao;
        }
        public Bill_deliveryAddress GetDefaultAddress()
        {
           return _chooseSalerDao.GetDefaultAddress();
        }

        public void SaveOrder(IList<Bill_order> orders)
        {
             _chooseSalerDao.SaveOrder(orders);
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerDao.GetDeliveryAddress(id);
        }
    }
}
