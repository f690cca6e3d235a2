// IPrintSetDao: no part of this tool holds it; written after the Amazon tool's IPrintSetDao (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// IPrintSetDao: the dao interface its callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no part of this tool holds it (the Amazon tool's implementations, which this tool's follow, are in part 003).
using jalrero.Common;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
