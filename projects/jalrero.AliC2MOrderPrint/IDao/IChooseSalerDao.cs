// IChooseSalerDao: no part of this tool holds it; written after the Taobao order tool's IChooseSalerDao (projects/jalrero.OrderPrint/IDao/IChooseSalerDao.cs), in this tool's namespace.
// IChooseSalerDao: the dao interface of ChooseSalerDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
