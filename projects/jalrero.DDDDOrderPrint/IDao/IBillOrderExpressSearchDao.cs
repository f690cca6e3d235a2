// IBillOrderExpressSearchDao: the interface of BillOrderExpressSearchDao, written from it and its callers (no part holds it).
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IBillOrderExpressSearchDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
