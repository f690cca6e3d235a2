// jalrero.CreateVideo.View.ProgreessBarView: the detail download's progress view, written after the Batch Edit tool's copy (its presenter's calls: ShowView, InitialView, SetProgress).
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 进度条界面：下载商品详情时显示进度
    /// </summary>
    public class ProgreessBarView : XtraUserControl
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();

        public ProgreessBarView()
        {
            _progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _progressBar.Location = new System.Drawing.Point(0, 213);
            _progressBar.Size = new System.Drawing.Size(950, 95);
            this.Controls.Add(_progressBar);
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
