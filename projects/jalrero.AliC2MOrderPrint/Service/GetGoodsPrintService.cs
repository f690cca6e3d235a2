// GetGoodsPrintService: no part of this tool holds it; written after the 1688 order tool's GetGoodsPrintService (projects/jalrero.IxvonexOrderPrint/Service/GetGoodsPrintService.cs), in this tool's namespace;
// its constructor (which the 1688 and Taobao tools' copies lack, so their Report is never made) after the Amazon tool's (projects/jalrero.AmazonOrderPrint/Service/GetGoodsPrintService.cs).
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.PrintPrinting;
using static Renrafen.ToolBox.Tool.ToolServer;
using grproLib;
using Renrafen.ToolBox;
using jalrero.AliC2MOrderPrint.View;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.Service
{
   public  class GetGoodsPrintService:CommonBaseService,IGetGoodsPrintService
    {
       protected GridppReport Report;//打印
        private IList<Bill_orderProduct> ProductList;//商品信息列表
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        public GetGoodsPrintService(IGetGoodsPrintBaseService getGoodsPrintBaseService)
        {
            _getGoodsPrintBaseService = getGoodsPrintBaseService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
        /// <summary>
        /// 报表数据获取
        /// </summary>
        void Report_FetchRecord()
        {
            // Supplies the ProductList set by the last print or preview call.
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        /// <summary>
        ///选货单预览数据加载
        /// </summary>
        /// <param name="billOrderProductList"></param>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter,string TempName)
        {
            // ProductList must be set before printing, because the report reads it while fetching
            // records.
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
            ProductList = billOrderProductList;
            //开始打印
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
    }
}
