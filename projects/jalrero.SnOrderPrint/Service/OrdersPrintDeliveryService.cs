/*
 * Prints or previews batches of orders with a GridppReport, handing the actual work to a print
 * base service. Each print call first stores the dictionary of print numbers to orders in a field.
 * Report_FetchRecord then passes that stored dictionary, together with Report, to the base service
 * to fill the records. Because the dictionary is shared state, a later call replaces the batch
 * that an earlier call stored.
 */
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using System.Collections.Generic;
using grproLib;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    ///订单 打印服务类
    /// </summary>
    public partial class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService, IServiceBase
    {
        /// <summary>
        /// 打印设计
        /// </summary>
        protected GridppReport Report;
        /// <summary>
        /// 打印编号-待打印订单列表集合
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        /// <summary>
        /// 订单打印Dao
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        /// <summary>
        /// 订单打印基类服务
        /// </summary>
        private IPrintDeleverBaseService _printDeleverBaseService;

        /// <summary>
        /// 提取模板中的数据
        /// </summary>
        private void Report_FetchRecord()
        {
            //报表解析的静态变量属性配置
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 打印订单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">打印编号-待打印订单列表集合</param>
        /// <param name="txtPrinter">打印机名</param>
        /// <param name="tempName">模板名</param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            // Stored before Print so that record fetching during this print reads this batch and
            // not a previous one.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;

            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }
        /// <summary>
        /// 订单预览打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">打印编号-待打印订单列表集合</param>
        /// <param name="txtPrinter">打印机名</param>
        /// <param name="TempName">模板名</param>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;

            // Follows the same sequence as DeliveryPrinted, but calls PrintView with the same
            // report, printer name and template name.
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }
    }
}
