// ChooseSalerService: no part of this tool holds it; written after the Taobao order tool's ChooseSalerService (projects/jalrero.OrderPrint/Service/ChooseSalerService.cs), in this tool's namespace.
namespace jalrero.AliC2MOrderPrint.Service
{
    using jalrero.AliC2MOrderPrint.DbEntity;
    using jalrero.AliC2MOrderPrint.IDao;
    using jalrero.AliC2MOrderPrint.IService;
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;

    /// <summary>
    /// Passes sender address reads and order saves straight through to the DAO.
    /// </summary>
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

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return this._chooseSalerDao.GetDeliveryAddress(id);
        }
    }
}
