// BillOrderSortSettingPresenter (排序 in the search row): no part of this tool holds it; this tool's copy of the Kuaishou tool's (projects/jalrero.KSOrderPrint/Presenter/BillOrderSortSettingPresenter.cs), in this tool's namespace.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.View;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for the sort-column settings dialog.
    /// </summary>
    public class BillOrderSortSettingPresenter:IBillOrderSortSettingPresenter
    {
        BilllOrderSortSettingView _view = null;
        readonly IBillOrderSortSettingService _service;

        public BilllOrderSortSettingView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new BilllOrderSortSettingView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        public BillOrderSortSettingPresenter(IBillOrderSortSettingService service)
        {
            _service = service;
        }

        public void Start()
        {
            View.GetAndBind();//获取获取可用列和已经选择排序的列绑定
            View.ShowDialog();//显示编辑界面
        }

        /// <summary>
        /// Clears the back reference before disposing so the view cannot call a released presenter;
        /// calling it again is harmless because _view is set to null.
        /// </summary>
        public void Dispose()
        {
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }
        /// <summary>
        /// 获取可用列和已经选择的排序过的列
        /// </summary>
        /// <param name="columnList">List类型可用列</param>
        /// <param name="sortType">排序方式</param>
        /// <returns>返回已经选定的列</returns>
        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType)
        {
            // The keys of d are column codes already chosen for sorting; the dictionary order is
            // the sort order the view shows.
            var d = _service.GetSortColumn();
            columnList = _service.GetAllColumn();//获取所有可用列
            //将已经排序过了的列从可用列中移除
            foreach (string key in d.Keys)
            {
                // The cast assumes the service returns a List; any other IList makes the cast null
                // and Find throws.
                Bill_column billColumn = (columnList as List<Bill_column>).Find(p => p.Columncode == key);
                if (billColumn != null)
                {
                    // Removing chosen columns keeps a column from showing in both the available
                    // and the selected lists.
                    columnList.Remove(billColumn);
                }
            }
            sortType = _service.GetSortType();//排序方式
            return d;
        }

        public void SaveColumns(string columns, string sortType)
        {
            _service.SaveColumns(columns, sortType);//保存编辑后的排序
        }
    }
}
