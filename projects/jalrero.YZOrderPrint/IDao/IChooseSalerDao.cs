// IChooseSalerDao: the interface of ChooseSalerDao (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void SaveDeliveryAddress(Bill_deliveryAddress address);
        void DeleteDeliveryAddress(int id);
    }
}
