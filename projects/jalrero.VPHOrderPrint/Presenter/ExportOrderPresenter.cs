/*
 * Opens the order export dialog and the column setup dialog, and forwards their data requests to
 * the export service. Callers set ExportOrderIdList before the view asks GetExportOrderTable for
 * the rows of those orders.
 */
using System.Data;
using System.Collections.Generic;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.View;
using System.Windows.Forms;

namespace jalrero.VPHOrderPrint.Presenter
{
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        private IExportOrderService _exportOrderService;
        /// <summary>
        /// 待导出的订单Id集合
        /// </summary>
        public IList<int> ExportOrderIdList { get; set; }

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        /// <summary>
        /// A new view is created on each call and given this presenter before it is shown modally.
        /// </summary>
        public void Start()
        {
            ExportOrderView exportOrderView = new ExportOrderView();
            exportOrderView.ExportOrderPresenter = this;
            exportOrderView.ShowDialog();
        }

        /// <summary>
        /// Builds a fresh column-setup view on each call, loads every export field into it and
        /// shows it modally.
        /// </summary>
        public void SettintExportColumns()
        {
            ExportColumnSetView exportColumnSetView = new ExportColumnSetView();
            exportColumnSetView.ExportOrderPresenter = this;
            exportColumnSetView.LoadAllColumns(_exportOrderService.GetAllExportField());
            exportColumnSetView.ShowDialog();
        }

        /// <summary>
        /// The hidden and chosen field lists go to the service together in one call.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// Passes ExportOrderIdList as it stands at call time.
        /// </summary>
        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }
    }
}
