/*
 * Hosts a progress bar and a cancel button for the duplicate check, driven by the presenter held
 * in RepeatProductCheckPresenter. Progress updates can come from another thread and are routed
 * through FireProgressChangedThreadSafe, and ShowView places the control in the shared tool view.
 */
using System;
using System.Windows.Forms;
using jalrero.RepeatItem.IPresenter;
using jalrero.RepeatItem.IView;
using Renrafen.ToolBox.Tool;
using jalrero.RepeatItem.Common;
using DevExpress.XtraEditors;

namespace jalrero.RepeatItem.View
{
    public partial class RepeatProductCheckView : UserControl, IRepeatProductCheckView
    {
        public RepeatProductCheckView()
        {
            InitializeComponent();
        }

        #region IRepeatProductCheckView 成员

        public IRepeatProductCheckPresenter RepeatProductCheckPresenter
        {
            get;
            set;
        }

        public void InitialView(string taskInfo, int maxValue, int minValue)
        {
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        public void SetCurrentProgress(ProgressBarViewEntity viewEntity)
        {
            // Each update re-initializes the range with a minimum of 0 before moving to the
            // current value.
            renrafenProgressBar.Initial(viewEntity.TaskInfo, viewEntity.MaxValue, 0);
            renrafenProgressBar.SetCurrentProgress(viewEntity.CurValue, viewEntity.ProgressInfo);
        }

        delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);
        public void FireProgressChangedThreadSafe(ProgressBarViewEntity viewEntity)
        {
            // ToolServer.InvokeLabel is the marshaling target; Invoke blocks the caller until
            // SetCurrentProgress has run on that control's thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = new FireProgressChangedDel(this.SetCurrentProgress);
                ToolServer.InvokeLabel.Invoke(del, viewEntity);
            }
            else
            {
                this.SetCurrentProgress(viewEntity);
            }
        }

        public void ShowView()
        {
            ToolViewBase toolView = CommonData.ToolView;
            // When no tool view is set, the control is not shown.
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        #endregion

        private void btnCancelCheck_Click(object sender, EventArgs e)
        {
            // Stop is requested only after the user confirms.
            DialogResult dr = XtraMessageBox.Show("是否确定取消检测？", "操作提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.OK)
            {
                RepeatProductCheckPresenter.Stop();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
    }
}
