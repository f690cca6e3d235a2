/*
 * Drives order export. Start shows the export dialog, and SettintExportColumns opens the column
 * chooser loaded with every export field. SaveExportField stores the hidden and chosen field
 * lists, and GetExportOrderTable builds the data table for the orders in ExportOrderIdList.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.View;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.Common;


namespace jalrero.ZZPTOrderPrint.Presenter
{
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        /// <summary>
        /// Must be set before GetExportOrderTable, which passes it to the service as is.
        /// </summary>
        public IList<int> ExportOrderIdList
        {
            get;
            set;
        }
        private IExportOrderService _exportOrderService;
        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        public void Start()
        {
            // A new dialog is created on each call and given this presenter, so no dialog state
            // carries over between openings.
            ExportOrderView exportOrderView = new ExportOrderView();
            exportOrderView.ExportOrderPresenter = this;
            exportOrderView.ShowDialog();
        }
        public void SettintExportColumns()
        {
            // The chooser is filled with all export fields before it is shown.
            ExportColumnSetView exportColumnSetView = new ExportColumnSetView();
            exportColumnSetView.ExportOrderPresenter = this;
            exportColumnSetView.LoadAllColumns(_exportOrderService.GetAllExportField());
            exportColumnSetView.ShowDialog();
        }
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }
        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }
    }
}
