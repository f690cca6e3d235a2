/*
 * Wraps a single progress bar in a user control and passes task setup and progress updates
 * straight through to it.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Renrafen.Tool.ComModule.Export.View
{
    /// <summary>
    /// 导出同步包界面视图类
    /// </summary>
    public partial class ExportPackageView : DevExpress.XtraEditors.XtraUserControl
    {

        /// <summary>
        /// InitializeComponent creates the progress bar; until it runs, the field is null and both
        /// forwarding methods would fail.
        /// </summary>
        public ExportPackageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化任务视图
        /// </summary>
        /// <param name="taskInfo"></param>
        /// <param name="maxValue"></param>
        /// <param name="minValue"></param>
        public void InitialView(string taskInfo,int maxValue,int minValue)
        {
            // The arguments go in the order task text, maximum, then minimum, and reach the bar's
            // Initial unchanged.
            this.renrafenProgressBar.Initial(taskInfo,maxValue,minValue);
        }

        /// <summary>
        /// 设置当前进度
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="currentProgressInfo"></param>
        public void SetCurrentProgress(int currentValue, string currentProgressInfo)
        {
            this.renrafenProgressBar.SetCurrentProgress(currentValue, currentProgressInfo);
        }
    }
}
