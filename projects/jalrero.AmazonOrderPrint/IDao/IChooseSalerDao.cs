// IChooseSalerDao: the dao interface its Amazon callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no Amazon part holds it (its implementations are in part 003).
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;

namespace jalrero.AmazonOrderPrint.IDao
{
    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
