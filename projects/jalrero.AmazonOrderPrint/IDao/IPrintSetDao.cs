// IPrintSetDao: the dao interface its Amazon callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no Amazon part holds it (its implementations are in part 003).
using Renrafen.ToolBox.AQD;
using Renrafen.ToolBox.Winform;
using Renrafen.ToolBox.SzShopAPI;
using jalrero.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.Common.Exceptions;

namespace jalrero.AmazonOrderPrint.IDao
{
    public interface IPrintSetDao
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
