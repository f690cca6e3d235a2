/*
 * Prints or previews a list of order products through a GridppReport, with the actual work handed
 * to _getGoodsPrintBaseService. Each public method stores the product list in ProductList before
 * the print or preview starts, so Report_FetchRecord fills Report from the list given to the
 * latest call. Report and _getGoodsPrintBaseService must be set before either method is called.
 */
using System.Collections.Generic;
using grproLib;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Service
{
    public partial class GetGoodsPrintService : CommonBaseService,IGetGoodsPrintService, IServiceBase
    {
        protected grproLib.GridppReport Report;
        IList<Bill_orderProduct> ProductList;
        IGetGoodsPrintBaseService _getGoodsPrintBaseService;
        private void Report_FetchRecord()
        {
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        /// <summary>
        /// txtPrinter and TempName pass straight through to PrintView together with the shared
        /// Report.
        /// </summary>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList,string txtPrinter,string TempName)
        {
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report,txtPrinter, TempName);
        }

        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report,txtPrinter, TempName);
        }
    }
}
