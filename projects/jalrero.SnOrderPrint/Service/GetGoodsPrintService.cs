/*
 * Prints or previews a goods list through a GridppReport. Both public methods first store the
 * product list in ProductList and then hand Report to the base print service. Report_FetchRecord
 * passes Report and ProductList to ReportFetchRecord, so the list must be in place before printing
 * starts.
 */
using System.Collections.Generic;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.DbEntity;
using grproLib;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 获取货品打印服务
    /// </summary>
    public partial class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {

        #region 属性变量

        protected GridppReport Report;

        #endregion

        private IList<Bill_orderProduct> ProductList;

        #region 报表事件
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;
        private void Report_FetchRecord()
        {
            // Supplies the report's records from the list stored by the last print or preview
            // call.
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

        #endregion

        #region 实现 IGetGoodsPrintService接口

        /// <summary>
        /// 获取货品打印表格
        /// </summary>
        /// <param name="billOrderProductList"></param>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // The list is assigned before previewing because record fetching reads ProductList
            // while the report is built.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.PrintView(Report, txtPrinter, TempName);
        }

        /// <summary>
        /// 获取货品打印表格
        /// </summary>
        /// <param name="billOrderProductList"></param>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            // Same order as in preview: the list is set before Print so that fetched records come
            // from this call's products.
            ProductList = billOrderProductList;
            _getGoodsPrintBaseService.Print(Report, txtPrinter, TempName);
        }

        #endregion


    }
}
