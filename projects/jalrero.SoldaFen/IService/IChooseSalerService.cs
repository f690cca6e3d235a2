// IChooseSalerService: the service interface of ChooseSalerService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.SoldaFen.IDao;
using jalrero.SoldaFen.DbEntity;

namespace jalrero.SoldaFen.IService
{
    public interface IChooseSalerService
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
