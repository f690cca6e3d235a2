// IBillOrderExpressSearchDao: the interface of BillOrderExpressSearchDao, written from it and its callers (no part holds it).
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.IDao
{
    public interface IBillOrderExpressSearchDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
