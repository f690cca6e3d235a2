// OrdersPrintLogisticsPluralityService.Printed: the print run of one printer's waybills that LogisticsPrinted calls for each printer of its map,
// which no part holds; written from the class's fields and its single-print sibling (OrdersPrintLogisticsSingleService): cainiao orders go to the
// cloud print service, the others through the report of the orders' shipping template.
using System.Collections.Generic;
using System.Linq;
using grproLib;
using jalrero.OrderPrint.DbEntity;

namespace jalrero.OrderPrint.Service
{
    public partial class OrdersPrintLogisticsPluralityService
    {
        /// <summary>
        /// Prints the waybills of one printer (the map's key): its orders grouped by waybill number; a failure of the cloud print
        /// service comes back in message.
        /// </summary>
        private void Printed(string printerName, ref string message)
        {
            _dicPrintNoAndOrderList = _dicPrinterNameAndSinglePrint[printerName];
            IList<Bill_order> first = _dicPrintNoAndOrderList.Values.FirstOrDefault(orders => orders.Count > 0);
            if (first == null)
            {
                return;
            }
            if (first[0].IsCaiNiaoPrint)
            {
                Dictionary<string, IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>> cainiaoOrders = _dicPrintNoAndOrderList.ToDictionary(
                    group => group.Key, group => (IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>)group.Value.Select(ConvertToCommonOrder).ToList());
                _caiNiaoPrintSetService.CaiNiaoPrintNew(cainiaoOrders, true, printerName, 1, ref message);
                return;
            }
            if (Report == null)
            {
                Report = new GridppReport();
                Report.FetchRecord += Report_FetchRecord;
            }
            _printLogisticsBaseService.Print(Report, printerName, _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList));
        }
    }
}
