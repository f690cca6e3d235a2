// IChooseSalerService: the service of ChooseSalerPresenter (part 186), written from its calls after the Kuaishou tool's (no part holds it).
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IChooseSalerService
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
