// IBillOrderExpressCheckDao: the interface of BillOrderExpressCheckDao, written from it and its callers (no part holds it).
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IBillOrderExpressCheckDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
