// IPrintSetService: the print-setting service that ToolPresenter (part 162) is given and the print dialogs ask for the printers, written from
// those callers after the Kuaishou tool's interface (no part of this tool holds it).
using System.Collections.Generic;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IPrintSetService
    {
        List<string> GetCurrentPrinters();
    }
}
