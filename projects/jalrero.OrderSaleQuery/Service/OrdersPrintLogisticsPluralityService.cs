/*
 * Prints logistics slips for several printers by starting one background thread per printer key.
 * Report records are supplied through a FetchRecord handler wired in the constructor, which looks
 * up the ship template before handing off to the base print service.
 */
using System.Collections.Generic;
using jalrero.Common;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleQuery.DbEntity;
using grproLib;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Service
{
    public partial class OrdersPrintLogisticsPluralityService : IOrdersPrintLogisticsPluralityService, IServiceBase
    {
        private IPrintLogisticsBaseService _printLogisticsBaseService;
        readonly GridppReport Report;

        /// <summary>
        /// 物流单打印页KEY:物流单号 VALUE:订单列表
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        /// <summary>
        /// 按物流打印机打印(多物流)key:物流名 value(dic key:物流单号 value:订单集合)
        /// </summary>
        private Dictionary<string, Dictionary<string, IList<Bill_order>>> _dicPrinterNameAndSinglePrint;

        private IOrdersPrintDao _ordersPrintDao;

        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;

        public OrdersPrintLogisticsPluralityService(IOrdersPrintDao OrdersPrintDao, IPrintLogisticsBaseService _PrintLogisticsBaseService,ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = OrdersPrintDao;
            _printLogisticsBaseService = _PrintLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            // The report is created once and its FetchRecord event is subscribed here, so every
            // fetch on this instance goes through Report_FetchRecord.
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
        /// <summary>
        /// 物流打印机
        /// </summary>
        public void LogisticsPrinted(Dictionary<string, Dictionary<string, IList<Bill_order>>> dicPrinterNameAndSinglePrint)
        {
            // Stored before any thread starts, so the field is already set when the first Printed
            // call runs.
            _dicPrinterNameAndSinglePrint = dicPrinterNameAndSinglePrint;
            foreach (var key in dicPrinterNameAndSinglePrint.Keys)
            {
                //循环打印
                var thread1 = new System.Threading.Thread(Printed) { IsBackground = true };
                // Each thread runs Printed with one printer-name key.
                thread1.Start(key);
                // Blocks the caller for 3000 ms after each start. With two printers the call takes
                // about six seconds, and the starts are spaced apart.
                System.Threading.Thread.Sleep(3000);
            }
        }

        private void Report_FetchRecord()
        {
            // The template is looked up from whatever _dicPrintNoAndOrderList holds at fetch time.
            // The report, that map and the template then go to the base service together.
            Sys_shipTemplate _shipTemp = _ordersPrintDao.GetShipTemp(_dicPrintNoAndOrderList);
            _printLogisticsBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList, _shipTemp);
        }
    }
}
