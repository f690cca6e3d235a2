// ExportOrderPresenter: exports the chosen orders through the tool's ExportOrderService (no part of this tool holds it), as the Kuaishou and
// Fanli tools' ExportOrderPresenter (parts 222, 233) do: the export dialog, and the export-field dialog it opens.
using System.Collections.Generic;
using System.Data;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IPresenter;
using jalrero.PelvaRix.IService;
using jalrero.PelvaRix.View;
using Renrafen.ToolBox.Common;

namespace jalrero.PelvaRix.Presenter
{
    public class ExportOrderPresenter : IExportOrderPresenter, IPresenterBase
    {
        private readonly IExportOrderService _exportOrderService;

        /// <summary>
        /// 导出的订单ID列表
        /// </summary>
        public IList<int> ExportOrderIdList { get; set; }

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        public void Start()
        {
            ExportOrderView view = new ExportOrderView();
            view.ExportOrderPresenter = this;
            view.ShowDialog();
        }

        /// <summary>
        /// 设置导出的列
        /// </summary>
        public void SettintExportColumns()
        {
            ExportColumnSetView view = new ExportColumnSetView();
            view.ExportOrderPresenter = this;
            view.LoadAllColumns(_exportOrderService.GetAllExportField());
            view.ShowDialog();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// 得到可以导出的数据表
        /// </summary>
        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }
    }
}
