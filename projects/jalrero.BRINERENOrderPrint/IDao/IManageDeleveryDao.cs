// IManageDeleveryDao: the interface of ManageDeleveryDao, written from that implementer (no part of this tool holds it).
using Renrafen.CommonUtil;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.BRINERENOrderPrint.IDao
{
    public interface IManageDeleveryDao
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }
}
