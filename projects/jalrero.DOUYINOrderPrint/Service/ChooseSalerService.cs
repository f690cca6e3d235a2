// ChooseSalerService: the service of ChooseSalerPresenter; no part of this tool holds it. Each call goes to part 114's ChooseSalerDao
// (the default sender, a sender, the orders' chosen senders saved), as the Kuaishou tool's ChooseSalerService does.
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class ChooseSalerService : IChooseSalerService, IServiceBase
    {
        private readonly IChooseSalerDao _chooseSalerDao;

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
