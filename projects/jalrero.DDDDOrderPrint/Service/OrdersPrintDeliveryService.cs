/*
 * Prints, or previews, delivery documents from one GridppReport that is reused across calls. The
 * caller's map of print numbers to order lists is stored first, then the shared print service
 * prints the report. When the report engine fetches records it raises FetchRecord, whose handler
 * passes the stored map to the print service to fill them.
 */
using System.Collections.Generic;
using grproLib;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.IxvonexCaiGouApi;
using Renrafen.ApiClient.IxvonexCaiGouStdApi;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Authorization;
using jalrero.DDDDOrderPrint.Common;
using Jalrero.Tool;
using jalrero.Tool;
using Jalrero.OrderCommon.Common;
using Newtonsoft.Json;
using Ixvonex.Response;

namespace jalrero.DDDDOrderPrint.Service
{
    public class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService, IServiceBase
    {
        protected GridppReport Report;

        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        private readonly IOrdersPrintDao _ordersPrintDao = null;

        private readonly IPrintDeleverBaseService _printDeleverBaseService = null;

        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            // Subscribed once, here; every later print or preview raises the same handler on the
            // same Report.
            Report.FetchRecord += Report_FetchRecord;
        }

        private void Report_FetchRecord()
        {
            // Uses whichever map the latest print or preview call stored.
            this._printDeleverBaseService.ReportFetchRecord(Report, this._dicPrintNoAndOrderList);

        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="txtPrinter"></param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            // Must be stored before Print, because FetchRecord reads it while printing runs.
            this._dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            this._printDeleverBaseService.Print(this.Report, txtPrinter, tempName);
        }

        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            this._dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            // Same order as printing: store the map first, then call the preview that reads it.
            this._printDeleverBaseService.PrintView(this.Report, txtPrinter, TempName);
        }
      
    }
}
