/*
 * Runs the column visibility dialog. Start loads the grid list from the service, binds it to a
 * lazily created form and returns the dialog result, while column reads and saves pass through to
 * the service keyed by grid code. Dispose detaches and disposes the form so the next access
 * creates a new one.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using DevExpress.XtraEditors;

namespace jalrero.OrderSaleCount.Presenter
{
    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter
    {
        #region 构造函数， 属性 和 一些变量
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
        #endregion
        /// <summary>
        /// 获取grid
        /// </summary>
        public DialogResult Start()
        {
            // Grids are bound before the modal dialog opens so the form has its list to choose
            // from when it appears.
            IList<Bill_grid> grid = _columnShowsSetService.GetBillGrids();
            View.BindGrid(grid);
            return View.ShowDialog();
        }
        /// <summary>
        /// 获取列
        /// </summary>
        /// <param name="gridCode"></param>
        /// <returns></returns>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }
        /// <summary>
        /// 删除，更新，插入
        /// </summary>
        /// <param name="billGridColumns">所需保存的插入或更新列表</param>
        /// <param name="gridcode">gridcode</param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        public void Dispose()
        {
            // Detaches the back-reference before disposing so the form holds no link to this
            // presenter, then clears the field so View rebuilds on next use; the form must already
            // have been created.
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;
        }
    }
}
