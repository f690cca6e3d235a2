/*
 * Backs a dialog for choosing which order-list columns to show and how to sort them. Start has the
 * view fetch and bind its data and then shows it modally. The view calls GetColumns to read the
 * chosen columns, the remaining available ones and the sort type, and calls SaveColumns to store
 * its choices. Dispose unlinks and disposes the view only if one was created.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.Common;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using jalrero.AmazonOrderPrint.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DbEntity;
using jalrero.AmazonOrderPrint.IService;
using Jalrero.OrderCommon.LogisticsTmp;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.Common;

namespace jalrero.AmazonOrderPrint.Presenter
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

        //获取表头显示
        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType)
        {
            // Chosen columns, keyed by column code.
            Dictionary<string, string> columns = _service.GetSortColumn();
            columnList = _service.GetAllColumn();
            // Each chosen column is removed from the full list so the two lists do not overlap,
            // e.g. all A, B, C with B chosen leaves A and C available.
            foreach (string key in columns.Keys)
            {
                // The cast needs GetAllColumn to return a List<Bill_column>; any other IList makes
                // the cast null, and Find then throws.
                Bill_column col = (columnList as List<Bill_column>).Find(p => p.Columncode == key);
                if (col != null)
                {
                    columnList.Remove(col);
                }
            }
            sortType = _service.GetSortType();
            return columns;
        }

        //保存表头显示
        public void SaveColumns(string columns, string sortType)
        {
            // The column string and sort type go to the service unchanged; their format is set by
            // the view.
            _service.SaveColumns(columns, sortType);
        }
    }
}
