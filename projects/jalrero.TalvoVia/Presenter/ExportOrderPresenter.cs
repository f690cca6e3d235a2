/*
 * Backs the order export dialogs. Start opens a new export view each time, and
 * SettintExportColumns opens a column-setup view loaded with all exportable fields. The column
 * choice is saved through SaveExportField. GetExportOrderTable builds the export data for the ids
 * in ExportOrderIdList.
 */
using System.Collections.Generic;
using jalrero.TalvoVia.IPresenter;
using System.Windows.Forms;
using jalrero.TalvoVia.View;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.DbEntity;
using System.Data;

namespace jalrero.TalvoVia.Presenter
{
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        private IExportOrderService _exportOrderService;

        #region IExportOrderPresenter 成员

        /// <summary>
        /// Must be set by the caller before the view asks for the export table, because it is
        /// passed to the service unchanged.
        /// </summary>
        public IList<int> ExportOrderIdList {get;set;}

        #endregion

        #region 构造

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        #endregion

        public void Start()
        {
            // The view is not cached, so each call opens a new view that is not disposed here.
            ExportOrderView view = new ExportOrderView();
            view.ExportOrderPresenter = this;
            view.ShowDialog();
        }

        #region IExportOrderPresenter 成员

        public void SettintExportColumns()
        {
            ExportColumnSetView exportColumnSetView = new ExportColumnSetView();
            exportColumnSetView.ExportOrderPresenter = this;
            exportColumnSetView.LoadAllColumns(_exportOrderService.GetAllExportField());
            exportColumnSetView.ShowDialog();
        }

        #endregion

        #region IExportOrderPresenter 成员


        /// <summary>
        /// The hidden and chosen field lists are passed to the service together in a single save.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        #endregion

        #region IExportOrderPresenter 成员

        public DataTable GetExportOrderTable()
        {
           return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }

        #endregion
    }
}
