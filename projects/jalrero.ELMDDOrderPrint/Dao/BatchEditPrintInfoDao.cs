// BatchEditPrintInfoDao: the print-info dao that BatchSendItemService is handed (no part of this tool holds it); the service calls none of its members.
using jalrero.ELMDDOrderPrint.IDao;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {
    }
}
