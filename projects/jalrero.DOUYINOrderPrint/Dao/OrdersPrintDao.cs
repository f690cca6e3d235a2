// OrdersPrintDao: the dao of PrintDeleverBaseService (part 143); no part of this tool holds it, written after the Kuaishou tool's
// OrdersPrintDao with the members its caller uses: the order's sender, its products and the short titles, from this tool's database.
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao, IDaoBase
    {
        public string ToolCode { get; set; }

        public Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId)
        {
            return Session.GetEntityByKey<Bill_deliveryAddress>(deliveryAddressId);
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int orderId)
        {
            return Session.GetEntityListByWhere<Bill_orderProduct>("bill_order_id = {0} order by outerCode,productSellProperty", orderId);
        }

        public IList<Bill_itemShortName> GetAllShortName()
        {
            return Session.GetEntityListByWhere<Bill_itemShortName>("0={0}", 0);
        }
    }
}
