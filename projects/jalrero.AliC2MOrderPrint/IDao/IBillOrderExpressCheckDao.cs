// IBillOrderExpressCheckDao: no part of this tool holds it; written after the Pinduoduo order tool's IBillOrderExpressCheckDao (projects/jalrero.PDDOrderPrint/IDao/IBillOrderExpressCheckDao.cs), in this tool's namespace.
// IBillOrderExpressCheckDao: the interface of BillOrderExpressCheckDao, written from it and its callers (no part holds it).
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBillOrderExpressCheckDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
