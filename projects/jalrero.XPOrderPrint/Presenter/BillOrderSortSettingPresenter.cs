// BillOrderSortSettingPresenter: 排序设置 of the order list (no part of this tool holds it), this tool's copy of the Vipshop tool's presenter of the
// same name (part 141; both tools are copies of the Pinduoduo tool): the columns and direction that BillOrderSortSettingService keeps.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.View;

namespace jalrero.XPOrderPrint.Presenter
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

        public DialogResult Start()
        {
            this.View.GetAndBind();
            return this.View.ShowDialog();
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
        /// Returns the chosen sort columns and puts into columnList only the columns not yet
        /// chosen, so each column is listed on one side only.
        /// </summary>
        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType)
        {
            Dictionary<string, string> selectedColumns = _service.GetSortColumn();
            columnList = _service.GetAllColumn();
            Bill_column tempColumn;
            foreach (string item in selectedColumns.Keys)
            {
                tempColumn = (columnList as List<Bill_column>).Find(p => p.Columncode == item);
                if (tempColumn != null)
                {
                    columnList.Remove(tempColumn);
                }
            }
            sortType = _service.GetSortType();
            return selectedColumns;
        }

        public void SaveColumns(string columns, string sortType)
        {
            _service.SaveColumns(columns, sortType);
        }
    }
}
