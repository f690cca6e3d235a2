// IOrdersPrintDao: the dao of PrintDeleverBaseService (part 143), written from its calls after the Kuaishou tool's (no part holds it).
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        IList<Bill_itemShortName> GetAllShortName();
    }
}
