/*
 * Backs the order sort-setting dialog. It splits all order columns into those already used for
 * sorting and the rest, reads the sort type, and saves the user's choice through the service. The
 * view is created lazily with this presenter attached. Dispose detaches and releases the view, so
 * a later access builds a new one.
 */
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.View;

namespace jalrero.JdOrderPrint.Presenter
{
    public class BillOrderSortSettingPresenter : IBillOrderSortSettingPresenter
    {
        private BilllOrderSortSettingView _view;
        private readonly IBillOrderSortSettingService _service;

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

        public void Start( )
        {
            // The view loads and binds its data before it is shown modally.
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


        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList,out string sortType)
        {
        // Keys of the returned dictionary are column codes. Each matching column is removed from
        // the full list, so columnList ends up holding only columns not yet chosen for sorting.
        var columns = _service.GetSortColumn();
            columnList = _service.GetAllColumn();
            foreach (var key in columns.Keys)
            {
                // Requires GetAllColumn to return a List<Bill_column>. Any other IList makes the
                // cast null, and Find then throws.
                var column = (columnList as List<Bill_column>).Find(p => p.Columncode == key);
                if (column != null)
                    columnList.Remove(column);
            }
            sortType = _service.GetSortType();
            return columns;

        }

        public void SaveColumns(string columns,string sortType)
        {
            _service.SaveColumns(columns,sortType);
        }
    }
}
