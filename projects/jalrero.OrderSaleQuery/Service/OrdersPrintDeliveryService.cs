/*
 * Part of a partial class that prints or previews delivery bills. Each public method stores the
 * order lists, grouped by a string key, in _dicPrintNoAndOrderList, then delegates to
 * IPrintDeleverBaseService with the shared Report. Report_FetchRecord hands that stored dictionary
 * and Report to ReportFetchRecord.
 */
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.DbEntity;
using grproLib;
using System.Collections.Generic;

namespace jalrero.OrderSaleQuery.Service
{
    public partial class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService
    {
        protected GridppReport Report;
        Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        IOrdersPrintDao _ordersPrintDao;
        IPrintDeleverBaseService _printDeleverBaseService;
        #region delivery


        private void Report_FetchRecord()
        {
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            // The field is assigned before Print is called, so Report_FetchRecord sees the current
            // order lists whenever it runs.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }

        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }

        #endregion
    }
}
