// IOrdersPrintDao: the dao interface of OrdersPrintDao (Dao/OrderDaos.cs), written with it from the services that call it (PrintDeleverBaseService registers it as its dao).
using System.Collections.Generic;
using System.Data;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        System.Collections.Generic.IList<jalrero.JdOrderPrint.DbEntity.Bill_orderProduct> GetBillOrderProducts(int orderId);
        jalrero.JdOrderPrint.DbEntity.Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        System.Collections.Generic.IList<jalrero.JdOrderPrint.DbEntity.Bill_itemShortName> GetAllShortName();
        string GetShortTitleByOnlineKey(string onlineKey, string skuOnlineKey);
    }
}
