/*
 * Shows the grid column settings dialog. Start loads all grid definitions from
 * IColumnShowsSetService, binds them into a lazily created ColumnShowsSetView and returns its
 * dialog result. Column lookup and saving pass straight to the service, and Dispose tears the view
 * down so the next access builds a new one.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.Common;


namespace jalrero.AmazonOrderPrint.Presenter
{
    /// <summary>
    /// 表格列设置Presenter
    /// </summary>
    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter, IPresenterBase
    {
        private jalrero.AmazonOrderPrint.IService.IColumnShowsSetService _columnShowsSetService;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="columnShowsSetService"></param>
        public ColumnShowsSetPresenter(IColumnShowsSetService columnShowsSetService)
        {
            _columnShowsSetService = columnShowsSetService;
        }


        private ColumnShowsSetView _columnShowsSetView;
        /// <summary>
        /// 表格列设置窗体
        /// </summary>
        public ColumnShowsSetView View
        {
            get
            {
                // The back-reference is set once, when the view is created.
                if (_columnShowsSetView == null)
                {
                    _columnShowsSetView = new ColumnShowsSetView();
                    _columnShowsSetView.Presenter = this;
                }
                return _columnShowsSetView;
            }
        }

        /// <summary>
        /// 打开视图
        /// </summary>
        public DialogResult Start()
        {
            // Grids are reloaded and rebound on every Start, so a reused view still shows the
            // currently stored settings.
            IList<Bill_grid> billGridList = _columnShowsSetService.GetBillGrids();
            View.BindGrid(billGridList);
            return View.ShowDialog();
        }

        /// <summary>
        /// 根据表格代号获取列信息。
        /// </summary>
        /// <param name="gridCode">表格代号</param>
        /// <param name="billGridColumns">表格列信息</param>
        /// <returns>设置列信息</returns>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }

        /// <summary>
        /// 验证表格写法：数据库里存在的做更新，不存在的做插入操作，删掉的做删除操作。
        /// </summary>
        /// <param name="billGridColumns">表格列信息</param>
        /// <param name="gridcode">表格信息</param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        /// <summary>
        /// 释放窗体资源
        /// </summary>
        public void Dispose()
        {
            // This reads the field directly, so the view must already have been created through
            // View or Start. The back-reference is cleared before disposing, and nulling the field
            // lets View build a new form next time.
            _columnShowsSetView.Presenter = null;
            _columnShowsSetView.Dispose();
            _columnShowsSetView = null;
        }
    }
}
