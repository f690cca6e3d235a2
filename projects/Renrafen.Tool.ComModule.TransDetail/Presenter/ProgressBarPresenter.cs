/*
 * Wraps a ProgressBarView user control behind IProgressBarPresenter, so callers can drive a
 * progress display without touching the control. A caller first calls InitialView with the task
 * text and value range, then calls SetCurrentProgress for each step. The ProgressBarView property
 * hands the control to a host for placement. Dispose releases the control and clears the field,
 * and after that InitialView or the property getter builds a new one.
 */
using System;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.Tool.ComModule.TransDetail.View;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    public class ProgressBarPresenter : CommonBasePresenter, IProgressBarPresenter
    {
        private ProgressBarView _progressBarView = null;
        public ProgressBarPresenter()
        {
            this._progressBarView = new ProgressBarView();
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            if (this._progressBarView == null)
            {
                this._progressBarView = new ProgressBarView();
                // The back-reference to this presenter is set only on this recreate path, not for
                // the view built in the constructor.
                this._progressBarView.ProgressBarPresenter = this;
            }

            this._progressBarView.InitialView(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            this._progressBarView.SetCurrentProgress(currentValue, currentProgressInfo);
        }

        #region IProgressBarPresenter 成员

        public UserControl ProgressBarView
        {
            get
            {
                if (this._progressBarView == null)
                {
                    this._progressBarView = new ProgressBarView();
                }

                return this._progressBarView;
            }
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            if (this._progressBarView != null)
            {
                this._progressBarView.Dispose();
                this._progressBarView = null;
            }
        }

        #endregion
    }
}
