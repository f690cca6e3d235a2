// Renrafen.Tool.ComModule.TransSort.Presenter.ProgressBarPresenter: the progress bar of the category transfer (missing from its part), written from IProgressBarPresenter.
using System.Windows.Forms;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.Tool.ComModule.TransSort.View;

namespace Renrafen.Tool.ComModule.TransSort.Presenter
{
    internal class ProgressBarPresenter : CommonBasePresenter, IProgressBarPresenter
    {
        private ProgressBarView _progressBarView = null;

        public UserControl ProgressBarView
        {
            get
            {
                if (_progressBarView == null)
                {
                    _progressBarView = new ProgressBarView();
                }
                return _progressBarView;
            }
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            ((ProgressBarView)ProgressBarView).InitialView(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            ((ProgressBarView)ProgressBarView).SetCurrentProgress(currentValue, currentProgressInfo);
        }

        public void Dispose()
        {
            if (_progressBarView != null)
            {
                _progressBarView.Dispose();
                _progressBarView = null;
            }
        }
    }
}
