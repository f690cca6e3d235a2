/*
 * Prints or previews a list of order products through a shared goods-print base service. Each
 * public method stores the list in ProductList before calling the base service. Report_FetchRecord
 * then hands Report and that stored list to the base service's ReportFetchRecord to fill the
 * records.
 */
using System.Collections.Generic;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Service
{
    public partial class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService, IServiceBase
    {
        protected grproLib.GridppReport Report;
        private IList<DbEntity.Bill_orderProduct> ProductList;
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        private void Report_FetchRecord()
        {
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        public void GetGoodsPrintedView(IList<DbEntity.Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Must be stored first: Report_FetchRecord reads this field, not the argument.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);
        }

        public void GetGoodsPrinted(IList<DbEntity.Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
    }
}
