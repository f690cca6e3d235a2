// IOrdersPrintDao: the data access that PrintDeleverBaseService (part 255) takes; no part of this tool holds it or an implementer, written from its calls.
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_itemShortName> GetAllShortName();
    }
}
