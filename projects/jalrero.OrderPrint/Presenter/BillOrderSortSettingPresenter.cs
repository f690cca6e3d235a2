/*
 * Runs the dialog for choosing which order columns sort the order list and in which direction.
 * Start has the view load and bind its data, then shows it modally. The view calls GetColumns to
 * get the chosen sort columns, the remaining selectable columns and the sort type, and calls
 * SaveColumns to store its choice. Dispose releases the view so the next Start builds a new one.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
{
    public class BillOrderSortSettingPresenter : IBillOrderSortSettingPresenter
    {
        private BilllOrderSortSettingView _view;
        private readonly IBillOrderSortSettingService _service;

        /// <summary>
        /// Created on first access with this presenter attached, then reused until Dispose.
        /// </summary>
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
        /// Clears the back-reference and disposes the view, so a later View access creates a new
        /// one.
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
        /// Returns the saved sort columns, keyed by column code. The columnList output holds all
        /// columns minus those already sorted on. Example: all columns A, B, C with sort key B give
        /// columnList A, C. The cast requires GetAllColumn to return a List&lt;Bill_column&gt;.
        /// </summary>
        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType)
        {
            Dictionary<string, string> list = _service.GetSortColumn();
            columnList = _service.GetAllColumn();
            foreach (string key in list.Keys)
            {
                Bill_column column = (columnList as List<Bill_column>).Find(delegate(Bill_column p){
                    return p.Columncode == key;
                });
                if (column != null)
                {
                    columnList.Remove(column);
                }
            }

            sortType = _service.GetSortType();
            return list;
        }

        /// <summary>
        /// The column selection and sort type are passed on to the service as given.
        /// </summary>
        public void SaveColumns(string columns, string sortType)
        {
            _service.SaveColumns(columns, sortType);
        }
    }
}
