// jalrero.WirelessDesc.View: the export-path dialog, the export result and the upload bar that the result step's presenters hold (no part holds them); the plainest form of their calls. The upload bar after the item check's UploadTmallProductBarView.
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
        private readonly TextBox _txtPath = new TextBox();
        private readonly SimpleButton _btnBrowse = new SimpleButton();
        private readonly SimpleButton _btnExport = new SimpleButton();

        public ICreateResultPresenter CreateResultPresenter { get; set; }

        public SetExportPathView()
        {
            this.Text = "导出CSV";
            this.ClientSize = new System.Drawing.Size(470, 90);
            _txtPath.Location = new System.Drawing.Point(15, 15);
            _txtPath.Size = new System.Drawing.Size(360, 22);
            _btnBrowse.Text = "浏览";
            _btnBrowse.Location = new System.Drawing.Point(385, 13);
            _btnBrowse.Size = new System.Drawing.Size(70, 25);
            _btnBrowse.Click += (s, e) =>
            {
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = "CSV文件|*.csv", FileName = _txtPath.Text })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        _txtPath.Text = dialog.FileName;
                    }
                }
            };
            _btnExport.Text = "导出";
            _btnExport.Location = new System.Drawing.Point(385, 50);
            _btnExport.Size = new System.Drawing.Size(70, 25);
            _btnExport.Click += (s, e) => CreateResultPresenter.StartExport(CreateResultPresenter.GetExportItem(), _txtPath.Text.Trim());
            this.Controls.AddRange(new Control[] { _txtPath, _btnBrowse, _btnExport });
        }

        /// <summary>
        /// 默认导出到“我的文档”下的 手机详情.csv
        /// </summary>
        public void InialData()
        {
            _txtPath.Text = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "手机详情.csv");
        }
    }

    /// <summary>
    /// 导出结果：成功、失败的商品数；返回首页
    /// </summary>
    public class ExportCSVView : XtraUserControl
    {
        private readonly Label _lblResult = new Label();
        private readonly SimpleButton _btnHome = new SimpleButton();

        public Presenter.ExportMobileDescPrensenter ExportMobileDescPrensenter { get; set; }

        public ExportCSVView()
        {
            _lblResult.Location = new System.Drawing.Point(20, 20);
            _lblResult.Size = new System.Drawing.Size(600, 20);
            _btnHome.Text = "返回首页";
            _btnHome.Location = new System.Drawing.Point(20, 60);
            _btnHome.Size = new System.Drawing.Size(90, 30);
            _btnHome.Click += (s, e) => ExportMobileDescPrensenter.GoHomePage();
            this.Controls.AddRange(new Control[] { _lblResult, _btnHome });
            this.Size = new System.Drawing.Size(950, 535);
        }

        public void ShowView()
        {
            if (CommonData.ToolView != null)
            {
                CommonData.ToolView.DisplayView(this);
            }
        }

        public void InitalData(int successCount, int failureCount)
        {
            _lblResult.Text = "导出完成：成功" + successCount + "条，失败" + failureCount + "条";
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
