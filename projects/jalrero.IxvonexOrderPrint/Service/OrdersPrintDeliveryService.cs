/*
 * Prints or previews delivery notes through a GridppReport. Each print call first stores its map
 * of work number to orders in a field, then asks the base print service to print or preview. While
 * the report runs, its FetchRecord event passes that stored map back to the same service to fill
 * rows. The map is shared across calls, so rows come from whichever call set it last.
 */
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.IService;
using grproLib;
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.CommonUtil.GridPlus;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections;
using Renrafen.CommonUtil.Version;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.DbEntity.DataInfo;

namespace jalrero.IxvonexOrderPrint.Service
{
    public class OrdersPrintDeliveryService
        : CommonBaseService, IOrdersPrintDeliveryService
    {
        // 报表创建对象
        protected GridppReport Report;

        /// <summary>
        /// Assigned by each print call before printing; the FetchRecord handler reads it, so it
        /// must be in place first.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;


        //发货单打印数据层对象
        private IOrdersPrintDao _ordersPrintDao;

        //打印发货单服务层对象
        private IPrintDeleverBaseService _printDeleverBaseService;

        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            // Subscribed once here, so every print and preview on this instance fills rows through
            // the same handler.
            Report.FetchRecord += Report_FetchRecord;
        }

        // 绑定报表数据
        private void Report_FetchRecord()
        {
            // The base service fills the report from the current map; before any print call the
            // map is still null.
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 发货单的打印业务逻辑层方法
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">key--打印的模版中的工作单号，value--对应工作单号的订单集合</param>
        /// <param name="txtPrinter">打印机名称</param>
        /// <param name="tempName">模版名称</param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            // The map is stored before Print so the FetchRecord handler sees this call's orders.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }

        /// <summary>
        /// Same flow as DeliveryPrinted, but calls PrintView with the printer and template names
        /// instead of Print.
        /// </summary>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }
    }
}
