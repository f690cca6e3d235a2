// IBillOrderExpressCheckDao: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// IBillOrderExpressCheckDao: no part of this tool holds it; written after the Pinduoduo order tool's IBillOrderExpressCheckDao (projects/jalrero.PDDOrderPrint/IDao/IBillOrderExpressCheckDao.cs), in this tool's namespace.
// IBillOrderExpressCheckDao: the interface of BillOrderExpressCheckDao, written from it and its callers (no part holds it).
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.KSOrderPrint.IDao
{
    public interface IBillOrderExpressCheckDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
