/*
 * Opens the export dialog with itself as the view's presenter, and builds the export table on
 * request by passing the caller-set ExportOrderIdList and SendState straight to the export
 * service. Both properties must be set before GetExportOrderTable runs.
 */
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
namespace jalrero.OrderCRM.Presenter
{
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter, IPresenterBase
    {
        private IExportOrderService _exportOrderService;
        public IList<SMSSendLog> ExportOrderIdList { get; set; }
        public int SendState { get; set; }
        public ExportOrderPresenter(IExportOrderService exportOrderService)
        { _exportOrderService = exportOrderService; }   
        public void Start()
        {
            ExportOrderView _view = new ExportOrderView();
            _view.ExportOrderPresenter = this;
            // ShowDialog is modal, so Start returns only after the user closes the export dialog.
            _view.ShowDialog();
        }

        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList, SendState);
        }
    }
}
