/*
 * Prints or previews a stock-picking list of order products through the injected print base
 * service, using the Report object. Each entry point first stores the product list in ProductList,
 * then asks the base service to print or preview. Report_FetchRecord passes Report and that stored
 * list to the base service, so the list must be set before printing starts.
 */
using System.Collections.Generic;

using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Collections;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.Common;

namespace jalrero.VPHOrderPrint.Service
{
    /// <summary>
    /// 备货单打印Service
    /// </summary>
    public partial class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {
        /// <summary>
        /// 报表
        /// </summary>
        protected grproLib.GridppReport Report;

        /// <summary>
        /// 打印模板
        /// </summary>
        private IList<Bill_orderProduct> ProductList;

        /// <summary>
        /// Does the actual printing and record filling for both entry points.
        /// </summary>
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        /// <summary>
        /// 报表开始记录集
        /// </summary>
        private void Report_FetchRecord()
        {
            // Reads ProductList, so it only sees the products of the latest print or preview call.
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        #region 备货单

        /// <summary>
        /// 备货单打印预览
        /// </summary>
        /// <param name="printList"></param>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter,string TempName)
        {
            // Stored before PrintView so that filling the records reads these products.
            ProductList = billOrderProductList;

            _getGoodsPrintBaseService.PrintView(Report, txtPrinter,TempName);
        }
        /// <summary>
        /// 备货单打印
        /// </summary>
        /// <param name="printList"></param>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter,string TempName)
        {
            ProductList = billOrderProductList;
            // The printer name and template name go to the base service unchanged.
            _getGoodsPrintBaseService.Print(Report, txtPrinter,TempName);
        }
        #endregion
    }
}
