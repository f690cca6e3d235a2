/*
 * Shows a modal dialog that controls which columns each order grid displays. Start binds the grid
 * list to a view created on first access and returns the dialog result. While the dialog is open,
 * the view reads a grid's columns and saved visibility through GetColumns and writes changes back
 * through InsertOrUpdateOrDelete. Dispose unhooks and releases the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
{
    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter, IPresenterBase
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

        /// <summary>
        /// 显示订单列表字段显示
        /// </summary>
        /// <returns></returns>
        public DialogResult Start()
        {
            // Grids are bound before ShowDialog because the modal call blocks until the dialog
            // closes.
            IList<Bill_grid> list = _columnShowsSetService.GetBillGrids();
            View.BindGrid(list);
            return View.ShowDialog();
        }

        /// <summary>
        /// 获取表格的字段及其显示设置
        /// </summary>
        /// <returns></returns>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // One service call returns the column definitions, plus the saved per-grid settings
            // through the out parameter.
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }

        /// <summary>
        /// 修改、插入字段的隐藏显示数据
        /// </summary>
        /// <param name="billGridColumns"></param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            // The grid code limits which stored settings the service changes.
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        #region IDisposable 成员

        public void Dispose()
        {
            // Needs the view to exist already, which Start or any View access ensures.
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;
        }

        #endregion
    }
}
