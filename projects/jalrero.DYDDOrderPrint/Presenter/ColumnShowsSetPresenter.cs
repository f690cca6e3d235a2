/*
 * Drives the column-visibility settings dialog. Start loads every grid from the service, binds the
 * grids to the view, which is created on first access, and shows it modally. While the dialog is
 * open the view calls GetColumns and InsertOrUpdateOrDelete, and both pass straight through to the
 * service. Dispose unlinks and disposes the view.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.DbEntity;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.View;

namespace jalrero.DYDDOrderPrint.Presenter
{
    /// <summary>
    /// 列显示设置Presenter
    /// 功能：列显示设置的数据操作
    /// </summary>
    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter
    {      
        private IColumnShowsSetService _columnShowsSetService;

        private ColumnShowsSetView _columnShowsSetView;
        public ColumnShowsSetView View
        {
            get {
                // The view is created on first use and given a back-reference so its events can
                // call this presenter.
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
        /// 全局设置
        /// </summary>
        /// <returns></returns>
        public DialogResult Start()
        {
            // The grids are bound before ShowDialog so that the dialog opens already populated.
            IList<Bill_grid> billGrids = _columnShowsSetService.GetBillGrids();
            View.BindGrid(billGrids);
            return View.ShowDialog();
        }

        /// <summary>
        /// 根据gridCode查询Bill_column
        /// </summary>
        /// <param name="gridCode"></param>
        /// <param name="billGridColumns"></param>
        /// <returns></returns>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // Returns the available columns for the grid and, through the out parameter, the
            // grid's current column settings.
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }

        /// <summary>
        /// 批量新增或更新或删除Bill_gridColumn
        /// </summary>
        /// <param name="billGridColumns"></param>
        /// <param name="gridcode"></param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        public void Dispose()
        {
            // Dispose dereferences the view without a null check, so it must follow a use of View.
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;
        }
    }
}
