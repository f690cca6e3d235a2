using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.ImportTool.Common;
using jalrero.ImportTool.IPresenter;

namespace jalrero.ImportTool.View
{
    /// <summary>
    /// 工具首页：未上传完的导入任务，可继续上传、删除任务或导入新的数据包
    /// </summary>
    public class TaskListView : XtraUserControl
    {
        private readonly DataGridView _grdTask = new DataGridView();
        private readonly SimpleButton _btnUpload = new SimpleButton();
        private readonly SimpleButton _btnDelete = new SimpleButton();
        private readonly SimpleButton _btnImport = new SimpleButton();
        private readonly LinkLabel _lnkUse = new LinkLabel();
        private readonly LinkLabel _lnkGetData = new LinkLabel();

        /// <summary>
        /// 任务列表Presenter
        /// </summary>
        public ITaskListPresenter Presenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TaskListView()
        {
            _grdTask.Name = "grdTask";
            _grdTask.Location = new System.Drawing.Point(20, 20);
            _grdTask.Size = new System.Drawing.Size(640, 260);
            _grdTask.AllowUserToAddRows = false;
            _grdTask.ReadOnly = true;
            _grdTask.MultiSelect = false;
            _grdTask.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grdTask.AutoGenerateColumns = false;
            AddColumn("Id", "任务", 60);
            AddColumn("Shopid", "网店编号", 80);
            AddColumn("Uploadstate", "上传步骤", 80);
            AddColumn("Modifytime", "修改时间", 160);
            _btnUpload.Name = "btnUpload";
            _btnUpload.Text = "继续上传";
            _btnUpload.Location = new System.Drawing.Point(20, 295);
            _btnUpload.Click += new EventHandler(btnUpload_Click);
            _btnDelete.Name = "btnDelete";
            _btnDelete.Text = "删除任务";
            _btnDelete.Location = new System.Drawing.Point(120, 295);
            _btnDelete.Click += new EventHandler(btnDelete_Click);
            _btnImport.Name = "btnImport";
            _btnImport.Text = "导入新数据包";
            _btnImport.Location = new System.Drawing.Point(220, 295);
            _btnImport.Size = new System.Drawing.Size(100, 23);
            _btnImport.Click += new EventHandler(btnImport_Click);
            _lnkUse.Text = "如何导入数据包";
            _lnkUse.AutoSize = true;
            _lnkUse.Location = new System.Drawing.Point(360, 300);
            _lnkUse.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkUse_LinkClicked);
            _lnkGetData.Text = "如何获取数据包";
            _lnkGetData.AutoSize = true;
            _lnkGetData.Location = new System.Drawing.Point(480, 300);
            _lnkGetData.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkGetData_LinkClicked);
            this.Controls.AddRange(new Control[] { _grdTask, _btnUpload, _btnDelete, _btnImport, _lnkUse, _lnkGetData });
        }

        private void AddColumn(string property, string header, int width)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = property;
            column.DataPropertyName = property;
            column.HeaderText = header;
            column.Width = width;
            _grdTask.Columns.Add(column);
        }

        /// <summary>
        /// 绑定任务列表
        /// </summary>
        public void BindGridView(IList<Sp_task> taskList)
        {
            _grdTask.DataSource = new List<Sp_task>(taskList);
        }

        /// <summary>
        /// 在工具界面中显示本界面
        /// </summary>
        public void ShowView()
        {
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 继续上传选中的任务
        /// </summary>
        public void AutoExecUpload()
        {
            Sp_task task = SelectedTask;
            if (task != null)
            {
                this.Presenter.ExecUpload(task.Id, task.Uploadstate.ToString());
            }
        }

        private Sp_task SelectedTask
        {
            get
            {
                if (_grdTask.CurrentRow == null)
                {
                    return null;
                }
                return _grdTask.CurrentRow.DataBoundItem as Sp_task;
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            AutoExecUpload();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            Sp_task task = SelectedTask;
            if (task == null)
            {
                return;
            }
            if (XtraMessageBox.Show("确定删除该导入任务吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            this.Presenter.DeleteTask(task.Id);
            this.Presenter.Start();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            this.Presenter.StartImport();
        }

        private void lnkUse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.LinkUse();
        }

        private void lnkGetData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.GetImportPackage();
        }
    }
}
