/*
 * Wraps a single Grid++ report for pick-list printing. The constructor creates the report and
 * hooks its record-fetch event. Each public call stores the product list in a field before asking
 * the base service to preview or print, so the report pulls that list when it fetches records.
 */
using System.Collections.Generic;
using jalrero.IxvonexOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.Common;
using Renrafen.ToolBox.PrintPrinting;
using static Renrafen.ToolBox.Tool.ToolServer;
using grproLib;
using Renrafen.ToolBox;
using jalrero.IxvonexOrderPrint.View;
using jalrero.IxvonexOrderPrint.IService;

namespace jalrero.IxvonexOrderPrint.Service
{
   public  class GetGoodsPrintService:CommonBaseService,IGetGoodsPrintService
    {
       /// <summary>
       /// One report per service instance, reused by every preview and print call.
       /// </summary>
       protected GridppReport Report;//打印
        private IList<Bill_orderProduct> ProductList;//商品信息列表
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;
        public GetGoodsPrintService(IGetGoodsPrintBaseService getGoodsPrintBaseService)
        {
            _getGoodsPrintBaseService = getGoodsPrintBaseService;
            Report = new GridppReport();
            // Subscribed once here; the handler reads whatever ProductList holds at fetch time.
            Report.FetchRecord += Report_FetchRecord;
        }
        /// <summary>
        /// 报表数据获取
        /// </summary>
        void Report_FetchRecord()
        {
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        /// <summary>
        ///选货单预览数据加载
        /// </summary>
        /// <param name="billOrderProductList"></param>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter,string TempName)
        {
            // Must be set before PrintView, since the fetch event raised during the preview reads
            // this field.
            ProductList = billOrderProductList;
            //加载
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);
        }
        /// <summary>
        /// 发货单应用发送打印等动作
        /// </summary>
        /// <param name="billOrderProductList"></param>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Same order as the preview: the list is stored first so the fetch during printing
            // sees it.
            ProductList = billOrderProductList;
            //开始打印
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
    }
}
