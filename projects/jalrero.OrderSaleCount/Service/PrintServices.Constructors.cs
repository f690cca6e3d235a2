// What the print services of part 066 take and make but no part of this tool holds: the constructors of OrdersPrintDeliveryService and
// OrdersPrintLogisticsSingleService (handed their dao and base services, making their report, whose records their Report_FetchRecord fills,
// as the Taobao tool's copies in part 136 do), and the half of OrdersPrintLogisticsPluralityService that prints one printer's express slips
// (Printed, which LogisticsPrinted starts on a thread per printer) and previews them, after the Taobao tool's written one
// (projects/jalrero.OrderPrint/Service/OrdersPrintLogisticsPluralityService.Printed.cs).
using System.Collections.Generic;
using System.Linq;
using grproLib;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.Service
{
    public partial class OrdersPrintDeliveryService
    {
        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
    }

    public partial class OrdersPrintLogisticsSingleService
    {
        public OrdersPrintLogisticsSingleService(IOrdersPrintDao ordersPrintDao, IPrintLogisticsBaseService printLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printLogisticsBaseService = printLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
    }

    public partial class OrdersPrintLogisticsPluralityService
    {
        /// <summary>
        /// Prints the express slips that LogisticsPrinted handed for one printer (print number -> orders).
        /// </summary>
        private void Printed(object printerName)
        {
            Print(_dicPrinterNameAndSinglePrint[(string)printerName], (string)printerName, true);
        }

        /// <summary>
        /// 物流打印预览（打印机取第一张单的打印机）
        /// </summary>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList)
        {
            Bill_order first = dicPrintNoAndOrderList.Values.Where(l => l != null && l.Count > 0).Select(l => l[0]).FirstOrDefault();
            if (first != null)
            {
                Print(dicPrintNoAndOrderList, first.Logisticsprinter, false);
            }
        }

        private void Print(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string printerName, bool isPrint)
        {
            Bill_order first = dicPrintNoAndOrderList.Values.Where(l => l != null && l.Count > 0).Select(l => l[0]).FirstOrDefault();
            if (first == null)
            {
                return;
            }
            if (Report == null)
            {
                Report = new GridppReport();
                Report.FetchRecord += Report_FetchRecord;
            }
            // The report's record fetch reads this map.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            if (first.IsCaiNiaoPrint)
            {
                _caiNiaoPrintSetService.CaiNiaoPrint(dicPrintNoAndOrderList, isPrint, printerName);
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
