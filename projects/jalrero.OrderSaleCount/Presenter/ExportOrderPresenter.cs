/*
 * Opens the order export dialog and the export column setup dialog, building a new form on each
 * call with this presenter attached. Callers set SearchType, Data and ExportTime beforehand.
 * SearchType and Data decide what GetExportOrderTable asks the service for, and column choices are
 * saved through the service.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using System.Security.Cryptography;
using RenrafenCommonUtil;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Presenter
{
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        private IExportOrderService _exportOrderService;
        /// <summary>
        /// 订单搜索类型
        /// </summary>
        public int SearchType { get; set; }
        /// <summary>
        /// Search input handed as-is, together with SearchType, to the service when the export
        /// table is built.
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// 导出时间
        /// </summary>
        public string ExportTime { get; set; }

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        /// <summary>
        /// 启动界面
        /// </summary>
        public void Start()
        {
            // A new form is created on each call, so no state carries over between exports.
            // SearchType and ExportTime are copied in at this point, so later changes do not reach
            // an open form.
            var exportOrderView = new ExportOrderView();
            exportOrderView.ExportOrderPresenter = this;
            exportOrderView.SearchType = SearchType;
            exportOrderView.ExportTime = ExportTime;
            exportOrderView.ShowDialog();
        }

        /// <summary>
        /// 启动设置导出列界面
        /// </summary>
        public void SettintExportColumns()
        {
            var exportColumnSetView = new ExportColumnSetView();
            exportColumnSetView.ExportOrderPresenter = this;
            // Every export field is loaded into the form before it opens.
            exportColumnSetView.LoadAllColumns(_exportOrderService.GetAllExportField());
            exportColumnSetView.ShowDialog();
        }

        /// <summary>
        /// 保存导出列表配置
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// 获取导出订单表结构
        /// </summary>
        /// <returns></returns>
        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(SearchType, Data);
        }
    }
}
