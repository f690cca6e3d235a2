// ColumnShowsSetView: the order list's column settings dialog (列表字段显示设置) of ColumnShowsSetPresenter; no part of this tool holds it;
// this tool's copy of the Mengtui tool's (projects/jalrero.MTOrderPrint/View), in this tool's namespace.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.PDDOrderPrint.View
{
    public class ColumnShowsSetView : XtraForm
    {
        private readonly ListBox lstGrid = new ListBox { Location = new Point(10, 30), Size = new Size(150, 330), DisplayMember = "Gridname" };
        private readonly ListBox lstHidden = new ListBox { Location = new Point(170, 30), Size = new Size(170, 330), DisplayMember = "Columnname" };
        private readonly ListBox lstShown = new ListBox { Location = new Point(430, 30), Size = new Size(170, 330), DisplayMember = "Columnname" };

        /// <summary>
        /// 每个表格的显示字段（未保存的修改按表格暂存）
        /// </summary>
        private readonly Dictionary<string, List<Bill_gridColumn>> _shown = new Dictionary<string, List<Bill_gridColumn>>();

        public IColumnShowsSetPresenter Presenter { get; set; }

        public ColumnShowsSetView()
        {
            Text = "列表字段显示设置";
            ClientSize = new Size(610, 410);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Controls.Add(new Label { Text = "列表", Location = new Point(10, 10), AutoSize = true });
            Controls.Add(new Label { Text = "隐藏的字段", Location = new Point(170, 10), AutoSize = true });
            Controls.Add(new Label { Text = "显示的字段（按顺序）", Location = new Point(430, 10), AutoSize = true });
            Controls.Add(lstGrid);
            Controls.Add(lstHidden);
            Controls.Add(lstShown);
            AddButton("显示 >>", 350, 60, delegate { Move(lstHidden, lstShown); });
            AddButton("<< 隐藏", 350, 100, delegate { Move(lstShown, lstHidden); });
            AddButton("上移", 350, 160, delegate { Shift(-1); });
            AddButton("下移", 350, 200, delegate { Shift(1); });
            AddButton("保存", 440, 375, btnSave_Click);
            AddButton("取消", 525, 375, delegate { DialogResult = DialogResult.Cancel; });
            lstGrid.SelectedIndexChanged += lstGrid_SelectedIndexChanged;
            Icon = ToolServer.ToolBoxIcon;
        }

        private void AddButton(string text, int x, int y, EventHandler click)
        {
            SimpleButton button = new SimpleButton { Text = text, Location = new Point(x, y), Size = new Size(75, 25) };
            button.Click += click;
            Controls.Add(button);
        }

        /// <summary>
        /// 绑定表格列表
        /// </summary>
        public void BindGrid(IList<Bill_grid> grids)
        {
            _shown.Clear();
            lstGrid.Items.Clear();
            if (grids == null)
            {
                return;
            }
            foreach (Bill_grid grid in grids)
            {
                lstGrid.Items.Add(grid);
            }
            if (lstGrid.Items.Count > 0)
            {
                lstGrid.SelectedIndex = 0;
            }
        }

        private Bill_grid CurrentGrid
        {
            get { return lstGrid.SelectedItem as Bill_grid; }
        }

        private void lstGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            lstHidden.Items.Clear();
            lstShown.Items.Clear();
            Bill_grid grid = CurrentGrid;
            if (grid == null)
            {
                return;
            }
            IList<Bill_gridColumn> gridColumns;
            IList<Bill_column> hidden = Presenter.GetColumns(grid.Gridcode, out gridColumns);
            if (!_shown.ContainsKey(grid.Gridcode))
            {
                _shown[grid.Gridcode] = new List<Bill_gridColumn>(gridColumns ?? new List<Bill_gridColumn>());
            }
            List<Bill_gridColumn> shown = _shown[grid.Gridcode];
            foreach (Bill_gridColumn column in shown)
            {
                lstShown.Items.Add(column);
            }
            if (hidden != null)
            {
                foreach (Bill_column column in hidden)
                {
                    // A column shown in this session's unsaved list is not offered again.
                    if (!shown.Exists(c => c.Columncode == column.Columncode))
                    {
                        lstHidden.Items.Add(ToGridColumn(grid, column.Columnname, column.Columncode));
                    }
                }
            }
            // Columns hidden in this session are offered again.
            foreach (Bill_gridColumn column in gridColumns ?? new List<Bill_gridColumn>())
            {
                if (!shown.Exists(c => c.Columncode == column.Columncode))
                {
                    lstHidden.Items.Add(column);
                }
            }
        }

        private static Bill_gridColumn ToGridColumn(Bill_grid grid, string columnName, string columnCode)
        {
            Bill_gridColumn column = new Bill_gridColumn();
            column.Gridname = grid.Gridname;
            column.Gridcode = grid.Gridcode;
            column.Columnname = columnName;
            column.Columncode = columnCode;
            return column;
        }

        private void Move(ListBox from, ListBox to)
        {
            Bill_gridColumn column = from.SelectedItem as Bill_gridColumn;
            if (column == null || CurrentGrid == null)
            {
                return;
            }
            from.Items.Remove(column);
            to.Items.Add(column);
            to.SelectedItem = column;
            SyncShown();
        }

        private void Shift(int step)
        {
            int index = lstShown.SelectedIndex;
            if (index < 0 || index + step < 0 || index + step >= lstShown.Items.Count)
            {
                return;
            }
            object item = lstShown.Items[index];
            lstShown.Items.RemoveAt(index);
            lstShown.Items.Insert(index + step, item);
            lstShown.SelectedIndex = index + step;
            SyncShown();
        }

        private void SyncShown()
        {
            List<Bill_gridColumn> shown = _shown[CurrentGrid.Gridcode];
            shown.Clear();
            foreach (Bill_gridColumn column in lstShown.Items)
            {
                shown.Add(column);
            }
        }

        /// <summary>
        /// 保存：每个改过的表格按显示顺序重写它的字段
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<string, List<Bill_gridColumn>> pair in _shown)
            {
                IList<Bill_gridColumn> columns = new List<Bill_gridColumn>();
                for (int i = 0; i < pair.Value.Count; i++)
                {
                    Bill_gridColumn column = pair.Value[i].Clone();
                    column.Sortindex = i;
                    column.Modifytime = DateTime.Now;
                    columns.Add(column);
                }
                Presenter.InsertOrUpdateOrDelete(columns, pair.Key);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
