using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.ImportTool.Common;
using jalrero.ImportTool.IPresenter;

namespace jalrero.ImportTool.View
{
    /// <summary>
    /// 工具首页（没有导入任务时）：导入数据包，或看如何获取、导入数据包
    /// </summary>
    public class NoDataView : XtraUserControl
    {
        private readonly Label _lblTip = new Label();
        private readonly SimpleButton _btnImport = new SimpleButton();
        private readonly LinkLabel _lnkUse = new LinkLabel();
        private readonly LinkLabel _lnkGetData = new LinkLabel();

        /// <summary>
        /// 首页Presenter
        /// </summary>
        public INoDataPresenter Presenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NoDataView()
        {
            _lblTip.Text = "导入淘宝、拍拍数据包（CSV文件及图片文件夹），发布到您的网店";
            _lblTip.AutoSize = true;
            _lblTip.Location = new System.Drawing.Point(20, 20);
            _btnImport.Name = "btnImport";
            _btnImport.Text = "导入数据包";
            _btnImport.Location = new System.Drawing.Point(20, 55);
            _btnImport.Size = new System.Drawing.Size(120, 28);
            _btnImport.Click += new EventHandler(btnImport_Click);
            _lnkUse.Text = "如何导入数据包";
            _lnkUse.AutoSize = true;
            _lnkUse.Location = new System.Drawing.Point(20, 100);
            _lnkUse.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkUse_LinkClicked);
            _lnkGetData.Text = "如何获取数据包";
            _lnkGetData.AutoSize = true;
            _lnkGetData.Location = new System.Drawing.Point(160, 100);
            _lnkGetData.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkGetData_LinkClicked);
            this.Controls.AddRange(new Control[] { _lblTip, _btnImport, _lnkUse, _lnkGetData });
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

        private void btnImport_Click(object sender, EventArgs e)
        {
            this.Presenter.OnNextImport();
        }

        private void lnkUse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.LinkUse();
        }

        private void lnkGetData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.GetAndImportData();
        }
    }
}
