// The dialogs of 排序 (BilllOrderSortSettingView), 列表显示设置 (ColumnShowsSetView), 导出订单 (ExportOrderView, its 设置导出字段 ExportColumnSetView) and 商品简称库 (ManageShortTitleView);
// no part of this tool holds them, written in their plainest form from their presenters' calls (the Taobao tool's written copies in
// projects/jalrero.OrderPrint and its part 137 hold more).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CaiGouDan.DbEntity;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.View
{
    /// <summary>
    /// 勾选的列（按列表中的顺序）与 确定、取消
    /// </summary>
    public class ColumnChoiceView : XtraForm
    {
        public readonly CheckedListBox clbColumns = new CheckedListBox { Name = "clbColumns", Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Name" };
        protected readonly FlowLayoutPanel plTop = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };

        public ColumnChoiceView(string text)
        {
            Text = text;
            ClientSize = new Size(320, 380);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            SimpleButton btnOk = new SimpleButton { Name = "btnOk", Text = "确定" };
            SimpleButton btnCancel = new SimpleButton { Text = "取消" };
            btnOk.Click += delegate { OnOk(); DialogResult = DialogResult.OK; };
            btnCancel.Click += delegate { DialogResult = DialogResult.Cancel; };
            FlowLayoutPanel plButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            plButtons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            Controls.Add(clbColumns);
            Controls.Add(plTop);
            Controls.Add(plButtons);
            Icon = ToolServer.ToolBoxIcon;
        }

        protected void BindColumns(IEnumerable<Bean> chosen, IEnumerable<Bean> others)
        {
            clbColumns.Items.Clear();
            foreach (Bean column in chosen)
            {
                clbColumns.Items.Add(column, true);
            }
            foreach (Bean column in others)
            {
                clbColumns.Items.Add(column, false);
            }
        }

        protected IList<Bean> Checked()
        {
            return clbColumns.CheckedItems.Cast<Bean>().ToList();
        }

        protected virtual void OnOk()
        {
        }
    }

    public class BilllOrderSortSettingView : ColumnChoiceView
    {
        public readonly ComboBox cmbSortType = new ComboBox { Name = "cmbSortType", Width = 80, DropDownStyle = ComboBoxStyle.DropDownList };

        public BilllOrderSortSettingView() : base("订单排序设置")
        {
            cmbSortType.Items.AddRange(new object[] { "升序", "降序" });
            plTop.Controls.Add(new Label { Text = "勾选排序的列（按顺序）", AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
            plTop.Controls.Add(cmbSortType);
        }

        public Presenter.BillOrderSortSettingPresenter Presenter { get; set; }

        public void GetAndBind()
        {
            IList<Bill_column> others;
            string sortType;
            Dictionary<string, string> chosen = Presenter.GetColumns(out others, out sortType);
            BindColumns(chosen.Select(c => new Bean(c.Value, c.Key)), others.Select(c => new Bean(c.Columnname, c.Columncode)));
            cmbSortType.SelectedIndex = sortType == "desc" ? 1 : 0;
        }

        protected override void OnOk()
        {
            Presenter.SaveColumns(string.Join(",", Checked().Select(c => c.Value)), cmbSortType.SelectedIndex == 1 ? "desc" : "asc");
        }
    }

    public class ColumnShowsSetView : ColumnChoiceView
    {
        public readonly ComboBox cmbGrid = new ComboBox { Name = "cmbGrid", Width = 150, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "Value" };

        public ColumnShowsSetView() : base("列表显示设置")
        {
            cmbGrid.DataSource = new List<Bean> { new Bean("所有采购单列表", "SY"), new Bean("待发货采购单列表", "DFH") };
            cmbGrid.SelectedIndexChanged += delegate { BindGrid(); };
            plTop.Controls.Add(cmbGrid);
        }

        public Presenter.ColumnShowsSetPresenter Presenter { get; set; }

        /// <summary>
        /// 所选列表显示的列（勾选，按显示顺序）与其余的列
        /// </summary>
        public void BindGrid()
        {
            if (Presenter == null)
            {
                return;
            }
            IList<Bill_gridColumn> shown;
            IList<Bill_column> columns = Presenter.GetColumns(DataConvert.ToString(cmbGrid.SelectedValue), out shown);
            BindColumns(shown.Select(c => new Bean(c.Columnname, c.Columncode)), columns.Where(c => shown.All(s => s.Columncode != c.Columncode)).Select(c => new Bean(c.Columnname, c.Columncode)));
        }

        protected override void OnOk()
        {
            Presenter.InsertOrUpdateOrDelete(Checked().Select(c => new Bill_gridColumn { Columnname = c.Name, Columncode = c.Value }).ToList(), DataConvert.ToString(cmbGrid.SelectedValue));
        }
    }

    /// <summary>
    /// 导出信息设置：勾选的字段导出，按列表中的顺序（越靠上在导出的Excel中越靠前）
    /// </summary>
    public class ExportColumnSetView : ColumnChoiceView
    {
        public ExportColumnSetView() : base("导出信息设置")
        {
            SimpleButton btnUp = new SimpleButton { Name = "btnUp", Text = "向上移动" };
            SimpleButton btnDown = new SimpleButton { Name = "btnDown", Text = "向下移动" };
            btnUp.Click += delegate { MoveColumn(-1); };
            btnDown.Click += delegate { MoveColumn(1); };
            plTop.Controls.AddRange(new Control[] { btnUp, btnDown });
        }

        public Presenter.ExportOrderPresenter ExportOrderPresenter { get; set; }

        /// <summary>
        /// 加载所有可选列
        /// </summary>
        public void LoadAllColumns(IList<Bill_exportField> billExportFieldList)
        {
            BindColumns(billExportFieldList.Where(f => f.Canexport).Select(f => new Bean(f.Fieldname, f.Id.ToString())), billExportFieldList.Where(f => !f.Canexport).Select(f => new Bean(f.Fieldname, f.Id.ToString())));
        }

        private void MoveColumn(int step)
        {
            int index = clbColumns.SelectedIndex;
            if (index < 0 || index + step < 0 || index + step >= clbColumns.Items.Count)
            {
                return;
            }
            object item = clbColumns.Items[index];
            bool isChecked = clbColumns.GetItemChecked(index);
            clbColumns.Items.RemoveAt(index);
            clbColumns.Items.Insert(index + step, item);
            clbColumns.SetItemChecked(index + step, isChecked);
            clbColumns.SelectedIndex = index + step;
        }

        protected override void OnOk()
        {
            IList<Bean> choosed = Checked();
            ExportOrderPresenter.SaveExportField(clbColumns.Items.Cast<Bean>().Except(choosed).Select(c => new Bill_exportField { Id = c.Value.ToInt() }).ToList(), choosed.Select(c => new Bill_exportField { Id = c.Value.ToInt() }).ToList());
        }
    }

    /// <summary>
    /// 导出订单：选中的采购单按可导出的字段写到 Excel 文件
    /// </summary>
    public class ExportOrderView : XtraForm
    {
        public readonly TextBox txtFile = new TextBox { Name = "txtFile", Location = new Point(15, 45), Width = 330 };

        public ExportOrderView()
        {
            Text = "导出订单";
            ClientSize = new Size(440, 120);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Label lblInfo = new Label { Location = new Point(15, 18), AutoSize = true };
            SimpleButton btnBrowse = new SimpleButton { Text = "浏览...", Location = new Point(350, 43), Size = new Size(75, 25) };
            SimpleButton btnSetColumns = new SimpleButton { Name = "btnSetColumns", Text = "设置导出字段", Location = new Point(15, 83), Size = new Size(100, 25) };
            SimpleButton btnExport = new SimpleButton { Name = "btnExport", Text = "导出", Location = new Point(265, 83), Size = new Size(75, 25) };
            SimpleButton btnCancel = new SimpleButton { Text = "取消", Location = new Point(350, 83), Size = new Size(75, 25) };
            txtFile.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "采购单" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls");
            btnBrowse.Click += delegate
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel文件|*.xls", FileName = Path.GetFileName(txtFile.Text) })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        txtFile.Text = dialog.FileName;
                    }
                }
            };
            btnSetColumns.Click += delegate { ExportOrderPresenter.SettintExportColumns(); };
            btnExport.Click += btnExport_Click;
            btnCancel.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lblInfo, txtFile, btnBrowse, btnSetColumns, btnExport, btnCancel });
            Icon = ToolServer.ToolBoxIcon;
            Load += delegate { lblInfo.Text = "共选择了" + ExportOrderPresenter.ExportOrderIdList.Count + "个采购单，导出为Excel文件："; };
        }

        public Presenter.ExportOrderPresenter ExportOrderPresenter { get; set; }

        private void btnExport_Click(object sender, EventArgs e)
        {
            DataTable table = ExportOrderPresenter.GetExportOrderTable();
            if (table == null)
            {
                XtraMessageBox.Show("没有可导出的采购单或字段！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("采购单");
            IRow header = sheet.CreateRow(0);
            for (int c = 0; c < table.Columns.Count; c++)
            {
                header.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
            }
            for (int r = 0; r < table.Rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r + 1);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    row.CreateCell(c).SetCellValue(Convert.ToString(table.Rows[r][c]));
                }
            }
            using (FileStream stream = new FileStream(txtFile.Text, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
            XtraMessageBox.Show("导出成功，共" + table.Rows.Count + "行。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }
    }

    /// <summary>
    /// 商品简称库：采购单的商品与其简称，简称在列表中修改（双击），删除清除简称
    /// </summary>
    public class ManageShortTitleView : XtraForm
    {
        public readonly TextBox txtSearch = new TextBox { Name = "txtSearch", Width = 200 };
        public readonly DataGridView dgvItems = new DataGridView { Name = "dgvItems", Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private IList<Bill_itemShortName> _items = new List<Bill_itemShortName>();

        public ManageShortTitleView()
        {
            Text = "商品简称管理";
            ClientSize = new Size(700, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            dgvItems.Columns.Add("productName", "商品名称");
            dgvItems.Columns.Add("outerCode", "商家编码");
            dgvItems.Columns.Add("shortTitle", "商品简称(双击可编辑)");
            dgvItems.Columns.Add(new DataGridViewButtonColumn { Name = "delete", HeaderText = "", Text = "删除", UseColumnTextForButtonValue = true });
            dgvItems.Columns["productName"].ReadOnly = true;
            dgvItems.Columns["outerCode"].ReadOnly = true;
            dgvItems.CellEndEdit += dgvItems_CellEndEdit;
            dgvItems.CellContentClick += dgvItems_CellContentClick;
            SimpleButton btnSearch = new SimpleButton { Name = "btnSearch", Text = "查询" };
            btnSearch.Click += delegate { Search(); };
            FlowLayoutPanel plTop = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            SimpleButton btnClose = new SimpleButton { Text = "关闭" };
            btnClose.Click += delegate { Close(); };
            plTop.Controls.AddRange(new Control[] { new Label { Text = "名称/简称/商家编码", AutoSize = true, Margin = new Padding(3, 6, 0, 0) }, txtSearch, btnSearch, btnClose });
            Controls.Add(dgvItems);
            Controls.Add(plTop);
            Icon = ToolServer.ToolBoxIcon;
        }

        public Presenter.ManageShortTitlePresenter Presenter { get; set; }

        public void Search()
        {
            _items = Presenter.GetItemList(txtSearch.Text.Trim());
            dgvItems.Rows.Clear();
            foreach (Bill_itemShortName item in _items)
            {
                dgvItems.Rows.Add(item.Itemname, item.Code, item.Itemshortname);
            }
        }

        private void dgvItems_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvItems.Columns[e.ColumnIndex].Name != "shortTitle")
            {
                return;
            }
            _items[e.RowIndex].Itemshortname = DataConvert.ToString(dgvItems[e.ColumnIndex, e.RowIndex].Value).Trim();
            Presenter.Update(_items[e.RowIndex], false);
        }

        private void dgvItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvItems.Columns[e.ColumnIndex].Name != "delete")
            {
                return;
            }
            Presenter.Update(_items[e.RowIndex], true);
            Search();
        }
    }
}
