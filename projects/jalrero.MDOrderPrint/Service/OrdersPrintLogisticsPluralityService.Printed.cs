// The half of OrdersPrintLogisticsPluralityService that no part holds: printing the express slips of one printer's orders, e-waybills through
// the cloud print service (as OrdersPrintLogisticsSingleService does, platform 32) and the other templates through the report; written after
// the Kuaishou tool's (projects/jalrero.KSOrderPrint/Service/OrdersPrintLogisticsPluralityService.Printed.cs).
using System.Collections.Generic;
using System.Linq;
using jalrero.MDOrderPrint.DbEntity;

namespace jalrero.MDOrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService
    {
        /// <summary>
        /// Prints the express slips that LogisticsPrinted handed for one printer (print number -> orders).
        /// </summary>
        private void Printed(string printerName, ref string message)
        {
            Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList = _dicPrinterNameAndSinglePrint[printerName];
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
                _caiNiaoPrintSetService.CaiNiaoPrintNew(orders, true, printerName, 32, ref message);
                return;
            }
            _printLogisticsBaseService.Print(Report, printerName, _ordersPrintDao.GetShipTemp(dicPrintNoAndOrderList));
        }
    }
}
