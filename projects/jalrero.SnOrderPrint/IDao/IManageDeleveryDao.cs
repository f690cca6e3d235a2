// IManageDeleveryDao: the interface of ManageDeleveryDao (projects/jalrero.SnOrderPrint/Dao/ManageDeleveryDao.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IManageDeleveryDao
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
        Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId);
    }
}
