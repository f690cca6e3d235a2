// IBillOrderExpressCheckDao: the interface of BillOrderExpressCheckDao, written from it and its callers (no part holds it).
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.MTOrderPrint.IDao
{
    public interface IBillOrderExpressCheckDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
