/*
 * Prints or previews delivery lists for orders grouped by template id, through the injected
 * delivery print base service. Each entry point stores the dictionary in _dicPrintNoAndOrderList
 * before calling Print or PrintView on the base service. Report_FetchRecord later passes Report
 * and that stored dictionary to the base service, so the two calls must happen in that order.
 */
using System.Collections.Generic;

using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Collections;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.Common;

namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// 订单打印发货Service实现
    /// </summary>
    public partial class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService
    {
        /// <summary>
        /// 报表
        /// </summary>
        protected grproLib.GridppReport Report;

        /// <summary>
        /// 打印模板与订单列表key:模板ID,value:订单列表
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        /// <summary>
        /// Does the actual printing and record filling for both entry points.
        /// </summary>
        private IPrintDeleverBaseService _printDeleverBaseService;
        /// <summary>
        /// 报表开始记录集
        /// </summary>
        private void Report_FetchRecord()
        {
            // Reads the dictionary stored by the latest print or preview call.
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }
        
        #region 发货清单打印

        /// <summary>
        /// 发货清单打印
        /// </summary>
        /// <param name="printList"></param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter,string tempName)
        {
            // Stored first so that filling the records during Print reads these orders.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
            
        }
        /// <summary>
        /// 发货清单打印预览
        /// </summary>
        /// <param name="printList"></param>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            // Same order as DeliveryPrinted, with only the base-service call differing.
            _printDeleverBaseService.PrintView(Report, txtPrinter,TempName);
        }
        #endregion
    }
}
