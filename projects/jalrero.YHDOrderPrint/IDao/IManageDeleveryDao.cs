// IManageDeleveryDao: the interface of ManageDeleveryDao (projects/jalrero.YHDOrderPrint/Dao/ManageDeleveryDao.cs), written from that implementer; no part holds it.
using System.Data;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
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
