// IManageDeleveryDao: the dao interface its KS callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no KS part holds it or its implementation.
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IDao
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
