/*
 * Backs the order export dialogs. Start opens the export view. SettintExportColumns opens the
 * column chooser preloaded with every field the service reports, and the chooser saves its hidden
 * and chosen fields back through SaveExportField. GetExportOrderTable asks the service for export
 * data covering the ids in ExportOrderIdList, which is passed through exactly as the caller set
 * it, null included.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        private IExportOrderService _exportOrderService;
        public IList<int> ExportOrderIdList { set; get; }

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }


        /// <summary>
        /// A new view is created on every call, so no dialog state carries over from one export to
        /// the next.
        /// </summary>
        public void Start()
        {
            var exportOrderView = new ExportOrderView();
            exportOrderView.ExportOrderPresenter = this; 
            exportOrderView.ShowDialog();                      
        }

        public void SettintExportColumns()
        {
            // The chooser also gets a fresh view on each call and is filled with all fields before
            // it is shown.
            var exportColumnSetView = new ExportColumnSetView();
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
