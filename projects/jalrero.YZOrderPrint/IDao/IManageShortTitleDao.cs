// IManageShortTitleDao: the Dao of the product short-title service (ManageShortTitleService, part 189), written from its calls; no part of this
// tool holds it or an implementation.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_order> GetOrder();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
    }
}
