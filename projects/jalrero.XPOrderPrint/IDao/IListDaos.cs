// The dao interfaces of the tool's sort setting, printer setting and order list, written from their daos and the services that take them (no
// part of this tool holds them).
using System.Collections.Generic;
using jalrero.XPOrderPrint.DbEntity;

namespace jalrero.XPOrderPrint.IDao
{
    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }

    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }

    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId, int state, string orderBy);
        IList<Bill_order> GetOrders(IList<int> ids);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        void UpdateOrder(Bill_order order);
    }
}
