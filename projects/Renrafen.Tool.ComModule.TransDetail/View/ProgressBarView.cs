/*
 * Wraps a single RenrafenProgressBar in a DevExpress user control. InitialView sets the bar's text
 * and range, and SetCurrentProgress moves it and updates its text, both by passing the values
 * straight to the bar. The presenter property only stores a reference that the shown code sets and
 * reads.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Renrafen.Tool.ComModule.TransDetail.ViewEntity;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.TransDetail.Presenter;
using Renrafen.ToolBox.Controls;

namespace Renrafen.Tool.ComModule.TransDetail.View
{
    public partial class ProgressBarView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Nothing inside this control reads the stored presenter.
        /// </summary>
        private IProgressBarPresenter _progressBarPresenter;

        public IProgressBarPresenter ProgressBarPresenter
        {
            get { return _progressBarPresenter; }
            set { _progressBarPresenter = value; }
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo, int maxValue,int minValue)
        {
            // The maximum and minimum go to the bar in that order, even though the parameters list
            // the maximum first.
            renrafenProgressBar.Initial(taskInfo, maxValue, minValue);
        }

        /// <summary>
        /// 设置当前进度条信息
        /// </summary>
        /// <param name="currentValue">当前进度条进度</param>
        /// <param name="currentProgressInfo">当前进度条提示信息</param>
        public void SetCurrentProgress(int currentValue,string currentProgressInfo)
        {
            renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }


        public ProgressBarView()
        {
            // Builds the bar from the designer part. It must run before InitialView or
            // SetCurrentProgress, because both of them use the bar field it assigns.
            InitializeComponent();
        }
    }
}
