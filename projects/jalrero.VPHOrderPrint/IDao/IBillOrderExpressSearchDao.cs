// IBillOrderExpressSearchDao: the interface of BillOrderExpressSearchDao, written from it and its callers (no part holds it).
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.VPHOrderPrint.IDao
{
    public interface IBillOrderExpressSearchDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
