/*
 * Prints or previews delivery notes for orders grouped by print number. Template loading, printing
 * and record filling are handed to IPrintDeleverBaseService. The instance owns one GridppReport
 * whose FetchRecord event passes the stored dictionary to the base service's ReportFetchRecord.
 * Each public method therefore stores the dictionary first and then starts printing or previewing.
 * Calls on one instance share that report and field, and each call replaces the dictionary used by
 * the next fetch.
 */
using System.Collections.Generic;
using grproLib;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.IService;
using System.Windows.Forms;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.View;

namespace jalrero.AmazonOrderPrint.Service
{
    public class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService
    {
        #region 发货单打印
        /// <summary>
        /// 发货单打印
        /// </summary>
        protected GridppReport Report;
        // <打印号，订单对象集>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private IPrintDeleverBaseService _printDeleverBaseService;

        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            // Subscribed once here; the handler reads _dicPrintNoAndOrderList at fetch time, so it
            // sees whatever the latest call stored.
            Report.FetchRecord += Report_FetchRecord;
        }

        /// <summary>
        /// 定义在触发打印机引擎取报表记录集时的处理程序
        /// 给报表赋值
        /// </summary>
        private void Report_FetchRecord()
        {
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 发货单直接打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">打印的订单</param>
        /// <param name="txtPrinter">指定打印机</param>
        /// <param name="tempName">指定打印模板</param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            // Assigned before Print so the fetch raised during printing sees these orders.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }

        /// <summary>
        /// 发货单打印预览
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">打印的订单</param>
        /// <param name="txtPrinter">指定打印机</param>
        /// <param name="TempName">指定打印模板</param>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            // Same order as DeliveryPrinted: store the orders, then open the preview.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }
        #endregion
    }
}
