/*
 * Runs the dialog that sets which columns each grid shows. Start loads the grids, binds them into
 * the lazily created view and returns the dialog result. GetColumns and InsertOrUpdateOrDelete
 * pass a grid code through to the service to read and store that grid's column settings, and
 * Dispose unlinks and releases the view.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.Presenter
{
    public class ColumnShowsSetPresenter:IColumnShowsSetPresenter
    {
        IColumnShowsSetService _columnShowsSetService = null;
        ColumnShowsSetView _columnShowsSetView = null;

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
            IList<Bill_grid> billGridsList = _columnShowsSetService.GetBillGrids();
            View.BindGrid(billGridsList);
            return View.ShowDialog();
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // billGridColumns is filled by the service alongside the returned column list for the
            // same grid code.
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }
        /// <summary>
        /// 保存，修改，删除
        /// </summary>
        /// <param name="billGridColumns"></param>
        /// <param name="gridcode"></param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            // The service receives the complete column list for the grid code in one call.
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        public void Dispose()
        {
            // Clears the back-reference before disposing, and nulls the field so View builds a new
            // form next time.
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;
        }
    }
}
