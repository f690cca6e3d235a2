/*
 * Shows a modal dialog for choosing which columns each grid displays. Start loads the grid list
 * from the service, binds it to the view (created on first use with this presenter attached) and
 * shows it. While the dialog is open, the view asks for a grid's columns and sends edited column
 * settings back. Both requests go straight to the service.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using System.Collections.Generic;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter
    {
        private IColumnShowsSetService _columnShowsSetService;
        private ColumnShowsSetView _columnShowsSetView;

        public ColumnShowsSetView View
        {
            get
            {
                if (_columnShowsSetView == null)
                {
                    _columnShowsSetView = new ColumnShowsSetView();
                    _columnShowsSetView.Presenter = this;
                }
                return _columnShowsSetView;
            }
        }

        public ColumnShowsSetPresenter(IColumnShowsSetService columnShowsSetService)
        {
            _columnShowsSetService = columnShowsSetService;
        }

        public DialogResult Start()
        {
            // The grid list is bound before ShowDialog so the view is already filled when it
            // opens.
            var lsit = _columnShowsSetService.GetBillGrids();
            View.BindGrid(lsit);
            return View.ShowDialog();
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // Returns the available columns and, through the out parameter, the stored column
            // settings for the given grid code.
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }

        /// <summary>
        /// 区分新增，更新
        /// </summary>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            // The service decides for each column setting whether it is added, changed or removed
            // for that grid code.
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        public void Dispose()
        {
            // No null check here, so the view must have been created through View or Start before
            // Dispose is called.
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;
        }
    }
}
