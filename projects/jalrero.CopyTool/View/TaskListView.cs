// The tool's first page (no part holds it), written from TaskListPresenter's calls: the copy tasks with their shops and state (上传 goes on from the state the task reached, 删除 removes it), and 开始复制 to start a new copy.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;

namespace jalrero.CopyTool.View
{
    /// <summary>
    /// 复制任务列表
    /// </summary>
    public class TaskListView : XtraUserControl
    {
        private readonly Panel _top = new Panel { Dock = DockStyle.Top, Height = 40 };
        private readonly SimpleButton _btnStartCopy = new SimpleButton { Text = "开始复制", Location = new System.Drawing.Point(10, 8), Width = 90 };
        private readonly SimpleButton _btnHelp = new SimpleButton { Text = "帮助", Location = new System.Drawing.Point(110, 8) };
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public TaskListView()
        {
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "taskId", HeaderText = "任务" });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "fromShop", HeaderText = "来源店铺" });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "toShop", HeaderText = "目标店铺" });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "count", HeaderText = "商品数" });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "modifyTime", HeaderText = "时间" });
            _grid.Columns.Add(new DataGridViewButtonColumn { Name = "upload", HeaderText = "", Text = "上传", UseColumnTextForButtonValue = true });
            _grid.Columns.Add(new DataGridViewButtonColumn { Name = "delete", HeaderText = "", Text = "删除", UseColumnTextForButtonValue = true });
            _grid.CellContentClick += Grid_CellContentClick;
            _btnStartCopy.Click += (s, e) => Presenter.OnStartCopy();
            _btnHelp.Click += (s, e) => Presenter.OnOpenHelp();
            _top.Controls.Add(_btnStartCopy);
            _top.Controls.Add(_btnHelp);
            this.Controls.Add(_grid);
            this.Controls.Add(_top);
        }

        public ITaskListPresenter Presenter { get; set; }

        /// <summary>
        /// 显示任务列表
        /// </summary>
        public void ShowView(IList<Sp_task> taskList, Dictionary<int, Sp_childTask> childTasks)
        {
            _grid.Rows.Clear();
            foreach (Sp_task task in taskList)
            {
                Sp_childTask child;
                childTasks.TryGetValue(task.Id, out child);
                DataGridViewRow row = _grid.Rows[_grid.Rows.Add()];
                row.Tag = task;
                row.Cells["taskId"].Value = task.Id;
                row.Cells["fromShop"].Value = child == null ? string.Empty : ShopName(child.Fromshopid);
                row.Cells["toShop"].Value = child == null ? string.Empty : ShopName(child.Toshopid);
                row.Cells["count"].Value = Presenter.GetSpItemCount(task.Id);
                row.Cells["modifyTime"].Value = task.Modifytime;
            }
            if (CommonData.ToolView != null)
            {
                CommonData.ToolView.DisplayView(this);
            }
        }

        private static string ShopName(int shopId)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            return shop == null ? string.Empty : shop.Name;
        }

        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            Sp_task task = (Sp_task)_grid.Rows[e.RowIndex].Tag;
            string column = _grid.Columns[e.ColumnIndex].Name;
            if (column == "upload")
            {
                Presenter.OnStartUpload(task.Id, DataConvert.ToString(task.Uploadstate));
            }
            else if (column == "delete")
            {
                if (XtraMessageBox.Show("确定要删除该任务吗？", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
                Presenter.OnDeleteTask(task.Id);
                Presenter.Start();
            }
        }
    }

    /// <summary>
    /// 没有复制任务时的页面
    /// </summary>
    public class NoDataView : XtraUserControl
    {
        private readonly LabelControl _lblTip = new LabelControl { Text = "还没有复制任务，点击“开始复制”把一个店铺的商品复制到另一个店铺", Location = new System.Drawing.Point(40, 60) };
        private readonly SimpleButton _btnStartCopy = new SimpleButton { Text = "开始复制", Location = new System.Drawing.Point(40, 100), Width = 90 };
        private readonly SimpleButton _btnHelp = new SimpleButton { Text = "帮助", Location = new System.Drawing.Point(140, 100) };

        public NoDataView()
        {
            _btnStartCopy.Click += (s, e) => Presenter.OnStartCopy();
            _btnHelp.Click += (s, e) => Presenter.OnOpenHelp();
            this.Controls.Add(_lblTip);
            this.Controls.Add(_btnStartCopy);
            this.Controls.Add(_btnHelp);
        }

        public ITaskListPresenter Presenter { get; set; }

        public void ShowView()
        {
            if (CommonData.ToolView != null)
            {
                CommonData.ToolView.DisplayView(this);
            }
        }
    }
}
