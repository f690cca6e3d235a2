/*
 * Prints or previews pick lists for a list of order products by handing its Report object to the
 * base pick-list service. Each public method first stores the product list in ProductList. When
 * Report_FetchRecord runs, it passes that stored list and the report to the base service to fill
 * rows, so the list has to be set before printing starts.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    ///     打印提货单
    /// </summary>
    public partial class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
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
        ///     获取商品明细
        /// </summary>
        private void Report_FetchRecord()
        {
            // Uses the list stored by the most recent GetGoodsPrintedView or GetGoodsPrinted call.
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Stored before the preview opens so that fetching records during the preview uses
            // this list.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);
        }

        /// <summary>
        ///     直接打印
        /// </summary>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Stored before printing for the same reason as in the preview path.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
    }
}
