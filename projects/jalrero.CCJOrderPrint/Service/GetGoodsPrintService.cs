/*
 * Prints or previews a pick list of order products through a shared print base service. Each
 * public call first stores the product list in a field, then hands the report object to the base
 * service. The fetch-record step later passes that stored list back to the base service to fill
 * the report rows, so the list must be set before printing begins.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IService;
using grproLib;
using jalrero.CCJOrderPrint.Common;
namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 描述：取货单打印服务

    /// </summary>
    public partial class GetGoodsPrintService : CommonBaseService,IGetGoodsPrintService
    {
        protected GridppReport Report;
        private IList<Bill_orderProduct> ProductList;
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        private void Report_FetchRecord()
        {
            // Uses whichever product list the latest print or preview call stored.
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }
        /// <summary>
        /// 取货单打印预览
        /// </summary>
        /// <param name="billOrderProductList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Stored before PrintView so the fetch-record step reads this list, not one from an
            // earlier call.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter,TempName);         
        }


        /// <summary>
        /// 取货单打印
        /// </summary>
        /// <param name="billOrderProductList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
    }
}
