// IChooseSalerDao: written from its implementer ChooseSalerDao (its public members).
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(System.Collections.Generic.IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
