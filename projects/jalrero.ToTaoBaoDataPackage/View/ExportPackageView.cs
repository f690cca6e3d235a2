using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.Presenter;

namespace jalrero.ToTaoBaoDataPackage.View
{
    /// <summary>
    /// 导出数据包界面：数据包文件的路径、导出与进度
    /// </summary>
    public class ExportPackageView : XtraUserControl
    {
        private readonly Label _lblPath = new Label();
        private readonly TextBox _txtPath = new TextBox();
        private readonly SimpleButton _btnExport = new SimpleButton();
        private readonly SimpleButton _btnHome = new SimpleButton();
        private readonly Label _lblProgress = new Label();

        public PicMoveCheckPrensenter PicMoveCheckPrensenter { get; set; }

        public ExportPackageView()
        {
            _lblPath.Text = "数据包文件：";
            _lblPath.AutoSize = true;
            _lblPath.Location = new System.Drawing.Point(20, 24);
            _txtPath.Location = new System.Drawing.Point(110, 20);
            _txtPath.Size = new System.Drawing.Size(520, 22);
            _btnExport.Text = "导出数据包";
            _btnExport.Location = new System.Drawing.Point(110, 60);
            _btnExport.Size = new System.Drawing.Size(100, 25);
            _btnExport.Click += new EventHandler(btnExport_Click);
            _btnHome.Text = "回到首页";
            _btnHome.Location = new System.Drawing.Point(230, 60);
            _btnHome.Size = new System.Drawing.Size(100, 25);
            _btnHome.Click += (s, e) => PicMoveCheckPrensenter.GoHomePage();
            _lblProgress.AutoSize = true;
            _lblProgress.Location = new System.Drawing.Point(20, 105);
            this.Controls.AddRange(new Control[] { _lblPath, _txtPath, _btnExport, _btnHome, _lblProgress });
        }

        public void ShowView(string defaultPath)
        {
            _txtPath.Text = defaultPath;
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void SetBtnEnable(bool enable)
        {
            _btnExport.Enabled = enable;
            _btnHome.Enabled = enable;
        }

        public void SetProgress(int curValue, int maxValue, string progressInfo)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SetProgress(curValue, maxValue, progressInfo)));
                return;
            }
            _lblProgress.Text = string.Format("{0}/{1} {2}", curValue, maxValue, progressInfo);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            PicMoveCheckPrensenter.OnExport(_txtPath.Text.Trim());
        }
    }
}
