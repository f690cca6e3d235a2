// IBillOrderExpressCheckDao: the interface of BillOrderExpressCheckDao, written from it and its callers (no part holds it).
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.VPHOrderPrint.IDao
{
    public interface IBillOrderExpressCheckDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
