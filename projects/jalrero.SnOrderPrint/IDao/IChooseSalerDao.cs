// IChooseSalerDao: the interface of ChooseSalerDao (projects/jalrero.SnOrderPrint/Dao/ChooseSalerDao.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IChooseSalerDao
    {
        Bill_deliveryAddress GetDefaultAddress();
        void SaveOrder(IList<Bill_order> orders);
        Bill_deliveryAddress GetDeliveryAddress(int id);
    }
}
