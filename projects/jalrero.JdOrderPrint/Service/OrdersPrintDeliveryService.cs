/*
 * Prints or previews delivery documents for groups of orders keyed by print number. Each entry
 * point stores the group map in a shared field and then hands the report to the base print
 * service. Record fetching reads that same field, so the map must be stored before printing
 * starts.
 */
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using Renrafen.ToolBox.Common;
using grproLib;

namespace jalrero.JdOrderPrint.Service
{
    public partial class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService
    {

        protected GridppReport Report;
        /// <summary>
        /// Holds only the map from the latest print or preview call; each call replaces it rather
        /// than merging.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private IPrintDeleverBaseService _printDeleverBaseService;
        /// <summary>
        /// Reads the field when records are fetched, so it uses whatever map was stored last.
        /// </summary>
        private void Report_FetchRecord()
        {
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            // Assigned before Print so that record fetching during printing sees this call's
            // orders.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }

        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            // Preview follows the same order: store the map, then render.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }

    }
}
