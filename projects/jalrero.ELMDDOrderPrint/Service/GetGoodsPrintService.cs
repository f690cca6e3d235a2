/*
 * Holds the current product list so that the report's fetch-record handler can pass it to the
 * shared pick-list print logic. Each public method stores the list first and then asks the base
 * service to print or preview, so the report reads the list set by the most recent call.
 */
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.View;
using grproLib;
using Renrafen.CommonUtil;
using jalrero.ELMDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Service
{
    public partial class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {
        #region 变量定义
        protected GridppReport Report;
        IList<Bill_orderProduct> ProductList;                                //订单信息集合
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;
        #endregion

        #region 报表记录事件(遍历明细)

        // 报表取记录时触发
        private void Report_FetchRecord()
        {
            // Runs when the report asks for records, and fills it from ProductList as it stands at
            // that moment.
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }
        #endregion

        #region 报表相关功能

        // 显示打印预览窗口
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Must be set before PrintView, because the preview triggers record fetching that
            // reads this field.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);
        }

        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Stored before printing for the same reason as in the preview path.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
        #endregion
    }
}
