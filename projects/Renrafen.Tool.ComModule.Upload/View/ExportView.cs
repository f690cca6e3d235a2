/*
 * Shows a modal export dialog that lists items in a grid, lets the user pick a CSV save path, and
 * passes the export request to the presenter. The constructor builds the controls and grid
 * columns, and ShowView then fills the rows and blocks in ShowDialog. The Select button and
 * SetDefaultExportPath both write the target path into a read-only text box, and the Export button
 * reads it back. The presenter uses the progress, button and close methods to drive the form while
 * an export runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.CommonUtil;
namespace Renrafen.Tool.ComModule.Upload.View
{
    /// <summary>
    /// 导出界面
    /// </summary>
    public class ExportView : XtraForm, IExportView
    {
        private LabelControl label5;
        private LabelControl label4;
        private SimpleButton btnClose;
        private SimpleButton btnExport;
        private SimpleButton btnOpenFolder;
        private TextEdit fileNameText;
        private LabelControl label2;
        private LabelControl label1;
        private RenrafenDataGridViewWithCheckBox dgvExportItem;
        private RenrafenProgressBar renrafenProgressBar1;
        private ComboBox cmbSysInfo;

        private IContainer components = null;

        /// <summary>
        /// Must be set before Export is clicked, because btnExport_Click calls it without a null
        /// check.
        /// </summary>
        public IExportPresenter Presenter
        {
            get;
            set;
        }

        /// <summary>
        /// InitializeComponent must run first so that dgvExportItem exists before Intianl adds the
        /// Id, ItemName and SysInfo columns that other methods read by name.
        /// </summary>
        public ExportView()
        {
            InitializeComponent();
            Intianl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            this.label5 = new LabelControl();
            this.label4 = new LabelControl();
            this.btnClose = new SimpleButton();
            this.btnExport = new SimpleButton();
            this.btnOpenFolder = new SimpleButton();
            this.fileNameText = new TextEdit();
            this.label2 = new LabelControl();
            this.label1 = new LabelControl();
            this.dgvExportItem = new RenrafenDataGridViewWithCheckBox();
            this.renrafenProgressBar1 = new RenrafenProgressBar();
            this.cmbSysInfo = new ComboBox();
            ((ISupportInitialize)(this.fileNameText.Properties)).BeginInit();
            ((ISupportInitialize)(this.dgvExportItem)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.Appearance.ForeColor = Color.Red;
            this.label5.Appearance.Options.UseForeColor = true;
            this.label5.Location = new Point(71, 23);
            this.label5.Name = "label5";
            this.label5.Size = new Size(8, 18);
            this.label5.TabIndex = 33;
            this.label5.Text = "*";
            // 
            // label4
            // 
            this.label4.Appearance.ForeColor = Color.Red;
            this.label4.Appearance.Options.UseForeColor = true;
            this.label4.Location = new Point(102, 274);
            this.label4.Name = "label4";
            this.label4.Size = new Size(8, 18);
            this.label4.TabIndex = 32;
            this.label4.Text = "*";
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(506, 381);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 31;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new Point(415, 381);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(75, 23);
            this.btnExport.TabIndex = 30;
            this.btnExport.Text = "导出";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new Point(506, 271);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new Size(75, 23);
            this.btnOpenFolder.TabIndex = 28;
            this.btnOpenFolder.Text = "选择";
            this.btnOpenFolder.Click += new EventHandler(this.btnOpenFolder_Click);
            // 
            // fileNameText
            // 
            this.fileNameText.Enabled = false;
            this.fileNameText.Location = new Point(116, 271);
            this.fileNameText.Name = "fileNameText";
            this.fileNameText.Size = new Size(384, 25);
            this.fileNameText.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.Location = new Point(11, 274);
            this.label2.Name = "label2";
            this.label2.Size = new Size(90, 18);
            this.label2.TabIndex = 24;
            this.label2.Text = "文件存储位置";
            // 
            // label1
            // 
            this.label1.Location = new Point(13, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(60, 18);
            this.label1.TabIndex = 21;
            this.label1.Text = "导出类型";
            // 
            // dgvExportItem
            // 
            this.dgvExportItem.AllowUserToAddRows = false;
            this.dgvExportItem.AllowUserToDeleteRows = false;
            alternatingCellStyle.BackColor = SystemColors.Info;
            this.dgvExportItem.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            this.dgvExportItem.BackgroundColor = SystemColors.Window;
            this.dgvExportItem.BorderStyle = BorderStyle.Fixed3D;
            this.dgvExportItem.CheckBoxColumnVisible = true;
            this.dgvExportItem.CheckedChangedWithRowSelected = true;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("Tahoma", 9F);
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvExportItem.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dgvExportItem.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvExportItem.DispalyTotalInfo = true;
            this.dgvExportItem.Location = new Point(13, 46);
            this.dgvExportItem.Name = "dgvExportItem";
            this.dgvExportItem.ReadOnly = true;
            this.dgvExportItem.RowHeadersWidth = 65;
            this.dgvExportItem.RowTemplate.Height = 18;
            this.dgvExportItem.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgvExportItem.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvExportItem.Size = new Size(568, 208);
            this.dgvExportItem.TabIndex = 23;
            // 
            // renrafenProgressBar1
            // 
            this.renrafenProgressBar1.Location = new Point(11, 298);
            this.renrafenProgressBar1.Name = "renrafenProgressBar1";
            this.renrafenProgressBar1.Size = new Size(569, 74);
            this.renrafenProgressBar1.TabIndex = 34;
            // 
            // cmbSysInfo
            // 
            this.cmbSysInfo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbSysInfo.FormattingEnabled = true;
            this.cmbSysInfo.Location = new Point(84, 20);
            this.cmbSysInfo.Name = "cmbSysInfo";
            this.cmbSysInfo.Size = new Size(142, 23);
            this.cmbSysInfo.TabIndex = 35;
            // 
            // ExportView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(612, 463);
            this.Controls.Add(this.cmbSysInfo);
            this.Controls.Add(this.renrafenProgressBar1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.fileNameText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvExportItem);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportView";
            this.StartPosition = FormStartPosition.CenterScreen;
            ((ISupportInitialize)(this.fileNameText.Properties)).EndInit();
            ((ISupportInitialize)(this.dgvExportItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 参数
        /// </summary>
        /// <param name="exportViewEntityList"></param>
        public void ShowView(IList<ExportViewEntity> exportViewEntityList)
        {
            // A null or empty list returns before ShowDialog, so the dialog never opens and the
            // later row-0 lookup in GetSysEnum always has a row.
            if (exportViewEntityList == null || exportViewEntityList.Count == 0)
            {
                return;
            }
            dgvExportItem.Rows.Clear();
            // Auto-sizing stays off while rows are added and is switched to Fill afterwards, so
            // the columns are sized once for the full list.
            dgvExportItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            for (int i = 0; i < exportViewEntityList.Count; i++)
            {
                int RowId = dgvExportItem.Rows.Add();
                DataGridViewRow row = dgvExportItem.Rows[RowId];
                row.Cells["Id"].Value = exportViewEntityList[i].ItemId;
                row.Cells["ItemName"].Value = exportViewEntityList[i].ItemName;
                row.Cells["SysInfo"].Value = exportViewEntityList[i].SysInfo;
            }
            dgvExportItem.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvExportItem.SortRowHeaderIndex();

            // The combo is rebuilt with a single entry, so the Count >= 2 branch is skipped and
            // index 0 is selected.
            cmbSysInfo.Items.Clear();
            cmbSysInfo.Items.Add("淘宝助理5CSV");
            cmbSysInfo.Enabled = true;
            if (cmbSysInfo.Items.Count >= 2)
            {
                cmbSysInfo.SelectedIndex = 1;
            }
            else if (cmbSysInfo.Items.Count >= 1)
            {
                cmbSysInfo.SelectedIndex = 0;
            }
            // Resets the progress bar to an empty task with range 0 to 1 each time the dialog is
            // shown.
            InitialProgressView("", 1,0);
            this.Width = 608;
            this.Height = 463;
            // Blocks until the form closes, through btnClose_Click or CloseForm.
            this.ShowDialog();
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "CSV文件(*.csv)|*.csv";
                string fileName = string.Empty;
                string fileDir = string.Empty;
                string timeStamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                // With no path yet, the folder comes from the ExportPath/DefaultPath user setting,
                // falling back to a fixed folder at the root of the application directory's drive;
                // the name is the combo text plus a 14-digit yyyyMMddHHmmss timestamp.
                if (string.IsNullOrEmpty(fileNameText.Text))
                {
                    fileDir = ToolServer.ConfigData.GetUserConfig("AppConfig", "ExportPath", "DefaultPath", "");
                    if (string.IsNullOrEmpty(fileDir))
                    {
                        DirectoryInfo topDir = new DirectoryInfo(AppConfig.CurrentDomainDirectory);
                        fileDir = topDir.Root.FullName + "店铺数据包";
                    }
                    fileName = cmbSysInfo.Text + "数据包" + timeStamp + ".csv";
                }
                else if (fileNameText.Text.TrimEnd('\\').IndexOf('\\') > 0)
                {
                    string temp = fileNameText.Text.TrimEnd('\\');
                    fileDir = temp.Substring(0, temp.LastIndexOf('\\'));
                    fileName = temp.Substring(temp.LastIndexOf('\\') + 1);
                }
                // An empty or uncreatable folder makes Directory.CreateDirectory throw, so the
                // catch logs it and switches to the fallback folder; the dialog still opens.
                try
                {
                    if (!System.IO.Directory.Exists(fileDir))
                    {
                        System.IO.Directory.CreateDirectory(fileDir);
                    }
                }
                catch (Exception err)
                {
                    Log.WriteLog(err);
                    DirectoryInfo topDir = new DirectoryInfo(AppConfig.CurrentDomainDirectory);
                    fileDir = topDir.Root.FullName + "店铺数据包";
                }
                dlg.InitialDirectory = fileDir;
                dlg.FileName = fileName;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The path changes only on OK; because fileNameText is disabled, this dialog
                    // and SetDefaultExportPath are the only ways to set it.
                    fileNameText.Text = dlg.FileName;
                }
            }
            catch (Exception err)
            {
                // Any other failure while preparing or showing the dialog is reported in a message
                // box instead of propagating.
                XtraMessageBox.Show(err.Message.ToString());
            }
        }

        /// <summary>
        /// 设置默认的导出目录
        /// </summary>
        /// <param name="path"></param>
        public void SetDefaultExportPath(string path)
        {
            // Expects a full file path rather than a folder, since btnOpenFolder_Click later
            // splits this text into folder and file name.
            fileNameText.Text = path;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            string fileName = fileNameText.Text;
            if (string.IsNullOrEmpty(fileName))
            {
                XtraMessageBox.Show("请选择文件存储位置!");
                return;
            }
            if (System.IO.File.Exists(fileName))
            {
                // Button2 (Cancel) is the default, so pressing Enter keeps the existing file.
                DialogResult r = XtraMessageBox.Show("此文件存在,您确定要覆盖吗?", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                if (r == DialogResult.Cancel)
                {
                    return;
                }
            }
            string filePath = string.Empty;
            try
            {
                // Strips the extension at the last dot, so "D:\out\a.csv" becomes "D:\out\a"; with
                // no dot, LastIndexOf returns -1, Substring throws, and the export stops with a
                // message.
                filePath = fileName.Substring(0, fileName.LastIndexOf('.'));
            }
            catch (Exception)
            {
                XtraMessageBox.Show("存储格式不正确");
                return;
            }
            // True when the selected entry is the single format string that ShowView adds and
            // selects.
            bool isSaveFile = cmbSysInfo.Text.Equals("淘宝助理5CSV");
            SysEnum sys = GetSysEnum();
            IList<int> itemIdList = GetItemIdList();
            // Passes the platform, all row ids, the full file name, the extension-less path and
            // the format flag in one call.
            Presenter.OnExprot(sys, itemIdList, fileName, filePath, isSaveFile);
        }

        private SysEnum GetSysEnum()
        {
            // Only the first row's SysInfo text decides the platform for the whole export; any
            // text not in the three cases maps to SysEnum.none.
            string name = dgvExportItem.Rows[0].Cells["SysInfo"].Value.ToString();
            switch (name)
            {
                case "淘宝":
                    return SysEnum.Taobao;
                case "拍拍":
                    return SysEnum.Paipai;
                case "阿里巴巴":
                    return SysEnum.Ixvonex;
                default:
                    return SysEnum.none;
            }
        }

        private IList<int> GetItemIdList()
        {
            IList<int> list = new List<int>();
            foreach (DataGridViewRow row in dgvExportItem.Rows)
            {
                // Collects the Id of every grid row, without checking the check-box column,
                // converting each value through DataConvert.ToInt.
                list.Add(DataConvert.ToInt(row.Cells["Id"].Value));
            }
            return list;
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Intianl()
        {
            this.Icon = ToolServer.ToolBoxIcon;
            this.Text = "导出";
            dgvExportItem.Columns.Clear();
            //Id
            DataGridViewColumn dataGridViewColumnId = new DataGridViewTextBoxColumn()
            {
                Name = "Id", HeaderText = "", Visible = false, AutoSizeMode =
                System.Windows.Forms.DataGridViewAutoSizeColumnMode.None
            };
            // A hidden column that carries each row's ItemId for GetItemIdList.
            dgvExportItem.Columns.Add(dataGridViewColumnId);

            //商品名称
            DataGridViewColumn dataGridViewColumnName = new DataGridViewTextBoxColumn()
            {
                Name = "ItemName",
                HeaderText = "商品名称",
                Visible = true,
                Width = 350,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill
            };
            // The ItemName column fills the width left over after the other visible column.
            dgvExportItem.Columns.Add(dataGridViewColumnName);

            //所属平台
            DataGridViewColumn dataGridViewSysInfo = new DataGridViewTextBoxColumn()
            {
                Name = "SysInfo",
                HeaderText = "所属平台",
                Visible = true,
                AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None,
                DefaultCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.TopCenter }
            };
            // The text in this column must match one of the strings switched on in GetSysEnum to
            // map to a specific platform.
            dgvExportItem.Columns.Add(dataGridViewSysInfo);
        }

        /// <summary>
        /// 初使化进度条
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        public void InitialProgressView(string taskInfo, int maxValue, int minValue)
        {
            // Forwards the task text and the range to the progress bar control.
            renrafenProgressBar1.Initial(taskInfo, maxValue, minValue);
        }
        /// <summary>
        /// 进度条信息
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="currentProgressInfo"></param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            renrafenProgressBar1.SetCurrentProgress(currentValue, currentProgressInfo);
        }
        /// <summary>
        /// 进度条信息
        /// </summary>
        /// <param name="maxValue"></param>
        /// <param name="currentValue"></param>
        /// <param name="currentProgressInfo"></param>
        /// <param name="taskInfo"></param>
        public void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo)
        {
            // Unlike the two-argument overload, this also changes the maximum and the task text
            // while an export is running.
            renrafenProgressBar1.SetCurrentProgress(maxValue, currentValue, currentProgressInfo, taskInfo);
        }

        /// <summary>
        /// 设置按钮可用性
        /// </summary>
        /// <param name="bEnable"></param>
        public void SetBtnEnable(bool bEnable)
        {
            // Disabling also turns off Close and Select, so the path cannot change and the Close
            // button does nothing until the buttons are enabled again.
            btnExport.Enabled = bEnable;
            btnClose.Enabled = bEnable;
            btnOpenFolder.Enabled = bEnable;
        }
        /// <summary>
        /// 关闭该界面
        /// </summary>
        public void CloseForm()
        {
            // Closing the form returns control from the ShowDialog call in ShowView.
            Close();
        }
    }
}
