// The print stores that the download and the ship services are given and do not call (IOrdersPrintDao, IBatchEditPrintInfoDao): no part of
// this tool holds them; their members are those of the print and print-info services, which are left out.
using jalrero.ZZPTOrderPrint.IDao;

namespace jalrero.ZZPTOrderPrint.Dao
{
    public class OrdersPrintDao : CommonBaseDao, IOrdersPrintDao
    {
    }

    public class BatchEditPrintInfoDao : CommonBaseDao, IBatchEditPrintInfoDao
    {
    }
}
