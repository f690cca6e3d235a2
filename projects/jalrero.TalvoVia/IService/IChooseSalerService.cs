// IChooseSalerService: the service interface of ChooseSalerService, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.IService
{
    public interface IChooseSalerService
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
