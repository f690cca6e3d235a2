// IManageDeleveryDao: written from its implementer (ManageDeleveryDao.cs), the members it offers publicly.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using RenrafenDataUtil;
using System.Collections.Generic;
using System;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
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
