// IManageShortTitleDao: the dao interface of this tool's ManageShortTitleDao, written from it (no part holds it).
using System.Collections.Generic;
using jalrero.SoldaFen.DbEntity;

namespace jalrero.SoldaFen.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        IList<Bill_order> GetOrder();
    }
}
