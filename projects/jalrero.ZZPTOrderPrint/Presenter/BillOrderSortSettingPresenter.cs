/*
 * Edits which bill columns are used for sorting and the sort direction, through a dialog bound to
 * this presenter. Start asks the view to load and bind its data, which it gets from GetColumns:
 * the columns already chosen, the remaining columns and the stored sort type. SaveColumns writes
 * the user's choice back through the service.
 */
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IPresenter;
using jalrero.ZZPTOrderPrint.View;
using jalrero.ZZPTOrderPrint.IService;

using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.Presenter
{
    public class BillOrderSortSettingPresenter : IBillOrderSortSettingPresenter
    {
        private BilllOrderSortSettingView _view;

        private IBillOrderSortSettingService _service;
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
            View.GetAndBind();
            View.ShowDialog();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Clearing the field after disposal lets a later View access build a fresh dialog.
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// The selected columns come keyed by column code, and any column in the full list whose
        /// Columncode equals a key is removed, so the two lists never show the same column.
        /// Example: all columns A, B, C with A selected returns {A} and leaves B and C in
        /// columnList. The cast requires the service to return a List&lt;Bill_column&gt;.
        /// </summary>
        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType)
        {
            Dictionary<string, string> selectedList = _service.GetSortColumn();
            columnList = _service.GetAllColumn();
            foreach (string key in selectedList.Keys)//去掉已排序的列
            {
                Bill_column column = ((List<Bill_column>)columnList).Find(
                        delegate(Bill_column column1)
                        {
                            return column1.Columncode == key;
                        });
                if (column != null)
                    columnList.Remove(column);
            }
            sortType = _service.GetSortType();
            return selectedList;
        }

        public void SaveColumns(string columns, string sortType)
        {
            _service.SaveColumns(columns, sortType);
        }
    }
}
