/*
 * Wraps a lazily created progress bar view, forwards initialisation and progress updates to it,
 * and exposes it as a UserControl for hosting.
 */
using jalrero.BatchEdit.IView;
using jalrero.BatchEdit.View;
using System.Windows.Forms;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.IPresenter;

namespace jalrero.BatchEdit.Presenter
{
    public class ProgressBarPresenter : CommonBasePresenter,IProgressBarPresenter
    {
        private ProgreessBarView _progressBarView;

        public ProgreessBarView progressBarView
        {
            get {
                if(_progressBarView == null)
                {
                    _progressBarView = new ProgreessBarView();
                }
                return _progressBarView;
            }
            // Assigning null makes the next read create a fresh view; ProgressBarView returns this
            // same instance and creates it if needed.
            set { _progressBarView = value; }
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            progressBarView.SetProgress(currentValue, currentProgressInfo);
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            progressBarView.InitialView(taskInfo, maxValue, minValue);
        }


        public UserControl ProgressBarView
        {
            get { return progressBarView; }
        }
    }
}
