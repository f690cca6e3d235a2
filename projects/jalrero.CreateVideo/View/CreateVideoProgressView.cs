// jalrero.CreateVideo.View.CreateVideoProgressView: the progress of making the videos (no part holds it), the plainest form that its presenter's calls need.
using System.Windows.Forms;
using Renrafen.ToolBox.Controls;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 生成视频进度
    /// </summary>
    public class CreateVideoProgressView : StepView, ICreateVideoProgressView
    {
        private readonly RenrafenProgressBar _progressBar = new RenrafenProgressBar();

        public CreateVideoProgressView()
        {
            List.Visible = false;
            _progressBar.Dock = DockStyle.Top;
            _progressBar.Height = 95;
            this.Controls.Add(_progressBar);
        }

        public void ShowView()
        {
            Display();
        }

        public void InitialProgressBar(CreateVideoEndViewEntity viewEntity)
        {
            OnUiThread(delegate { _progressBar.Initial("正在生成主图视频，请稍候", viewEntity.TotalCount, 0); });
        }

        public void SetProgressBar(CreateVideoEndViewEntity viewEntity)
        {
            OnUiThread(delegate
            {
                _progressBar.SetCurrentProgress(viewEntity.SuccessCount + viewEntity.FailCount,
                    "已成功生成" + viewEntity.SuccessCount + "个，失败" + viewEntity.FailCount + "个");
            });
        }
    }
}
