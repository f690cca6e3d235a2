/*
 * Previews or prints a delivery slip for a list of order products by handing the work to a base
 * print service. Each public method first stores the list in a shared field and then passes the
 * report, printer name and template name on. Report_FetchRecord gives that same stored list and
 * report to the base service to fill the report's records.
 */
using System.Collections.Generic;
using jalrero.MDOrderPrint.Common;
using System.Windows.Forms;
using jalrero.DbEntity;
using grproLib;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.Tool;

namespace jalrero.MDOrderPrint.Service
{
    public partial class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {
        protected GridppReport Report;
        private IList<Bill_orderProduct> ProductList;
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;
        /// <summary>  
        /// 数据集  
        /// </summary>  
        private void Report_FetchRecord()
        {
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        /// <summary>
        /// 打印发货单预览
        /// </summary>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // The list is stored before PrintView so Report_FetchRecord reads this request's
            // products, not those of an earlier call.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report,txtPrinter, TempName);
        }

        /// <summary>
        /// 打印发货单
        /// </summary>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
    }
}
