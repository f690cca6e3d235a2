/*
 * Presenter for order export. Start opens a new ExportOrderView modally on each call, and
 * SettintExportColumns opens a column chooser filled with every export field from the service. The
 * views then call back to save the chosen and hidden fields or to build the export table. The ids
 * of the orders to export are held in ExportOrderIdList, which callers set before
 * GetExportOrderTable runs.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using jalrero.KSOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    /// 导出订单的Presenter
    /// </summary>
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        /// <summary>
        /// 导出的ORDER的ID列表
        /// </summary>
        public IList<int> ExportOrderIdList { get; set; }

        private IExportOrderService _exportOrderService;

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        public void Start()
        {
            ExportOrderView exportOrderView=new ExportOrderView();
            exportOrderView.ExportOrderPresenter = this;
            exportOrderView.ShowDialog();
        }

        /// <summary>
        /// 设置导出的列
        /// </summary>
        public void SettintExportColumns()
        {
            // A new chooser is built on each call and linked to this presenter, so its save action
            // reaches SaveExportField.
            ExportColumnSetView view = new ExportColumnSetView();
            view.ExportOrderPresenter = this;
            view.LoadAllColumns(_exportOrderService.GetAllExportField());
            view.ShowDialog();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// 得到可以导出的数据表
        /// </summary>
        /// <returns></returns>
        public DataTable GetExportOrderTable()
        {
           // The table is built from whatever ExportOrderIdList holds when this is called.
           return  _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }


    }
}
