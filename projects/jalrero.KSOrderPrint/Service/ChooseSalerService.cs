/*
 * Gets the default or a specific delivery address by id and saves a batch of orders. Each call is
 * delegated directly to the injected DAO, with no checks added here.
 */
using System.Collections.Generic;
using System.Collections;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Interface;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Service
{
    public class ChooseSalerService : IChooseSalerService, IServiceBase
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
