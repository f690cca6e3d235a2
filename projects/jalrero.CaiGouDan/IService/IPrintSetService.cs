// IPrintSetService: the printer settings service that OrderListPresenter, ToolPresenter and ChoosePrinterAndTmpPresenter take; no part of this tool holds it or an implementer, written from their calls (the Taobao tool's copy, part 136, has the same member).
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IPrintSetService
    {
        Bill_printSet GetPrintSet();
        void SavePrintSet(Bill_printSet entity);
    }
}
