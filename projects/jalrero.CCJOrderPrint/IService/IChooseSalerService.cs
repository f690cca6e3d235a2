// IChooseSalerService: the interface of ChooseSalerService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.DbEntity;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IChooseSalerService
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
