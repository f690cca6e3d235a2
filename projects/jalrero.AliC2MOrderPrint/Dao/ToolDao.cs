// ToolDao: the indexes of bill_order on its print batch/page and on its waybill number, in this tool's (SQLite) database; no part holds it,
// written from OrderListService's calls after the 1688 tool's ToolDao (part 207), which makes the same indexes on SQL Server.
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.Dao
{
    public class ToolDao : CommonBaseDao, IToolDao
    {
        public void InsertPrintIndexForBillOrder()
        {
            Session.ExecuteNonQuery("create index if not exists printBatchTime on bill_order (printBatchTime)");
            Session.ExecuteNonQuery("create index if not exists printPageIndex on bill_order (printPageIndex)");
        }

        public void InsertLogisticsIndexForBillOrder()
        {
            Session.ExecuteNonQuery("create index if not exists logisticsNo on bill_order (logisticsNo)");
        }
    }
}
