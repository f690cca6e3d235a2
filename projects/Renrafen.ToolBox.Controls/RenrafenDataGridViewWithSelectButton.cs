// Renrafen.ToolBox.Controls.RenrafenDataGridViewWithSelectButton: written from the tools' callers (a grid with select-all / select-none buttons and a count of its rows).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 带全选、全不选按钮的表格，下方显示记录条数
    /// Grid with "select all" and "select none" buttons and, below it, the count of its rows.
    /// </summary>
    public class RenrafenDataGridViewWithSelectButton : UserControl
    {
        private readonly RenrafenDataGridViewWithCheckBox _grid = new RenrafenDataGridViewWithCheckBox();
        private readonly Panel _bottom = new Panel();
        private readonly Button _btnSelectAll = new Button();
        private readonly Button _btnSelectNone = new Button();
        private readonly Label _lblInfo = new Label();
        private string _dataName;

        public RenrafenDataGridViewWithSelectButton()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.RowsAdded += delegate { RefreshInfo(); };
            _grid.RowsRemoved += delegate { RefreshInfo(); };

            _btnSelectAll.Text = "全选";
            _btnSelectAll.Location = new System.Drawing.Point(3, 3);
            _btnSelectAll.Click += delegate { _grid.SelectAll(); };
            _btnSelectNone.Text = "全不选";
            _btnSelectNone.Location = new System.Drawing.Point(84, 3);
            _btnSelectNone.Click += delegate { _grid.ClearSelection(); };
            _lblInfo.AutoSize = true;
            _lblInfo.Location = new System.Drawing.Point(168, 8);

            _bottom.Dock = DockStyle.Bottom;
            _bottom.Height = 30;
            _bottom.Controls.Add(_btnSelectAll);
            _bottom.Controls.Add(_btnSelectNone);
            _bottom.Controls.Add(_lblInfo);

            this.Controls.Add(_grid);
            this.Controls.Add(_bottom);
            RefreshInfo();
        }

        /// <summary>
        /// 表格
        /// </summary>
        [Browsable(false)]
        public RenrafenDataGridViewWithCheckBox RenrafenDataGridView
        {
            get { return _grid; }
        }

        /// <summary>
        /// 记录的名称（如“商品”），显示在记录条数中
        /// </summary>
        public string DataName
        {
            get { return _dataName; }
            set { _dataName = value; RefreshInfo(); }
        }

        /// <summary>
        /// 是否显示记录条数
        /// </summary>
        public bool InfoVisible
        {
            get { return _lblInfo.Visible; }
            set { _lblInfo.Visible = value; }
        }

        private void RefreshInfo()
        {
            _lblInfo.Text = "共" + _grid.Rows.Count + "条" + _dataName;
        }
    }
}
