/*
 * Drives a progress bar. The constructor links the view and this presenter to each other.
 * InitialView sets the task text and the value range, SetCurrentProgress pushes a value and a
 * text, and both are passed to the view unchanged.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IView;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    class ProgressBarPresenter : CommonBasePresenter, IProgressBarPresenter
    {
        IProgressBarView _progressBarView = null;
        public ProgressBarPresenter(IProgressBarView progressBarView)
        {
            this._progressBarView = progressBarView;
            this._progressBarView.Presenter = this;
        }

        public UserControl ProgressBarView
        {
            get
            {
                // The as cast yields null when the view is not a UserControl.
                return _progressBarView as UserControl;
            }
        }
        public void SetCurrentProgress(int currentValue,string currentProgressInfo)
        {
            _progressBarView.SetCurrentProgress(currentValue, currentProgressInfo);
        }


        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            _progressBarView.InitialView(taskInfo, maxValue, minValue);
        }
    }
}
