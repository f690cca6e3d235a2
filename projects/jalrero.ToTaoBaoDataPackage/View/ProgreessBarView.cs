using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.View
{
    /// <summary>
    /// 进度条界面：下载商品详情时显示进度（写在主图视频工具的同名界面之后）
    /// </summary>
    public class ProgreessBarView : XtraUserControl
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();

        public ProgreessBarView()
        {
            _progressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            _progressBar.Location = new System.Drawing.Point(0, 213);
            _progressBar.Size = new System.Drawing.Size(950, 95);
            this.Controls.Add(_progressBar);
            this.Size = new System.Drawing.Size(950, 535);
        }

        public void ShowView()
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
