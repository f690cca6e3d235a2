// IChooseSalerDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the members of the Mengtui order tool's IChooseSalerDao that they call.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
