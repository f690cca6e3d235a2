// IBillOrderExpressSearchDao: no part of this tool holds it; written after the Pinduoduo order tool's IBillOrderExpressSearchDao (projects/jalrero.PDDOrderPrint/IDao/IBillOrderExpressSearchDao.cs), in this tool's namespace.
// IBillOrderExpressSearchDao: the interface of BillOrderExpressSearchDao, written from it and its callers (no part holds it).
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBillOrderExpressSearchDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
