/*
 * Partial service that keeps a Grid++ report and the product list to print, and delegates loading,
 * printing and preview to IGetGoodsPrintBaseService. Each public method stores the list first,
 * because Report_FetchRecord reads ProductList when it asks the base service to fill Report.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IService;
using grproLib;

namespace jalrero.OrderPrint.Service
{
    public partial class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {
        protected GridppReport Report;
        private IList<Bill_orderProduct> ProductList;
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        /// <summary>
        /// 读取报表数据
        /// </summary>
        private void Report_FetchRecord()
        {
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }
        #region 方法：打印预览
        // 打印预览
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter,string TempName)
        {   
            // The list is stored before PrintView so that a record fetch during preview uses this
            // list.
            ProductList = billOrderProductList;

            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);
        }
        #endregion

        #region 方法：打印
        // 打印
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
        #endregion
    }
}
