/*
 * Presents a modal dialog for choosing which columns show in each bill grid, passing all data work
 * to the injected service. Start loads the grids, binds them to a view that is created lazily on
 * first use, and shows it. Column lookup and saving are pass-through calls, and Dispose tears the
 * view down.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.JPOrderPrint.View;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.IPresenter;
using jalrero.JPOrderPrint.IService;

namespace jalrero.JPOrderPrint.Presenter
{
    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter, IPresenterBase
    {
        private IColumnShowsSetService _columnShowsSetService;
        private ColumnShowsSetView _columnShowsSetView;
        public ColumnShowsSetView View
        {
            get
            {
                // The view is created once and cached, and is given a back-reference to this
                // presenter.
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
        /// 启动
        /// </summary>
        /// <returns></returns>
        public DialogResult Start()
        {
            //绑定单据表
            IList<Bill_grid> billGrid = _columnShowsSetService.GetBillGrids();
            // Grids are bound before ShowDialog so the form opens already filled; ShowDialog
            // blocks until the dialog closes, and its result goes to the caller.
            View.BindGrid(billGrid);
            return View.ShowDialog();
        }

        /// <summary>
        /// 根据gridCode获取表的列
        /// </summary>
        /// <param name="gridCode"></param>
        /// <param name="billGridColumns"></param>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // The columns are returned, and the grid's current column settings come back through
            // the out parameter.
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }

        /// <summary>
        /// 修改操作
        /// </summary>
        /// <param name="billGridColumns"></param>
        /// <param name="gridcode"></param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        public void Dispose()
        {
            // This reads the field, not View, so it expects the view to exist already, as it does
            // after Start; unlinking the presenter comes before disposal.
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;

        }
    }
}
