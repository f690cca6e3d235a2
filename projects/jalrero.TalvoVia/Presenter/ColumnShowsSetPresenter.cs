/*
 * Opens a modal dialog that lists the configurable grids and lets the user set which columns each
 * one shows. Start loads the grids into the view and returns the dialog's result. The view then
 * fetches a grid's columns and its current column settings through GetColumns, and hands edited
 * settings back through InsertOrUpdateOrDelete; both calls go straight to the service.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.Presenter
{
    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter
    {
        private IColumnShowsSetService _columnShowsSetService;

        private ColumnShowsSetView _columnShowsSetView;

        #region 公共方法
        /// <summary>
        /// 获取一个视图
        /// </summary>
        public ColumnShowsSetView View
        {
            get
            {
                // Created once and linked back to this presenter. Dispose clears the field, so a
                // later access builds a new view.
                if (_columnShowsSetView == null)
                {
                    _columnShowsSetView = new ColumnShowsSetView();
                    _columnShowsSetView.Presenter = this;
                }
                return _columnShowsSetView;
            }
        }

        #endregion

        #region 初始化

        public ColumnShowsSetPresenter(IColumnShowsSetService columnShowsSetService)
        {
            _columnShowsSetService = columnShowsSetService;
        }

        /// <summary>
        /// 启动
        /// </summary>
        public DialogResult Start()
        {
            IList<Bill_grid> list = _columnShowsSetService.GetBillGrids();
            View.BindGrid(list);
            return View.ShowDialog();
        }


        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // Returns all columns, and through the out parameter the existing column settings,
            // both for the grid identified by gridCode.
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }

        //保存修改
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
           _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }
        #endregion 


        #region IPresenterBase 成员

        /// <summary>
        /// 释放掉资源
        /// </summary>
        public void Dispose()
        {
            // The reference back to this presenter is cleared before the view is disposed, and the
            // field is then nulled.
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;
        }
        #endregion
    }
}
