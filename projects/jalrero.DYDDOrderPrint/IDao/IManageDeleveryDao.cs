// IManageDeleveryDao: the interface of ManageDeleveryDao, written from its implementer (its public members).
using System;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.IDao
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
