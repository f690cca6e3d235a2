// Renrafen.ToolBox.Controls.RenrafenProgressBar: written from the tools' callers (a task caption, a progress bar and a progress text).
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 进度条：任务信息、进度条和进度详细信息
    /// Progress bar with the task's caption above it and the progress text below it.
    /// </summary>
    public class RenrafenProgressBar : UserControl
    {
        private readonly Label _lblTaskInfo = new Label();
        private readonly ProgressBar _progressBar = new ProgressBar();
        private readonly Label _lblProgressInfo = new Label();

        public RenrafenProgressBar()
        {
            _lblTaskInfo.Dock = DockStyle.Top;
            _lblTaskInfo.Height = 22;
            _progressBar.Dock = DockStyle.Top;
            _progressBar.Height = 22;
            _lblProgressInfo.Dock = DockStyle.Top;
            _lblProgressInfo.Height = 22;
            // 后加的控件停靠在上方控件之上，所以倒序加入
            this.Controls.Add(_lblProgressInfo);
            this.Controls.Add(_progressBar);
            this.Controls.Add(_lblTaskInfo);
        }

        /// <summary>
        /// 初始化：任务信息和进度范围，进度回到最小值
        /// </summary>
        /// <param name="taskInfo">任务信息</param>
        /// <param name="maxValue">最大值</param>
        /// <param name="minValue">最小值</param>
        public void Initial(string taskInfo, int maxValue, int minValue)
        {
            _lblTaskInfo.Text = taskInfo;
            _progressBar.Minimum = minValue;
            _progressBar.Maximum = maxValue < minValue ? minValue : maxValue;
            _progressBar.Value = _progressBar.Minimum;
            _lblProgressInfo.Text = string.Empty;
        }

        /// <summary>
        /// 设置当前进度（超出范围时取最近的边界值）和进度详细信息
        /// </summary>
        /// <param name="currentValue">当前值</param>
        /// <param name="currentProgressInfo">进度详细信息</param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            if (currentValue < _progressBar.Minimum)
            {
                currentValue = _progressBar.Minimum;
            }
            if (currentValue > _progressBar.Maximum)
            {
                currentValue = _progressBar.Maximum;
            }
            _progressBar.Value = currentValue;
            _lblProgressInfo.Text = currentProgressInfo;
        }

        /// <summary>
        /// 设置进度，同时更新最大值（任务中总数可变）和任务信息
        /// </summary>
        public void SetCurrentProgress(int maxValue, int currentValue, string currentProgressInfo, string taskInfo)
        {
            _lblTaskInfo.Text = taskInfo;
            _progressBar.Maximum = maxValue < _progressBar.Minimum ? _progressBar.Minimum : maxValue;
            SetCurrentProgress(currentValue, currentProgressInfo);
        }
    }
}
