// jalrero.CreateVideo.View.ExprotVideoView: the export's result (no part holds it), the plainest form that its presenter's calls need.
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 导出结果
    /// </summary>
    public class ExprotVideoView : StepView, IExprotVideoView
    {
        private IExprotVideoPresenter _presenter;

        public ExprotVideoView()
        {
            List.Visible = false;
            AddButton("返回", delegate { _presenter.OnBeforeStep(); });
            AddButton("重新开始", delegate { _presenter.OnRestart(); });
        }

        public void ShowView(IExprotVideoPresenter presenter, string message)
        {
            _presenter = presenter;
            Display();
            LblInfo.Text = message;
        }
    }
}
