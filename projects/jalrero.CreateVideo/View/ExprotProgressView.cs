// jalrero.CreateVideo.View.ExprotProgressView: the progress of exporting the videos (no part holds it), the plainest form that its presenter's calls need (called from the export thread).
using System.Windows.Forms;
using Renrafen.ToolBox.Controls;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 导出视频进度
    /// </summary>
    public class ExprotProgressView : StepView, IExprotProgressView
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();

        public ExprotProgressView()
        {
            List.Visible = false;
            _progressBar.Dock = DockStyle.Top;
            _progressBar.Height = 95;
            this.Controls.Add(_progressBar);
        }

        public void ShowView(IExprotProgressPresenter presenter)
        {
            Display();
        }

        public void InitialProgressBar(int maxValue)
        {
            OnUiThread(delegate { _progressBar.Initial("正在导出主图视频，请稍候", maxValue, 0); });
        }

        public void SetProgressBar(int currentValue)
        {
            OnUiThread(delegate { _progressBar.SetCurrentProgress(currentValue, "已导出" + currentValue + "个"); });
        }
    }
}
