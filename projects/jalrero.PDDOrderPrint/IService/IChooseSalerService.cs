// IChooseSalerService: the interface of ChooseSalerService, written from it (no part holds it).
using System.Collections.Generic;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IDao;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IChooseSalerService
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
