/*
 * Previews and prints goods labels through a GridppReport. Each public method first stores the
 * product list in ProductList, then hands the Report, the printer name and the template name to
 * the base print service. Report_FetchRecord passes that same Report and ProductList back to the
 * base service when records are fetched. ProductList must be set before the report fetches its
 * records, which is why both public methods assign it before calling the base service.
 */
using System.Collections.Generic;
using jalrero.DbEntity;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.Common;
using System.Drawing.Imaging;
using Jalrero.OrderCommon.Common;
using grproLib;
using jalrero.Tool;
using System.Windows.Forms;

namespace jalrero.JdOrderPrint.Service
{
    /// <summary>
    /// 实物面单打印服务
    /// </summary>
    public partial class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {
        /// <summary>
        /// The same report object is used for both preview and print and is passed to the base
        /// service each time.
        /// </summary>
        protected GridppReport Report;
        /// <summary>
        /// Holds the products of the latest preview or print call and is read when the report
        /// fetches records.
        /// </summary>
        private IList<Bill_orderProduct> ProductList;

        /// <summary>
        /// _getGoodsPrintBaseService
        /// </summary>
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        #region 打印标签
        /// <summary>
        /// 填充报表记录
        /// </summary>
        private void Report_FetchRecord()
        {
           // Fills the report rows from whatever list the last preview or print call stored.
           _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList); 
           
        }


        /// <summary>
        /// 预览实物面单
        /// </summary>
        /// <param name="billOrderProductList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Assigned before PrintView so that the record fetch triggered by the preview sees
            // this call's products.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);

        }

        /// <summary>
        /// 打印实物面单
        /// </summary>
        /// <param name="billOrderProductList"></param>
        /// <param name="txtPrinter"></param>
        /// <param name="TempName"></param>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter,
            string TempName)
        {
            // Assigned before Print for the same reason as in the preview method.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }
        #endregion

    }
}
