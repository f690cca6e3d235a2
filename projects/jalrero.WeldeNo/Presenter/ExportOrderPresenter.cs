// ExportOrderPresenter: no part of this tool holds it; taken from the order query tool's (projects/jalrero.OrderSaleQuery/Presenter/ExportOrderPresenter.cs), the same class of this tool's family, in this tool's namespace.
using System.Collections.Generic;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using System.Data;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.Presenter
{
    /// <summary>
    /// Presenter for order export and the choice of export columns.
    /// </summary>
    public class ExportOrderPresenter : CommonBasePresenter, IExportOrderPresenter
    {
        IExportOrderService _exportOrderService;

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

        public void SettintExportColumns()
        {
            ExportColumnSetView exportColumnSetView = new ExportColumnSetView();
            exportColumnSetView.ExportOrderPresenter = this;

            // All fields must be loaded before the modal dialog opens, since ShowDialog blocks
            // until it closes.
            exportColumnSetView.LoadAllColumns(_exportOrderService.GetAllExportField());
            exportColumnSetView.ShowDialog();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList,IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// Must be set before GetExportOrderTable is called, because it is passed straight to the
        /// service.
        /// </summary>
        public System.Collections.Generic.IList<int> ExportOrderIdList { get; set; }

        public System.Data.DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }

        /// <summary>
        /// 导出订单
        /// </summary>
        public Dictionary<int, IList<int>> sysIdAndOrderIdList { get; set; }

        /// <summary>
        /// Uses the per-id lists in sysIdAndOrderIdList instead of the flat ExportOrderIdList.
        /// </summary>
        public System.Data.DataTable GetExportOrderTableNew()
        {
            return _exportOrderService.GetExportOrderTable(sysIdAndOrderIdList);
        }
    }
}
