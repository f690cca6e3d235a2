/*
 * Prints delivery sheets for groups of orders keyed by print number, through a shared
 * IPrintDeleverBaseService and a report object. Each print entry point stores the dictionary in a
 * field before passing the report to the base service. Report_FetchRecord hands that stored
 * dictionary back to the base service to fill report records, so the field must be set before any
 * print or preview call.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using jalrero.CommonService.Print;
using grproLib;

namespace jalrero.CCJOrderPrint.Service
{
    public partial class OrdersPrintDeliveryService:CommonBaseService, IOrdersPrintDeliveryService, IServiceBase
    {

        /// <summary>
        /// Report object passed to every print, preview and record-fetch call on the base service.
        /// </summary>
        protected GridppReport Report;

        /// <summary>
        /// Orders of the current print job, grouped by print number; each entry point overwrites
        /// it.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private IPrintDeleverBaseService _printDeleverBaseService;
        private void Report_FetchRecord()
        {
            // Record filling is left to the base service, which reads the dictionary stored by the
            // latest print call.
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 打印方法
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="tempName"></param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            // Stored before printing so records fetched during the print come from this job's
            // orders.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }


        /// <summary>
        /// 打印方法
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            // Same as DeliveryPrinted, but sent to the preview call of the base service.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }
    }
}
