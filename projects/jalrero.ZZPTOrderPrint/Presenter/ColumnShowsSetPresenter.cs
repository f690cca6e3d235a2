/*
 * Lets the user choose which columns each grid shows. Start loads the grids and binds them into
 * the view, then returns the dialog result. The view asks for a grid's columns by grid code and
 * sends the edited grid-column set back; both calls pass straight through to the service.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.View;
using jalrero.ZZPTOrderPrint.IService;

using jalrero.ZZPTOrderPrint.DbEntity;


namespace jalrero.ZZPTOrderPrint.Presenter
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
            this._columnShowsSetService = columnShowsSetService;
        }

        /// <summary>
        /// Grids are bound before the dialog opens, and the dialog's result is handed back to the
        /// caller unchanged.
        /// </summary>
        public DialogResult Start()
        {
            IList<Bill_grid> gridList = _columnShowsSetService.GetBillGrids();
            View.BindGrid(gridList);
            return View.ShowDialog();
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }

        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        /// <summary>
        /// Uses the field without a null check, so the view must have been created through View
        /// before Dispose runs.
        /// </summary>
        public void Dispose()
        {
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;
        }
    }
}
