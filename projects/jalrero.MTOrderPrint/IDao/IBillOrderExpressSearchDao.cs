// IBillOrderExpressSearchDao: the interface of BillOrderExpressSearchDao, written from it and its callers (no part holds it).
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.MTOrderPrint.IDao
{
    public interface IBillOrderExpressSearchDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
