// GetGoodsPrintService: this tool's copy of the Douyin factory tool's (projects/jalrero.DYDDOrderPrint, itself the Kuaishou tool's part 109), in this tool's namespace (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DOUYINOrderPrint.Service
{
    /// <summary>
    ///     打印提货单
    /// </summary>
    public class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {
        /// <summary>
        ///     获取报表对象
        /// </summary>
        protected grproLib.GridppReport Report;
        /// <summary>
        /// 订单商品列表
        /// </summary>
        private IList<Bill_orderProduct> ProductList;
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        /// <summary>
        /// Takes its base print service and makes its report, whose records Report_FetchRecord fills.
        /// </summary>
        public GetGoodsPrintService(IGetGoodsPrintBaseService getGoodsPrintBaseService)
        {
            _getGoodsPrintBaseService = getGoodsPrintBaseService;
            Report = new grproLib.GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }

        /// <summary>
        ///     获取商品明细
        /// </summary>
        private void Report_FetchRecord()
        {
            // Feeds the current ProductList to the report, so ProductList must be set before
            // printing starts.
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Stored before PrintView so Report_FetchRecord binds this list.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);
        }

        /// <summary>
        ///     直接打印
        /// </summary>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Set before Print for the same reason as the preview path.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
    }
}
