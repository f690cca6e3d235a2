// OrdersPrintDeliveryService.cs: this tool's copy of the Kuaishou tool's file of the same name (part 109), for the Beibei tool (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.IDao;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.Common;
using Renrafen.ToolBox.Common;
using grproLib;

namespace jalrero.BBOrderPrint.Service
{
    public class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService, IServiceBase
    {

        protected GridppReport Report;

        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        private IOrdersPrintDao _ordersPrintDao;

        private IPrintDeleverBaseService _printDeleverBaseService;

        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }

        /// <summary>
        /// Supplies report records from the dictionary stored by the last print or preview call.
        /// </summary>
        private void Report_FetchRecord()
        {
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        /// <summary>
        /// 打印发货单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="tempName"></param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            // Stored before printing because record fetching reads this field rather than a
            // parameter.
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
            // Stored before the preview for the same reason; a later call replaces the data of an
            // earlier one.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;

            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }

    }
}
