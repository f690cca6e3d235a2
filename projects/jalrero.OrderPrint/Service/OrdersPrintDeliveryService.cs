/*
 * Prints or previews delivery documents through one report object created per service instance.
 * Each public call stores the caller's dictionary in a field and then asks the base print service
 * to print or preview. When the report raises FetchRecord, the handler passes that stored
 * dictionary along, so the field must be set before printing starts.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;
using grproLib;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Service
{
    public class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService, IServiceBase
    {
        protected GridppReport Report = null; //报表组件
        /// <summary>
        /// Holds the dictionary from the most recent DeliveryPrinted or DeliveryPrintedView call.
        /// FetchRecord reads it, so a later call replaces what an earlier report would see.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private IPrintDeleverBaseService _printDeleverBaseService;

        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            // The handler is attached once here, so every print or preview on this instance feeds
            // its records through Report_FetchRecord.
            Report.FetchRecord += Report_FetchRecord;
        }

        private void Report_FetchRecord()
        {
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 发货单打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="tempName"></param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter,
                                    string tempName)
        {
            // Assigned before Print so the FetchRecord handler sees this call's orders rather than
            // an earlier call's.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }

        /// <summary>
        /// 发货单预览
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter,
                                        string TempName)
        {
            // The same ordering rule applies to the preview.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }
    }
}
