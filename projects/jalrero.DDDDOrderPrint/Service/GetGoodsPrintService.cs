/*
 * Prints or previews a list of order products through one GridppReport object created per service
 * instance. The caller's list is stored in ProductList before the print call. When the report asks
 * for data, its FetchRecord event runs Report_FetchRecord, which passes the report and that stored
 * list to the base service to fill the records.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool.Win32;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using static Renrafen.CommonUtil.DbUtil;
using Renrafen.CommonUtil.CommonDll;
using Renrafen.CommonUtil.CommonDll.Util;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common;
using jalrero.DDDDOrderPrint.Common;

namespace jalrero.DDDDOrderPrint.Service
{
    public class GetGoodsPrintService:CommonBaseService, IGetGoodsPrintService
    {
        protected grproLib.GridppReport Report;

        private IList<Bill_orderProduct> ProductList;
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        public GetGoodsPrintService(IGetGoodsPrintBaseService getGoodsPrintBaseService)
        {
            _getGoodsPrintBaseService = getGoodsPrintBaseService;
            Report = new grproLib.GridppReport();
            // The handler is subscribed once here, so every later print or preview on this
            // instance reuses it and reads whatever ProductList holds at fetch time.
            Report.FetchRecord += Report_FetchRecord;
        }

        private void Report_FetchRecord()
        {
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList,string txtPrinter,string TempName)
        {
            //获取商品信息
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);
        }

        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            //获取商品信息
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
    }
}
