// IPrintSetDao, IShipTemplateDao and IOrderListDao: the Daos that this tool's services (part 057: PrintSetService, and the order list service
// that IxvonexApiService takes) are given; no part of this tool holds them. Written after the Haoshiqi and Beike tools' interfaces, with the
// members their callers use (PrintSetService keeps its ship-template Dao and calls none of it).
using System.Collections.Generic;
using jalrero.MLSOrderPrint.DbEntity;

namespace jalrero.MLSOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }

    public interface IShipTemplateDao
    {
    }

    public interface IOrderListDao
    {
        IList<Bill_order> GetOrderList(int shopId);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
    }
}
