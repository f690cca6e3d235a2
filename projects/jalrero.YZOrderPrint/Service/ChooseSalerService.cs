// ChooseSalerService: the sender choice of the print dialogs; no part of this tool holds it, taken from the order query tool's copy (070_jalreroOrderSaleQueryService).
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Service
{
    /// <summary>
    /// Passes default-address, address lookup and order-save calls straight to the DAO.
    /// </summary>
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
