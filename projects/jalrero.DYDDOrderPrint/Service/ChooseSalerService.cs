// ChooseSalerService: no part of this tool holds it; this tool's copy of the Kuaishou tool's (part 109), in this tool's namespace.
using System.Collections.Generic;
using System.Collections;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.Service
{
    /// <summary>
    /// Passes default and per-id delivery address lookups and order saves to the DAO, without
    /// checking them.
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
