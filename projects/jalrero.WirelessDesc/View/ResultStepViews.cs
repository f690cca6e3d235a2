// jalrero.WirelessDesc.View: the export-path dialog and the upload bar that CreateResultPresenter holds (no part holds them); the plainest form of its calls. The upload bar after the item check's UploadTmallProductBarView.
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.IPresenter;
using Renrafen.ToolBox.Controls;

namespace jalrero.WirelessDesc.View
{
    /// <summary>
    /// 设置CSV格式文件的导出路径
    /// </summary>
    public class SetExportPathView : Form
    {
        public ICreateResultPresenter CreateResultPresenter { get; set; }

        public void InialData()
        {
        }
    }

    /// <summary>
    /// 上传手机详情的进度条（after the item check's UploadTmallProductBarView: a progress bar and a stop button）
    /// </summary>
    public class UploadItemBarView : XtraUserControl
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();
        private readonly SimpleButton _btnCancel = new SimpleButton();

        public IUploadItemBarPresenter UploadItemBarPresenter { get; set; }

        public UploadItemBarView()
        {
            _progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _progressBar.Location = new System.Drawing.Point(0, 213);
            _progressBar.Size = new System.Drawing.Size(950, 95);
            this.Controls.Add(_progressBar);
            _btnCancel.Text = "停止上传";
            _btnCancel.Location = new System.Drawing.Point(430, 330);
            _btnCancel.Size = new System.Drawing.Size(90, 30);
            _btnCancel.Click += btnCancel_Click;
            this.Controls.Add(_btnCancel);
            this.Size = new System.Drawing.Size(950, 535);
        }

        /// <summary>
        /// 在工具界面中显示本界面
        /// </summary>
        public void ShowView()
        {
            if (CommonData.ToolView != null)
            {
                CommonData.ToolView.DisplayView(this);
            }
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            _progressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetProgress(int curValue, string progressInfo)
        {
            _progressBar.SetCurrentProgress(curValue, progressInfo);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult dr = XtraMessageBox.Show("您确定要停止上传吗？", "停止上传提示", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.OK && UploadItemBarPresenter != null)
            {
                UploadItemBarPresenter.Stop();
            }
        }
    }
}
