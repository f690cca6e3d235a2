/*
 * Presents a modal dialog for choosing which order columns sort the order list and the sort type.
 * The view is created on first read with this presenter attached. It calls GetColumns to load its
 * data and SaveColumns to store the result through the service. Dispose detaches the view and
 * releases it.
 */
using System.Collections.Generic;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.View;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.VPHOrderPrint.Presenter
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
            this.View.GetAndBind();
            this.View.ShowDialog();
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

        /// <summary>
        /// Returns the saved sort columns keyed by column code. Through columnList it returns all
        /// columns minus the ones already selected, so the two lists do not overlap. For example,
        /// all columns A, B and C with B selected gives a columnList of A and C.
        /// </summary>
        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType)
        {
            Dictionary<string, string> selectedColumns = _service.GetSortColumn();
            columnList = _service.GetAllColumn();
            Bill_column tempColumn;
            foreach (string item in selectedColumns.Keys)
            {
                tempColumn = (columnList as List<Bill_column>).Find(p => p.Columncode == item);
                // A selected code with no matching column is ignored.
                if (tempColumn != null)
                {
                    columnList.Remove(tempColumn);
                }
            }
            // The sort type comes from the service separately from the columns, and SaveColumns
            // stores both together.
            sortType = _service.GetSortType();
            return selectedColumns;
        }
        public void SaveColumns(string columns, string sortType)
        {
            _service.SaveColumns(columns, sortType);
        }

    }
}
