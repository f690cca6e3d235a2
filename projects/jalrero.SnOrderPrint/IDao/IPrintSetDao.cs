// IPrintSetDao: the interface of PrintSetDao, as PrintSetService calls it (no part holds it).
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
    }
}
