// IBillOrderExpressCheckDao: the interface of BillOrderExpressCheckDao, which BillOrderExpressCheckService calls (no part holds it).
using jalrero.ELMDDOrderPrint.DbEntity;

namespace jalrero.ELMDDOrderPrint.IDao
{
    public interface IBillOrderExpressCheckDao
    {
        void UpdateLogisticsMessage(Bill_order order);
    }
}
