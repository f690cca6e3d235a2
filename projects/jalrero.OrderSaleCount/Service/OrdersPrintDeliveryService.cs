/*
 * Runs delivery-note printing and print preview through a shared print helper service. Each public
 * method first stores the caller's map of print numbers to orders in a field. It then hands the
 * Report object, printer and template name to the helper. Report_FetchRecord passes that same
 * field and Report to the helper when records are fetched, so the map must be set before printing
 * starts.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IDao;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.DbEntity.TempLate;

namespace jalrero.OrderSaleCount.Service
{
    public partial class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService, IServiceBase
    {

        #region Fields
        protected GridppReport Report = null;
        /// <summary>
        /// Shared between the public methods and the fetch handler. Each call replaces it, so only
        /// the latest map is visible to record fetching.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private IPrintDeleverBaseService _printDeleverBaseService;
        #endregion

        #region Private method
        /// <summary>
        /// 报表提取记录事件
        /// </summary>
        private void Report_FetchRecord()
        {
            _printDeleverBaseService.ReportFetchRecord(Report,_dicPrintNoAndOrderList);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 批量打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="tempName"></param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter,string tempName)
        {
            // Assigned before Print so that record fetching sees this job's orders.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter,string TempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName); 
        }
        #endregion


    }
}
