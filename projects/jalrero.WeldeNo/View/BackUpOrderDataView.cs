// BackUpOrderDataView: this tool's copy of the JD tool's (projects/jalrero.JdOrderPrint/View/BackUpOrderDataView.cs), the order data moving window (订单数据迁移) that
// BackUpOrderDataPresenter opens, with this tool's settings: those its presenter's BackUpOrderData reads (DataBackUpDate: ZYDataBackUpOutTime, ZYDataBackUpPath) and those the
// order list's periodic migration reads (IsDataBackUp: ZYIsDataBackUp, DataBackUpDate: ZYDataBackUpDate). 开始迁移 saves them and moves the orders older than the chosen
// age into Excel files in the folder (written by this tool's ExportOrderView.Save) (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WeldeNo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.View
{
    public class BackUpOrderDataView : XtraForm
    {
        private CheckBox chkAuto;
        private ComboBox cmbTime;
        private ComboBox cmbOutTime;
        private TextBox txtPath;
        private Button btnStart;
        private Button btnCancel;

        public IBackUpOrderDataPresenter Presenter { get; set; }

        public BackUpOrderDataView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }

        public void InitcmbTime(IList<Bean> list)
        {
            cmbTime.DataSource = list;
            cmbTime.DisplayMember = "Name";
            cmbTime.ValueMember = "Value";
        }

        public void InitOutTime(IList<Bean> list)
        {
            cmbOutTime.DataSource = list;
            cmbOutTime.DisplayMember = "Name";
            cmbOutTime.ValueMember = "Value";
        }

        /// <summary>显示已保存的设置</summary>
        public void InitView()
        {
            chkAuto.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "IsDataBackUp", "ZYIsDataBackUp", ""));
            string time = ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpDate", "");
            if (!string.IsNullOrEmpty(time))
            {
                cmbTime.SelectedValue = time;
            }
            cmbOutTime.SelectedValue = ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpOutTime", "60");
            txtPath.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpPath", "");
        }

        /// <summary>把一批订单写入Excel文件，失败时返回原因</summary>
        public string Export(DataTable dataTable, string fileName)
        {
            try
            {
                ExportOrderView.Save(dataTable, fileName.Replace('\\', Path.DirectorySeparatorChar));
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return "数据迁移出错，" + ex.Message;
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "IsDataBackUp", "ZYIsDataBackUp", chkAuto.Checked.ToString());
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpDate", DataConvert.ToString(cmbTime.SelectedValue));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpOutTime", DataConvert.ToString(cmbOutTime.SelectedValue));
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DataBackUpDate", "ZYDataBackUpPath", txtPath.Text.Trim());
            string message = Presenter.BackUpOrderData();
            XtraMessageBox.Show(string.IsNullOrEmpty(message) ? "数据迁移完成！" : message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void InitializeComponent()
        {
            chkAuto = new CheckBox { Name = "chkAuto", Text = "定期自动迁移，每隔（天）", Location = new System.Drawing.Point(12, 13), AutoSize = true };
            cmbTime = new ComboBox { Name = "cmbTime", Location = new System.Drawing.Point(180, 12), Size = new System.Drawing.Size(120, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            Label lblOutTime = new Label { Text = "迁移多少天前的订单", Location = new System.Drawing.Point(12, 45), AutoSize = true };
            cmbOutTime = new ComboBox { Name = "cmbOutTime", Location = new System.Drawing.Point(180, 42), Size = new System.Drawing.Size(120, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            Label lblPath = new Label { Text = "保存到文件夹", Location = new System.Drawing.Point(12, 75), AutoSize = true };
            txtPath = new TextBox { Name = "txtPath", Location = new System.Drawing.Point(180, 72), Size = new System.Drawing.Size(250, 22) };
            btnStart = new Button { Name = "btnStart", Text = "开始迁移", Location = new System.Drawing.Point(274, 105) };
            btnStart.Click += btnStart_Click;
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new System.Drawing.Point(355, 105), DialogResult = DialogResult.Cancel };
            CancelButton = btnCancel;
            SuspendLayout();
            ClientSize = new System.Drawing.Size(442, 140);
            Controls.AddRange(new Control[] { chkAuto, cmbTime, lblOutTime, cmbOutTime, lblPath, txtPath, btnStart, btnCancel });
            Name = "BackUpOrderDataView";
            Text = "订单数据迁移";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
