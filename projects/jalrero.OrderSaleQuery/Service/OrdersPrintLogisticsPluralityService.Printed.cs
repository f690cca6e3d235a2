// The half of OrdersPrintLogisticsPluralityService (part 070) that no part of this tool holds: Printed, the thread that LogisticsPrinted starts
// for each printer, prints that printer's express slips (print number -> orders) through the report with the orders' express template, as
// the Taobao tool's written half does (projects/jalrero.OrderPrint/Service); LogisticsPrintedView previews them (the print presenter calls it),
// after the sale statistics tool's (projects/jalrero.OrderSaleCount/Service/PrintServices.Constructors.cs).
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// 物流打印预览（打印机取第一张单的打印机）
        /// </summary>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            Bill_order first = dicPrintNoAndOrderList.Values.Where(l => l != null && l.Count > 0).Select(l => l[0]).FirstOrDefault();
            if (first == null)
            {
                return;
            }
            lock (Report)
            {
                _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
                _printLogisticsBaseService.PrintView(Report, first.Logisticsprinter, _ordersPrintDao.GetShipTemp(dicPrintNoAndOrderList));
            }
        }
    }
}
