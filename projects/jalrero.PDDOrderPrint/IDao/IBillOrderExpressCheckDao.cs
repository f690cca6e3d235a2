// IBillOrderExpressCheckDao: the interface of BillOrderExpressCheckDao, written from it and its callers (no part holds it).
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.IDao
{
    public interface IBillOrderExpressCheckDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
