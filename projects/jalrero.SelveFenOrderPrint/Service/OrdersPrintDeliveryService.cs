/*
 * Prints or previews delivery notes for groups of orders through a shared print service. Each
 * public call first stores the grouped orders, keyed by delivery print number, in a field. It then
 * asks the print service to print or preview the report. Report_FetchRecord reads that field to
 * fill the report with rows, so the stored groups always belong to the most recent call.
 */
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Common;
using grproLib;
using System.Drawing.Printing;
using jalrero.SelveFenOrderPrint.IDao;
using System.Windows.Forms;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.Common.DbEntity;

using Renrafen.CommonUtil;

namespace jalrero.SelveFenOrderPrint.Service
{
    public partial class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService
    {
        protected GridppReport Report;
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        private IOrdersPrintDao _ordersPrintDao;

        private IPrintDeleverBaseService _printDeleverBaseService;

        private void Report_FetchRecord()
        {
            // Rows are built from the stored groups each time this runs. If neither public method
            // has run yet, null is passed and the result is an empty table.
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 打印发货单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">被打印的订单列表</param>
        /// <param name="txtPrinter">打印机名称</param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }

        /// <summary>
        /// 预览打印发货单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">被打印的订单列表</param>
        /// <param name="txtPrinter">打印机名称</param>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            Log.WriteLog("_dicPrintNoAndOrderList:"+_dicPrintNoAndOrderList);
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
            Log.WriteLog("Report:" + Report + ",txtPrinter:" + txtPrinter+",TempName:"+TempName+ "");
        }

    }
}
