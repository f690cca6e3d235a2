/*
 * Backs a modal dialog for choosing the sort columns of the order list. Start has the view load
 * and bind its data before showing it. GetColumns returns the current sort columns, along with the
 * columns still free to choose and the sort type. SaveColumns passes the choice to the service,
 * and Dispose unlinks and releases the view.
 */
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.MTOrderPrint.Presenter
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

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }

        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType)
        {
            Dictionary<string, string> columns = _service.GetSortColumn();
            columnList = _service.GetAllColumn();
            foreach (string key in columns.Keys)
            {
                // GetAllColumn must return a List<Bill_column>; any other IList makes col null and
                // Find then throws.
                List<Bill_column> col = columnList as List<Bill_column>;
                Bill_column temp = col.Find(p => p.Columncode == key);
                if (temp != null)
                {
                    // Columns already used for sorting are removed from the choices: with sort
                    // keys A and B and all columns A, B and C, columnList ends holding only C.
                    columnList.Remove(temp);
                }
            }
            // The sort type is read separately from the column map.
            sortType = _service.GetSortType();
            return columns;
        }

        public void SaveColumns(string columns, string sortType)
        {
            _service.SaveColumns(columns, sortType);
        }
    }
}
