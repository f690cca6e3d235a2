/*
 * Runs the screen shown when copying finishes. Start fills the view with the total and success
 * counts, then loads it into the shared CommonForm instance. The view is created on first access
 * and linked back to this presenter. UpdateNow copies the form's TmpTaskid into the static
 * UploadTaskId. Both UpdateNow and UpdateLate then dispose the view and close the form.
 */
using Renrafen.ToolBox.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.View;

namespace jalrero.CopyTool.Presenter
{
    public class CopyFinishedPresenter : ICopyFinishedPresenter, IPresenterBase
    {
        #region 视图
        /// <summary>
        /// Stays null until View is first read and is reset to null by Dispose, so a later read
        /// builds a new view.
        /// </summary>
        private View.CopyFinishedView _copyFinishedView;
        #endregion

        #region 接口
        ///<summary>
        ///任务列表
        ///</summary>
        private ITaskListPresenter _taskListPresent;
        private ITaskListPresenter TaskListPresenter
        {
            get
            {
                if (_taskListPresent == null)
                {
                    _taskListPresent = ObjectGetter.GetPresenter<ITaskListPresenter>();
                }
                return _taskListPresent;
            }
        }
        #endregion

        #region ICopyFinishedPresenter 成员
        public View.CopyFinishedView View
        {
            get
            {
                if (this._copyFinishedView == null)
                {
                    this._copyFinishedView = new View.CopyFinishedView();
                    // Links the view back to this presenter before any caller receives it.
                    this._copyFinishedView.Presenter = this;
                }
                return this._copyFinishedView;
            }
        }
        #endregion

        #region Public Function
        public void Start(int totalCount, int successCount)
        {
            // The counts are shown before the view is placed in the form.
            View.ShowView(totalCount, successCount);
            CommonForm.GetInstance().LoadView(this.View);
        }
        ///<summary>
        ///马上更新
        ///</summary>
        public void UpdateNow()
        {
            // UpdateLate skips this step, leaving UploadTaskId as it was.
            CommonForm.UploadTaskId =  CommonForm.GetInstance().TmpTaskid;
            this.ClosedForm();
        }
        ///<summary>
        ///以后更新
        ///</summary>
          public void UpdateLate()
        {
            this.ClosedForm();
        }
          public void Dispose()
          {
              if (this._copyFinishedView != null)
              {
                  // Detaches the view from its parent control before it is disposed.
                  this._copyFinishedView.Parent = null;
                  this._copyFinishedView.Dispose();
                  this._copyFinishedView = null;
              }
          }
        #endregion

        #region Private Function
        ///<summary>
        ///关闭窗体
        ///</summary>
        private void ClosedForm()
        {
            // Releases the view and clears the field before the form closes.
            Dispose();
            CommonForm.GetInstance().Close();
        }
        #endregion
    }
}
