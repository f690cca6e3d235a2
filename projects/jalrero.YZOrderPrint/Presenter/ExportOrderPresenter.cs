// ExportOrderPresenter: the order export presenter (导出订单) that the order list starts; no part of this tool holds it, written after the
// Pinduoduo tool's (projects/jalrero.PDDOrderPrint) with the members IExportOrderPresenter names.
using System.Collections.Generic;
using System.Data;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.Presenter
{
    /// <summary>
    /// ExportOrderIdList must be set before Start or GetExportOrderTable is called.
    /// </summary>
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        private readonly IExportOrderService _exportOrderService;

        public IList<int> ExportOrderIdList { get; set; }

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        public void Start()
        {
            ExportOrderView exportOrderView = new ExportOrderView();
            exportOrderView.ExportOrderPresenter = this;
            exportOrderView.ShowDialog();
        }

        /// <summary>
        /// The column set view is loaded with every export field, hidden and chosen, before it is shown.
        /// </summary>
        public void SettintExportColumns()
        {
            ExportColumnSetView exportColumnSetView = new ExportColumnSetView();
            exportColumnSetView.ExportOrderPresenter = this;
            exportColumnSetView.LoadAllColumns(_exportOrderService.GetAllExportField());
            exportColumnSetView.ShowDialog();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }
    }
}
