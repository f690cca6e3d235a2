// ColumnShowsSetPresenter: no part of this tool holds it; taken from the order query tool's (projects/jalrero.OrderSaleQuery/Presenter/ColumnShowsSetPresenter.cs), the same class of this tool's family, in this tool's namespace.
using System.Collections.Generic;
using jalrero.WeldeNo.IPresenter;
using System.Windows.Forms;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.View;

namespace jalrero.WeldeNo.Presenter
{
    /// <summary>
    /// Presenter for choosing which columns each grid shows.
    /// </summary>
    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter
    {
        IColumnShowsSetService _columnShowsSetService;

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

        /// <summary>
        /// Binds the grid list before showing the dialog and returns the dialog result to the
        /// caller.
        /// </summary>
        public DialogResult Start()
        {
            IList<Bill_grid> billGrids = _columnShowsSetService.GetBillGrids();
            View.BindGrid(billGrids);
            return View.ShowDialog();
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetService.GetColumns(gridCode,out billGridColumns);
        }

        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        /// <summary>
        /// Assumes the view was created; calling this before View is used throws. The reference is
        /// cleared so the next View access builds a new form.
        /// </summary>
        public void Dispose()
        {
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;
        }
    }
}
