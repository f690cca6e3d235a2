// IManageDeleveryDao: the dao interface of this tool's ManageDeleveryDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using jalrero.PelvaRix.IDao;
using jalrero.PelvaRix.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PelvaRix.IDao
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
