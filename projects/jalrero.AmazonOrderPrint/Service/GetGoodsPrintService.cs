/*
 * Owns one GridppReport per instance and ties its FetchRecord event to the shared base service.
 * Each print or preview call first stores the product list and then hands the report to the base
 * service. The report reads the stored list back when it raises FetchRecord, so the list must be
 * assigned before printing starts. Each later call on the same instance replaces the list.
 */
using System.Collections.Generic;
using grproLib;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IService;

namespace jalrero.AmazonOrderPrint.Service
{
    public class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {
        #region 提货单打印
        protected GridppReport Report;
        // 商品对象集
        private IList<Bill_orderProduct> ProductList;
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        public GetGoodsPrintService(IGetGoodsPrintBaseService getGoodsPrintBaseService)
        {
            _getGoodsPrintBaseService = getGoodsPrintBaseService;
            Report = new GridppReport();
            // Subscribed once per instance; the handler passes ProductList as it stands when the
            // fetch happens, not when the handler was attached.
            Report.FetchRecord += Report_FetchRecord;
        }

        /// <summary>
        /// 定义在触发打印机引擎取报表记录集时的处理程序
        /// 给报表赋值
        /// </summary>
        private void Report_FetchRecord()
        {
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }
        /// <summary>
        /// 提货单打印预览
        /// </summary>
        /// <param name="billOrderProductList">打印的订单</param>
        /// <param name="txtPrinter">指定打印机</param>
        /// <param name="TempName">指定打印模板</param>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // This must be set before PrintView so the FetchRecord handler finds this list.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);
        }
        /// <summary>
        /// 提货单直接打印
        /// </summary>
        /// <param name="billOrderProductList">打印的订单</param>
        /// <param name="txtPrinter">指定打印机</param>
        /// <param name="TempName">指定打印模板</param>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
        #endregion
    }
}
