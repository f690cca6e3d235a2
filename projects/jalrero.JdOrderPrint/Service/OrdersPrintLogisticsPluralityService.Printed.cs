// The half of OrdersPrintLogisticsPluralityService that no part holds: printing and previewing the express slips of one printer's orders,
// e-waybills through the cloud print service (as OrdersPrintLogisticsSingleService does) and the other templates through the report;
// written after the Taobao tool's (projects/jalrero.OrderPrint/Service/OrdersPrintLogisticsPluralityService.Printed.cs).
using System.Collections.Generic;
using System.Linq;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService
    {
        /// <summary>
        /// Prints the express slips that LogisticsPrinted handed for one printer (print number -> orders).
        /// </summary>
        private void Printed(string printerName, ref string message)
        {
            Print(_dicPrinterNameAndSinglePrint[printerName], printerName, true, ref message);
        }

        /// <summary>
        /// 物流打印预览（打印机取第一张单的打印机）
        /// </summary>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, out string message)
        {
            message = string.Empty;
            Bill_order first = dicPrintNoAndOrderList.Values.Where(l => l != null && l.Count > 0).Select(l => l[0]).FirstOrDefault();
            if (first != null)
            {
                Print(dicPrintNoAndOrderList, first.Logisticsprinter, false, ref message);
            }
        }

        private void Print(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string printerName, bool isPrint, ref string message)
        {
            Bill_order first = dicPrintNoAndOrderList.Values.Where(l => l != null && l.Count > 0).Select(l => l[0]).FirstOrDefault();
            if (first == null)
            {
                return;
            }
            // The report's record fetch reads this map.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            if (first.IsCaiNiaoPrint && (first.Logisticsprinttmpname ?? string.Empty).Contains("电子面单"))
            {
                Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> orders = new Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>>();
                foreach (string printNo in dicPrintNoAndOrderList.Keys)
                {
                    orders.Add(printNo, dicPrintNoAndOrderList[printNo].Select(ConvertToCommonOrder).ToList());
                }
                _caiNiaoPrintSetService.CaiNiaoPrintNew(orders, isPrint, printerName, SysHelper.CurrSysId, ref message);
                return;
            }
            Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate shipTemp = _ordersPrintDao.GetShipTemp(dicPrintNoAndOrderList);
            if (isPrint)
            {
                _printLogisticsBaseService.Print(Report, printerName, shipTemp);
            }
            else
            {
                _printLogisticsBaseService.PrintView(Report, printerName, shipTemp);
            }
        }
    }
}
