// Renrafen.Tool.ComModule.TransSort.View.TransSortResultView: the transfer result grid (missing from its part), written from its presenter: one row per item, its source category and the target category chosen from the candidates.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.TransSort.View
{
    public class TransSortResultView : DevExpress.XtraEditors.XtraUserControl
    {
        private DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };

        public TransSortResultView()
        {
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ItemId", Visible = false });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "ItemName", HeaderText = "商品名称", ReadOnly = true, Width = 300 });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "BeforeName", HeaderText = "原类目", ReadOnly = true, Width = 200 });
            _grid.Columns.Add(new DataGridViewComboBoxColumn { Name = "AfterName", HeaderText = "转换后类目", Width = 200, ValueMember = "Value", DisplayMember = "Name" });
            _grid.Columns.Add(new DataGridViewButtonColumn { Name = "Operate", HeaderText = "", Width = 80 });
            _grid.Columns.Add(new DataGridViewButtonColumn { Name = "Delete", HeaderText = "", Width = 60 });
            _grid.CellContentClick += Grid_CellContentClick;
            _grid.CellValueChanged += Grid_CellValueChanged;
            _grid.CurrentCellDirtyStateChanged += (s, e) => _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            _grid.DataError += (s, e) => e.ThrowException = false;
            Controls.Add(_grid);
        }

        public ITransSortResultPresenter Presenter { get; set; }

        public void ShowTransSortResult(IList<AssignSortItemViewEntity> itemSorts)
        {
            _grid.Rows.Clear();
            RefreshTransSortReulst(itemSorts);
        }

        public void RefreshTransSortReulst(IList<AssignSortItemViewEntity> itemSorts)
        {
            foreach (AssignSortItemViewEntity itemSort in itemSorts ?? new List<AssignSortItemViewEntity>())
            {
                DataGridViewRow row = _grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => DataConvert.ToInt(r.Cells["ItemId"].Value) == itemSort.ItemId);
                if (row == null)
                {
                    row = _grid.Rows[_grid.Rows.Add()];
                }
                row.Cells["ItemId"].Value = itemSort.ItemId;
                row.Cells["ItemName"].Value = itemSort.ItemName;
                row.Cells["BeforeName"].Value = itemSort.BeforeSortName;
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells["AfterName"];
                cell.DataSource = new List<Bean>(itemSort.OptionalSorts ?? new List<Bean>());
                cell.Value = string.IsNullOrEmpty(itemSort.AfterSortName) ? null : itemSort.OptionalSorts.Select(b => b.Value).FirstOrDefault();
                row.Cells["Operate"].Value = itemSort.OperateName;
                row.Cells["Delete"].Value = itemSort.Delete;
            }
        }

        public void DeleteRow(int itemId)
        {
            foreach (DataGridViewRow row in _grid.Rows.Cast<DataGridViewRow>().Where(r => DataConvert.ToInt(r.Cells["ItemId"].Value) == itemId).ToList())
            {
                _grid.Rows.Remove(row);
            }
        }

        public int GetCount()
        {
            return _grid.Rows.Count;
        }

        /// <summary>
        /// 检查是否存在未分配类目的商品
        /// </summary>
        public void CheckTransSortResult()
        {
            if (_grid.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["AfterName"].Value == null))
            {
                MessageBox.Show("有商品未分配类目，请为这些商品设置类目。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || _grid.Columns[e.ColumnIndex].Name != "AfterName" || Presenter == null)
            {
                return;
            }
            DataGridViewRow row = _grid.Rows[e.RowIndex];
            Presenter.OnAssignSort(DataConvert.ToInt(row.Cells["ItemId"].Value), DataConvert.ToInt(row.Cells["AfterName"].Value));
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || Presenter == null)
            {
                return;
            }
            int itemId = DataConvert.ToInt(_grid.Rows[e.RowIndex].Cells["ItemId"].Value);
            if (_grid.Columns[e.ColumnIndex].Name == "Delete")
            {
                Presenter.OnDeleteItem(itemId);
            }
            else if (_grid.Columns[e.ColumnIndex].Name == "Operate")
            {
                Sys_sysSort sort = Presenter.OnBatchAssignSort(new List<int> { itemId });
                if (sort != null)
                {
                    DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)_grid.Rows[e.RowIndex].Cells["AfterName"];
                    cell.DataSource = new List<Bean> { new Bean { Name = sort.Name, Value = sort.Id.ToString() } };
                    cell.Value = sort.Id.ToString();
                }
            }
        }
    }
}
