/*
 * Prints or previews delivery notes through one GridppReport object created per service instance.
 * The caller's dictionary of print numbers to orders is stored in a field before Print or
 * PrintView is called. The report's FetchRecord handler then passes the report and that stored
 * dictionary to the base print service to fill the records. The field must therefore be set first,
 * and overlapping print calls on one instance would share it.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.Common;
using Renrafen.ToolBox.Common;
using grproLib;

namespace jalrero.KSOrderPrint.Service
{
    public class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService, IServiceBase
    {
        #region property

        protected GridppReport Report;

        /// <summary>
        /// Holds the data of the print in progress. Only the FetchRecord handler reads it, so it
        /// reflects the latest DeliveryPrinted or DeliveryPrintedView call.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        private IOrdersPrintDao _ordersPrintDao;

        private IPrintDeleverBaseService _printDeleverBaseService;

        #endregion

        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            // Subscribing once here means every later Print or PrintView on this report fetches
            // its records through Report_FetchRecord.
            Report.FetchRecord += Report_FetchRecord;
        }

        #region method
        
        private void Report_FetchRecord()
        {
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        

        #region 发货单打印
        /// <summary>
        /// 打印发货单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="tempName"></param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }

        /// <summary>
        /// 预览发货单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;

            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }


        #endregion

        #endregion
    }
}
