/*
 * Prints delivery notes through a GridppReport by handing the report, printer name and template
 * name to IPrintDeleverBaseService. Both public methods first store the orders, keyed by print
 * number, in _dicPrintNoAndOrderList. Report_FetchRecord passes that field, not an argument, to
 * the base service, so it must hold the current batch before Print or PrintView runs.
 */
using System.Collections.Generic;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Common;
using grproLib;
using Renrafen.CommonUtil;
using jalrero.WeldeNo.DbEntity;
using System.Collections;
namespace jalrero.WeldeNo.Service
{
    public partial class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService, IServiceBase
    {

        protected GridppReport Report;
        Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private IPrintDeleverBaseService _printDeleverBaseService;
        private void Report_FetchRecord()
        {
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);

        }

        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
           // Stored before printing so Report_FetchRecord sees this batch; each call replaces the
           // previous one.
           _dicPrintNoAndOrderList = dicPrintNoAndOrderList; 
            _printDeleverBaseService.Print(Report,txtPrinter,tempName);

        }

        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);

        }
    }
}
