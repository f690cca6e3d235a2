// jalrero.WirelessDesc.View.ProgreessBarView: the detail download's progress view, written after the Batch Edit tool's copy (its presenters' calls: ShowView, InitialView, SetProgress, ShowCancelButton, CreateMobileDescPresenter).
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;

namespace jalrero.WirelessDesc.View
{
    /// <summary>
    /// 进度条界面：下载商品详情时显示进度
    /// </summary>
    public class ProgreessBarView : XtraUserControl
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();
        private readonly SimpleButton _btnCancel = new SimpleButton();

        /// <summary>
        /// 生成手机详情时，取消按钮停止它
        /// </summary>
        public ICreateMobileDescPresenter CreateMobileDescPresenter { get; set; }

        public ProgreessBarView()
        {
            _progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _progressBar.Location = new System.Drawing.Point(0, 213);
            _progressBar.Size = new System.Drawing.Size(950, 95);
            this.Controls.Add(_progressBar);
            _btnCancel.Text = "取消";
            _btnCancel.Location = new System.Drawing.Point(430, 330);
            _btnCancel.Size = new System.Drawing.Size(90, 30);
            _btnCancel.Visible = false;
            _btnCancel.Click += (s, e) => { if (CreateMobileDescPresenter != null) CreateMobileDescPresenter.Stop(); };
            this.Controls.Add(_btnCancel);
            this.Size = new System.Drawing.Size(950, 535);
        }

        /// <summary>
        /// 在工具界面中显示本界面
        /// </summary>
        public void ShowView(bool canStop)
        {
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void ShowCancelButton()
        {
            _btnCancel.Visible = true;
        }

        public void InitialView(ProgressBarViewEntity entity)
        {
            _progressBar.Initial(entity.TaskInfo, entity.MaxValue, 0);
            _progressBar.SetCurrentProgress(entity.CurValue, entity.ProgressInfo);
        }

        public void SetProgress(ProgressBarViewEntity entity)
        {
            _progressBar.SetCurrentProgress(entity.CurValue, entity.ProgressInfo);
        }
    }
}
