// The half of OrdersPrintLogisticsPluralityService (part 070) that no part of this tool holds: Printed, the thread that LogisticsPrinted starts
// for each printer, prints that printer's express slips (print number -> orders) through the report with the orders' express template, as
// the Taobao tool's written half does (projects/jalrero.OrderPrint/Service).
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.Service
{
    public partial class OrdersPrintLogisticsPluralityService
    {
        private void Printed(object printerName)
        {
            string printer = (string)printerName;
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = _dicPrinterNameAndSinglePrint[printer];
            // One report serves every printer's thread: its record fetch reads the map of the printer being printed.
            lock (Report)
            {
                _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
                _printLogisticsBaseService.Print(Report, printer, _ordersPrintDao.GetShipTemp(dicPrintNoAndOrderList));
            }
        }
    }
}
