using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.DbEntity;

namespace jalrero.BatchEdit.View
{
    /// <summary>
    /// 进度条界面：下载商品详情、提交修改时显示进度
    /// </summary>
    public class ProgreessBarView : XtraUserControl
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();

        /// <summary>
        /// 构造函数
        /// </summary>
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
        public void ShowView()
        {
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 初始化进度
        /// </summary>
        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            _progressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 初始化进度
        /// </summary>
        public void InitialView(ProgressBarViewEntity entity)
        {
            _progressBar.Initial(entity.TaskInfo, entity.MaxValue, 0);
            _progressBar.SetCurrentProgress(entity.CurValue, entity.ProgressInfo);
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        public void SetProgress(int currentValue, string currentProgressInfo)
        {
            _progressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        public void SetProgress(ProgressBarViewEntity entity)
        {
            _progressBar.SetCurrentProgress(entity.CurValue, entity.ProgressInfo);
        }
    }
}
