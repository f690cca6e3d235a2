// IChooseSalerDao: the dao interface of ChooseSalerDao, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no part of this tool holds it.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;

namespace jalrero.TalvoVia.IDao
{
    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
