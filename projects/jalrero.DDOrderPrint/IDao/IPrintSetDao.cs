// IPrintSetDao: the print settings dao of PrintSetService (part 252), written from its calls (no part of this tool holds it).
using jalrero.DDOrderPrint.DbEntity;

namespace jalrero.DDOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
