// WriteToConsoleCallback: the receive callback that LogisticsSplitSinglePrintView hands to PrinterManager.dll's setRecvDataCallback (no part holds this module's; the tools' OrdersPrintPresenter halves declare it alike).
using System;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public delegate void WriteToConsoleCallback(IntPtr str);
}
