// The presenters of 排序 (BillOrderSortSettingPresenter), 列表显示设置 (ColumnShowsSetPresenter), 导出订单 (ExportOrderPresenter, with 设置导出字段) and 商品简称库
// (ManageShortTitlePresenter) that OrderListPresenter opens; no part of this tool holds them, written after the Taobao tool's (part 164) with the
// members this tool's callers use.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IPresenter;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Presenter
{
    public class BillOrderSortSettingPresenter : IBillOrderSortSettingPresenter
    {
        private readonly IBillOrderSortSettingService _service;
        private BilllOrderSortSettingView _view;

        public BillOrderSortSettingPresenter(IBillOrderSortSettingService service)
        {
            _service = service;
        }

        public BilllOrderSortSettingView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new BilllOrderSortSettingView { Presenter = this };
                }
                return _view;
            }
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

        /// <summary>
        /// 已选的排序列（按顺序），其余的列在 columnList 中
        /// </summary>
        public Dictionary<string, string> GetColumns(out IList<Bill_column> columnList, out string sortType)
        {
            Dictionary<string, string> list = _service.GetSortColumn();
            columnList = _service.GetAllColumn().Where(c => !list.ContainsKey(c.Columncode)).ToList();
            sortType = _service.GetSortType();
            return list;
        }

        public void SaveColumns(string columns, string sortType)
        {
            _service.SaveColumns(columns, sortType);
        }
    }

    public class ColumnShowsSetPresenter : IColumnShowsSetPresenter, IPresenterBase
    {
        private readonly IColumnShowsSetService _columnShowsSetService;
        private ColumnShowsSetView _columnShowsSetView;

        public ColumnShowsSetPresenter(IColumnShowsSetService columnShowsSetService)
        {
            _columnShowsSetService = columnShowsSetService;
        }

        public ColumnShowsSetView View
        {
            get
            {
                if (_columnShowsSetView == null)
                {
                    _columnShowsSetView = new ColumnShowsSetView { Presenter = this };
                }
                return _columnShowsSetView;
            }
        }

        public DialogResult Start()
        {
            View.BindGrid();
            return View.ShowDialog();
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetService.GetColumns(gridCode, out billGridColumns);
        }

        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            _columnShowsSetService.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }

        /// <summary>
        /// 保存过的列宽（列表加列时用）
        /// </summary>
        public Dictionary<string, int> GetColumnWidths()
        {
            IList<Bill_gridColumn> gridColumns;
            return _columnShowsSetService.GetColumns("SY", out gridColumns).Where(c => c.Width > 0).ToDictionary(c => c.Columncode, c => c.Width);
        }

        public void Dispose()
        {
            if (_columnShowsSetView != null)
            {
                _columnShowsSetView.Presenter = null;
                _columnShowsSetView.Dispose();
                _columnShowsSetView = null;
            }
        }
    }

    /// <summary>
    /// Presenter for exporting the selected orders with the export fields (bill_exportField) that can be exported.
    /// </summary>
    public class ExportOrderPresenter : IExportOrderPresenter
    {
        private readonly IExportOrderService _exportOrderService;

        public IList<int> ExportOrderIdList { get; set; }

        public ExportOrderPresenter(IExportOrderService exportOrderService)
        {
            _exportOrderService = exportOrderService;
        }

        public void Start()
        {
            // A fresh export view is built on each Start and linked to this presenter.
            using (ExportOrderView exportOrderView = new ExportOrderView { ExportOrderPresenter = this })
            {
                exportOrderView.ShowDialog();
            }
        }

        /// <summary>
        /// 设置导出字段
        /// </summary>
        public void SettintExportColumns()
        {
            using (ExportColumnSetView columnSetView = new ExportColumnSetView { ExportOrderPresenter = this })
            {
                columnSetView.LoadAllColumns(_exportOrderService.GetAllExportField());
                columnSetView.ShowDialog();
            }
        }

        /// <summary>
        /// 保存导出字段
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _exportOrderService.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable()
        {
            return _exportOrderService.GetExportOrderTable(ExportOrderIdList);
        }
    }

    public class ManageShortTitlePresenter : IManageShortTitlePresenter
    {
        private readonly IManageShortTitleService _manageShortTitleService;
        private ManageShortTitleView _view;

        public ManageShortTitlePresenter(IManageShortTitleService manageShortTitleService)
        {
            _manageShortTitleService = manageShortTitleService;
        }

        public ManageShortTitleView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new ManageShortTitleView { Presenter = this };
                }
                return _view;
            }
        }

        public void Start()
        {
            View.Search();
            View.ShowDialog();
        }

        public IList<Bill_itemShortName> GetItemList(string text)
        {
            return _manageShortTitleService.GetItemList(text);
        }

        public void Update(Bill_itemShortName product, bool isDel)
        {
            _manageShortTitleService.Update(product, isDel);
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
    }
}
