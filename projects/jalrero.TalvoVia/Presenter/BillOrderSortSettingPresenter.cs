/*
 * Backs the dialog for choosing and ordering the sort columns of the bill list. Start makes the
 * view load its data through GetColumns and then shows it modally. GetColumns splits the columns
 * into those already used for sorting and those still available. SaveColumns passes the user's
 * choice and sort type back to the service.
 */
using System.Collections.Generic;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.View;
using jalrero.TalvoVia.IService;
using System.Windows.Forms;

namespace jalrero.TalvoVia.Presenter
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
        /// <summary>
        /// GetAndBind runs before ShowDialog so that the view is already filled when it appears.
        /// </summary>
        public void Start()
        {
            View.GetAndBind();
            View.ShowDialog();
        }
        #region IBillOrderSortSettingPresenter 成员

        

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }

        #endregion

        #region IBillOrderSortSettingPresenter 成员


        /// <summary>
        /// Every column whose code is a key in the sort dictionary is removed from columnList, so
        /// the two sets never overlap. For example, with all columns {A,B,C} and sort keys {B},
        /// columnList comes back as {A,C}, and the dictionary holds B.
        /// </summary>
        public Dictionary<string, string> GetColumns(out IList<jalrero.TalvoVia.DbEntity.Bill_column> columnList,out string sortType)
        {
            Dictionary<string, string> dic = _service.GetSortColumn();
            columnList = _service.GetAllColumn();
            jalrero.TalvoVia.DbEntity.Bill_column tempColumn;
            foreach (string key in dic.Keys)
            {
                // The lookup matches on Columncode only, and a key with no matching column is
                // skipped.
                tempColumn = ((List<jalrero.TalvoVia.DbEntity.Bill_column>)columnList).Find(p => p.Columncode == key);
                if (tempColumn != null)
                {
                    columnList.Remove(tempColumn);
                }
            }
            sortType = _service.GetSortType();
            return dic;
        }

        public void SaveColumns(string columns,string sortType)
        {
            _service.SaveColumns(columns,sortType);
        }

        #endregion
    }
}
