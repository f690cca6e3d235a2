/*
 * Prints or previews a list of order products through a GridppReport, handing the actual work to
 * IGetGoodsPrintBaseService. Each public method stores the product list in a field first. When the
 * report loads its data, Report_FetchRecord passes the report and that stored list to the base
 * service, so the list must be set before printing starts.
 */
using System.Collections.Generic;
using grproLib;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;


namespace jalrero.OrderSaleQuery.Service
{
    public partial class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {
        protected GridppReport Report;

        private IList<Bill_orderProduct> ProductList;

        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        /// <summary>
        ///  加载数据触发的函数，显示数据
        /// </summary>
        private void Report_FetchRecord()
        {
            // ProductList is read at call time, so the report prints whichever list the most
            // recent print call stored.
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        /// <summary>
        /// 批量打印需要参数:1,要打印的商品集合;2,用来指定打印机的字符串TxtPrinter;3,打印模板TempName
        /// </summary>
        /// <param name="billOrderProductList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            this.ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);               
        }


        /// <summary>
        /// 批量打印需要参数:1,要打印的商品集合;2,用来指定打印机的字符串TxtPrinter;3,打印模板TempName
        /// </summary>
        /// <param name="billOrderProductList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            this.ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
    }
}
