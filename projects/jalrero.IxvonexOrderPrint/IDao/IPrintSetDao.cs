// IPrintSetDao: the dao interface of PrintSetService, written like the Kuaishou tool's; no part of this tool holds it.
using jalrero.IxvonexOrderPrint.DbEntity;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
